using UnityEngine;

/// <summary>
/// Item box of stage 2: the player who sent the ball through it gets one of the five items.
/// </summary>
public class Itemget2 : MonoBehaviour {
	void Start () {
		goSE = GameObject.Find ("SE");
	}

	void OnTriggerEnter (Collider col){
		if (col.gameObject.name == "Ball") {
			//右向きなら1P、左向きなら2Pにランダムでアイテム
			Vector2 item = items[Random.Range (0, items.Length)];
			if (col.rigidbody.velocity.x > 0.0f) p1item = item;
			else p2item = item;
			goSE.SendMessage ("GetSE");
		}
	}

	public Vector2 p1item, p2item; //(0,0)はアイテムなし
	public bool Using1, Using2; //各アイテムが使用中
	public bool Using { get { return Using1 || Using2; } }
	//PowerShot, Stealth, Reverse, Slow, Thief
	private Vector2[] items = { new Vector2 (0, 1), new Vector2 (0, 2), new Vector2 (1, 1), new Vector2 (1, 3), new Vector2 (2, 3) };
	private GameObject goSE;
}
