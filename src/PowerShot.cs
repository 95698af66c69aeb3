/*
 * Runs the item whose code is (0,1) for either player. A or K arms it when that player's slot in
 * Itemget2 holds (0,1) and Itemget2.Using is false, and the slot is then cleared. While a player's
 * shot is armed, touching that player's racket speeds the ball up and leaving it slows the ball
 * back down, which ends the item. The Switch flags pass each change of OnOff1/OnOff2 to Itemget2
 * once, on the frame it happens.
 */
using UnityEngine;

public class PowerShot : MonoBehaviour {
	void Start () {
		goSE = GameObject.Find ("SE");
	}
	
	void Update () {
		/*1PがA入力*/
		if (Input.GetKeyDown ("a")) {
			//Itemgetの情報取得
			go = GameObject.Find ("Itemget2");
			//自陣に配置されているならば発動(使用後は消費される)
			if (go.GetComponent <Itemget2>().p1item.x == 0.0f && go.GetComponent <Itemget2>().p1item.y == 1.0f && !go.GetComponent <Itemget2>().Using) {
				goSE.SendMessage ("UseSE");
				OnOff1 = true;
				// Clearing the slot to (0,0) keeps a second press from firing the same item again.
				go.GetComponent <Itemget2>().p1item =  new Vector2(0.0f, 0.0f);
			}
		}
		/*2PがK入力*/
		if (Input.GetKeyDown ("k")) {
			go = GameObject.Find ("Itemget2");
			if (go.GetComponent <Itemget2>().p2item.x == 0.0f && go.GetComponent <Itemget2>().p2item.y == 1.0f && !go.GetComponent <Itemget2>().Using) {
				goSE.SendMessage ("UseSE");
				OnOff2 = true;
				go.GetComponent <Itemget2>().p2item =  new Vector2(0.0f, 0.0f);
			}
		}

		/*流用バグ対策*/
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

	void OnCollisionEnter (Collision col){
		if (col.gameObject.name == "Racket1") {
			// Example with rate 1.5: a Speed of 10 becomes 15 on contact.
			if(OnOff1)	GetComponent<Ball>().Speed *= rate; //射撃中ならば流用してボールの速さをレートアップ
		}
		if (col.gameObject.name == "Racket2") {
			if(OnOff2)	GetComponent<Ball>().Speed *= rate; //射撃中ならば
		}
	}

	void OnCollisionExit (Collision col){
		if (col.gameObject.name == "Racket1") {
			if(OnOff1){
				goSE.SendMessage ("FinSE");
				// Dividing by the same rate undoes the boost, e.g. 15 × (1/1.5) = 10.
				GetComponent<Ball>().Speed *= (1.0f/rate); //ラケットから離れたらボールの速さを(1/)レートダウン
				OnOff1 = false;
			}
		}
		if (col.gameObject.name == "Racket2") {
			if(OnOff2){
				goSE.SendMessage ("FinSE");
				GetComponent<Ball>().Speed *=  (1.0f/rate);
				OnOff2 = false;
			}
		}
	}

	private bool OnOff1, OnOff2, Switch1, Switch2;
	private GameObject go, goSE;
	public float rate = 1.5f;
}
