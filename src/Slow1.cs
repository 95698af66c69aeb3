/*
 * Runs the item whose code is (1,3) for player one: pressing A slows player two's racket by
 * dividing its speed by rate. After Settime seconds it restores the speed and plays FinSE. The
 * active state is passed to Itemget2.Using1.
 */
using UnityEngine;

public class Slow1 : MonoBehaviour {
	void Start () {
		goSE = GameObject.Find ("SE");
		// Starting at Settime means the expiry block below can only run after an activation has
		// counted down.
		timer = Settime;
		p2 = GameObject.Find ("Racket2");
	}
	
	void Update () {
		/*1PがA入力*/
		if (Input.GetKeyDown ("a") && !OnOff) {
			//Itemgetの情報取得
			go = GameObject.Find ("Itemget2");
			if (go.GetComponent <Itemget2>().p1item.x == 1.0f && go.GetComponent <Itemget2>().p1item.y == 3.0f && !go.GetComponent <Itemget2>().Using) {
				//相手のラケットを減速
				goSE.SendMessage ("UseSE");
				OnOff = true;
				// With rate 2, a speed of 40 drops to 20.
				p2.GetComponent<Racket2>().speed *= (1.0f/rate);
				go.GetComponent <Itemget2>().p1item = new Vector2(0.0f, 0.0f);//p1itemをリセット1
			}
		}

		//タイマーカウント開始
		if (OnOff) {
			timer -= Time.deltaTime;
		}
		
		//一定時間が経過→解除
		if (timer <= 0.0f) {
			goSE.SendMessage ("FinSE");
			OnOff = false;
			// Multiplying by the same rate restores the original speed, e.g. 20 × 2 = 40.
			p2.GetComponent<Racket2>().speed *= rate;
			
			//タイマーリセット
			timer = Settime;
		}
		
		/*OnOffよりItemget2に渡す*/
		if (OnOff && !Switch) {
			go = GameObject.Find ("Itemget2");
			go.GetComponent <Itemget2>().Using1 = true;//Slow
			Switch = true;
		}
		if (!OnOff && Switch) {
			go = GameObject.Find ("Itemget2");
			go.GetComponent <Itemget2>().Using1 = false;
			Switch = false;
		}
	}
	
	private float timer;
	public float Settime = 10.0f; //持続時間
	public float rate = 2.0f; //減速比
	private bool OnOff, Switch;
	private GameObject go, p2, goSE;
}
