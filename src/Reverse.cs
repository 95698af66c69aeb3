/*
 * Runs the item whose code is (1,1): when a player uses it, the opponent's racket speed changes
 * sign so its keys work the other way round. Both players share one countdown, started when either
 * activates. When it runs out, every active effect is undone and the countdown goes back to
 * Settime. As in the other item scripts, the Switch flags pass each change of state to Itemget2
 * once.
 */
using UnityEngine;

public class Reverse : MonoBehaviour {
	void Start () {
		goSE = GameObject.Find ("SE");
		R1 = GameObject.Find ("Racket1");
		R2 = GameObject.Find ("Racket2");
	}
	
	void Update () {
		/*1PがA入力*/
		if (Input.GetKeyDown ("a") && !OnOff1) {
			//Itemgetの情報取得
			go = GameObject.Find ("Itemget2");
			if (go.GetComponent <Itemget2>().p1item.x == 1.0f && go.GetComponent <Itemget2>().p1item.y == 1.0f && !go.GetComponent <Itemget2>().Using) {
				//操作対象のラケットのみ操作不能に(スピードを逆に)
				goSE.SendMessage ("UseSE");
				OnOff1 = true;
				// Example: a speed of 40 becomes -40.
				R2.GetComponent<Racket2>().speed *= -1;
				go.GetComponent <Itemget2>().p1item = new Vector2(0.0f, 0.0f);//p1itemをリセット-1
			}
		}
		/*2PがK入力*/
		if (Input.GetKeyDown ("k") && !OnOff2) {
			go = GameObject.Find ("Itemget2");
			if (go.GetComponent <Itemget2>().p2item.x == 1.0f && go.GetComponent <Itemget2>().p2item.y == 1.0f && !go.GetComponent <Itemget2>().Using) {
				goSE.SendMessage ("UseSE");
				OnOff2 = true;
				R1.GetComponent<Racket1>().speed *= -1;
				go.GetComponent <Itemget2>().p2item = new Vector2(0.0f, 0.0f);
			}
		}

		//タイマーカウント開始
		if (OnOff1 || OnOff2) {
			// One shared timer: if the second player activates midway, both effects end at the
			// same moment.
			timer -= Time.deltaTime;
		}

		//一定時間が経過→解除
		if (timer <= 0.0f) {
			go = GameObject.Find ("Itemget2");
			if (OnOff1){
				goSE.SendMessage ("FinSE");
				OnOff1 = false;
				// Flipping the sign again restores the original speed, e.g. -40 back to 40.
				R2.GetComponent<Racket2>().speed *= -1;
			}
			if (OnOff2){
				goSE.SendMessage ("FinSE");
				OnOff2 = false;
				R1.GetComponent<Racket1>().speed *= -1;
			}

			//タイマーリセット
			timer = Settime;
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
		/*OnOffをItemget2に渡す*/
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

	private float timer;
	public float Settime = 10.0f; //持続時間
	private bool OnOff1, OnOff2, Switch1, Switch2;
	private GameObject go, R1, R2, goSE;
}
