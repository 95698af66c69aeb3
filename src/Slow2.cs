/*
 * Runs the item whose code is (1,3) for player two: pressing K slows player one's racket by
 * dividing its speed by rate. After Settime seconds it restores the speed and plays FinSE. The
 * active state is passed to Itemget2.Using2.
 */
using UnityEngine;

public class Slow2 : MonoBehaviour {

	void Start () {
		goSE = GameObject.Find ("SE");
		// Because timer starts full, the expiry block fires only once an activation has counted
		// down.
		timer = Settime;
		p1 = GameObject.Find ("Racket1");
	}
	
	void Update () {
		/*2PがK入力*/
		if (Input.GetKeyDown ("k") && !OnOff) {
			go = GameObject.Find ("Itemget2");
			if (go.GetComponent <Itemget2>().p2item.x == 1.0f && go.GetComponent <Itemget2>().p2item.y == 3.0f && !go.GetComponent <Itemget2>().Using) {
				goSE.SendMessage ("UseSE");
				OnOff = true;
				// The !OnOff guard above keeps the speed from being divided twice, e.g. 40 to 20
				// but never to 10.
				p1.GetComponent<Racket1>().speed *= (1.0f/rate);
				go.GetComponent <Itemget2>().p2item = new Vector2(0.0f, 0.0f);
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
			// This undoes the division exactly, e.g. 20 × 2 = 40.
			p1.GetComponent<Racket1>().speed *= rate;
			
			//タイマーリセット
			timer = Settime;
		}
		
		/*OnOffをItemget2に渡す*/
		if (OnOff && !Switch) {
			go = GameObject.Find ("Itemget2");
			go.GetComponent <Itemget2>().Using2 = true;//Slow
			Switch = true;
		}
		if (!OnOff && Switch) {
			go = GameObject.Find ("Itemget2");
			go.GetComponent <Itemget2>().Using2 = false;
			Switch = false;
		}
	}
	
	private float timer;
	public float Settime = 10.0f; //持続時間
	public float rate = 2.0f; //減速比
	private bool OnOff, Switch;
	private GameObject go, p1, goSE;
}
