/*
 * Runs the item whose code is (0,2) for either player. A or K arms it when that player's slot in
 * Itemget2 holds (0,2) and Itemget2.Using is false. When the ball then leaves that player's
 * racket, its renderer is hidden. It becomes visible again once its distance to a fixed point
 * reaches a band around Radius, which ends the effect. OnOff stays true while the ball is hidden,
 * so Itemget2's Using1/Using2 stays set until the ball reappears.
 */
using UnityEngine;

public class Stealth : MonoBehaviour {
	void Start () {
		goSE = GameObject.Find ("SE");
	}
	
	void Update () {
		//ボールの現在の位置と自陣の中心位置の距離を計算
		Distance1 = Vector3.Distance (transform.position, new Vector3 (80.0f, 30.0f, 0.0f)); //自陣 p1がp2のラケットにこすりあてているとき
		Distance2 = Vector3.Distance (transform.position, new Vector3 ( 0.0f, 30.0f, 0.0f)); //自陣 p2がp1のラケットにこすりあてているとき

		/*1PがA入力*/
		if (Input.GetKeyDown ("a")) {
			//Itemgetの情報取得
			go = GameObject.Find ("Itemget2");
			//自陣に配置されているならば発動(使用後は消費される)
			if (go.GetComponent <Itemget2>().p1item.x == 0.0f && go.GetComponent <Itemget2>().p1item.y == 2.0f && !go.GetComponent <Itemget2>().Using) {
				goSE.SendMessage ("UseSE");
				OnOff1 = true;
				go.GetComponent <Itemget2>().p1item =  new Vector2(0.0f, 0.0f);
			}
		}
		/*2PがK入力*/
		if (Input.GetKeyDown ("k")) {
			go = GameObject.Find ("Itemget2");
			if (go.GetComponent <Itemget2>().p2item.x == 0.0f && go.GetComponent <Itemget2>().p2item.y == 2.0f && !go.GetComponent <Itemget2>().Using) {
				goSE.SendMessage ("UseSE");
				OnOff2 = true;
				go.GetComponent <Itemget2>().p2item =  new Vector2(0.0f, 0.0f);
			}
		}

		//発射が終了して、自陣に帰ってきたらラケットに再表示
		if (Stealing1 && Distance1 <= Radius + Error && Distance1 >= Radius - Error) {
			// Turning the renderer back on undoes the hiding done in OnCollisionExit.
			renderer.enabled = true;
			OnOff1 = false;
			Stealing1 = false;
			goSE.SendMessage ("FinSE");
		}
		// Distance2 is measured from (0,30,0), so x near 30 on y 30 falls in the band.
		if (Stealing2 && Distance2 <= Radius + Error && Distance2 >= Radius - Error) {
			renderer.enabled = true;
			OnOff2 = false;
			Stealing2 = false;
			goSE.SendMessage ("FinSE");
		}

		/*OnOffをItemget2に渡す*/
		if (OnOff1 && !Switch1) {
			go = GameObject.Find ("Itemget2");
			go.GetComponent <Itemget2>().Using1 = true;
			Switch1 = true;
		}
		if (!OnOff1 && Switch1) {
			go = GameObject.Find ("Itemget2");
			go.GetComponent <Itemget2>().Using1 = false;
			Switch1 = false;
		}

		if (OnOff2 && !Switch2) {
			go = GameObject.Find ("Itemget2");
			go.GetComponent <Itemget2>().Using2 = true;
			Switch2 = true;
		}
		if (!OnOff2 && Switch2) {
			go = GameObject.Find ("Itemget2");
			go.GetComponent <Itemget2>().Using2 = false;
			Switch2 = false;
		}
	}

	//ラケットからボールが離れたらボールを非表示に
	void OnCollisionExit (Collision col){
		// Hiding waits until the ball leaves the racket, so it stays visible while touching it.
		if (col.gameObject.name == "Racket1") {
			if(OnOff1){
				Stealing1 = true;
				// Stealing1 is what allows the distance check in Update to end the effect.
				renderer.enabled = false;
			}
		}
		if (col.gameObject.name == "Racket2") {
			if(OnOff2){
				Stealing2 = true;
				renderer.enabled = false;
			}
		}
	}

	/// <summary>
	/// These are recomputed at the start of every Update before they are checked.
	/// </summary>
	private double Distance1, Distance2; //各自陣とボールとの距離
	private float Error = 5.0f; //距離の計算誤差考慮
	private bool OnOff1, OnOff2, Stealing1, Stealing2, Switch1, Switch2;
	private GameObject go, goSE;
	public float Radius = 30.0f; //自陣の半径
}
