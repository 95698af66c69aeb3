/*
 * Runs the item whose code is (2,3) for either player. A or K arms it when that player's slot in
 * Itemget2 holds (2,3) and Itemget2.Using is false. While it is armed, the next time the ball
 * enters a goal trigger the effect ends, and for one goal it also takes a point off the Ball
 * score. As in the other items, the Switch flags pass each change of OnOff1/OnOff2 to Itemget2
 * once.
 */
using UnityEngine;

public class Thief : MonoBehaviour {
	void Start () {
		goSE = GameObject.Find ("SE");
	}
	
	void Update () {
		/*1PがA入力*/
		if (Input.GetKeyDown ("a")) {
			//Itemgetの情報取得
			go = GameObject.Find ("Itemget2");
			if (go.GetComponent <Itemget2>().p1item.x == 2.0f && go.GetComponent <Itemget2>().p1item.y == 3.0f && !go.GetComponent <Itemget2>().Using) {
				goSE.SendMessage ("UseSE");
				OnOff1 = true; //盗み発動
				go.GetComponent <Itemget2>().p1item = new Vector2(0.0f, 0.0f);
			}
		}
		
		/*2PがK入力*/
		if (Input.GetKeyDown ("k")) {
			go = GameObject.Find ("Itemget2");
			if (go.GetComponent <Itemget2>().p2item.x == 2.0f && go.GetComponent <Itemget2>().p2item.y == 3.0f && !go.GetComponent <Itemget2>().Using) {
				goSE.SendMessage ("UseSE");
				OnOff2 = true; //盗み発動
				go.GetComponent <Itemget2>().p2item =  new Vector2(0.0f, 0.0f);
			}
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

	/// <summary>
	/// Fires once for each trigger the ball enters.
	/// </summary>
	void OnTriggerEnter (Collider col){
		//自分のゴールに入ったら相手にポイント
		//相手のゴールに入ったら自分のポイントを返還
		//点を盗んでいる状態でゴールされたら盗みを解除
		if (col.gameObject.name == "Goal1" && OnOff2) {
			goSE.SendMessage ("FinSE");
			// The check keeps the score from going below 0, e.g. 0 stays 0 while 3 becomes 2.
			if(GetComponent<Ball>().Score1>0){
				GetComponent<Ball>().Score1--; //得点を1減らす
			}
			OnOff2 = false;
		}
		// Player one's steal takes a point from Score2 when the ball enters Goal2.
		if (col.gameObject.name == "Goal2" && OnOff1) {
			goSE.SendMessage ("FinSE");
			if(GetComponent<Ball>().Score2>0){
				GetComponent<Ball>().Score2--; //得点を1減らす
			}
			OnOff1 = false;
		}
		// This runs after the block above, so if both players are armed and the ball enters Goal1,
		// Score1 loses one point and both steals end.
		if (col.gameObject.name == "Goal1" && OnOff1) {
			goSE.SendMessage ("FinSE");
			OnOff1 = false;
		}
		// Entering the other goal ends the steal without changing any score.
		if (col.gameObject.name == "Goal2" && OnOff2) {
			goSE.SendMessage ("FinSE");
			OnOff2 = false;
		}
	}
	
	private bool OnOff1, OnOff2, Switch1, Switch2;
	private GameObject go, goSE;
}
