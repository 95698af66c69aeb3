/*
 * Moves player two's racket up and down with O and L by setting a vertical rigidbody velocity, and
 * locks input for 30 frames after ResetPlace.
 */
using UnityEngine;

public class Racket2 : MonoBehaviour {
	void Start () {
	}
	
	void Update () {
		//タイマー
		if (timer == 30) {
			/*上キー*/
			if (Input.GetKey ("o")) {
				UpDown = 1;
			}
			/*下キー*/
			if (Input.GetKey ("l")) {
				UpDown = -1;
			}
			/*入力キー判定なし*/
			if (Input.GetKeyUp ("o") || Input.GetKeyUp ("l")) {
				UpDown = 0;
			}
			// A speed flipped to -40 by the item with code (1,1) makes O move the racket down
			// instead of up.
			rigidbody.velocity = new Vector3 (0.0f, UpDown * speed, 0.0f);
		}
		//タイマー停止時
		if (timer < 30)
			timer++;
		
	}
	
	public void ResetPlace () {
		UpDown = 0;
		rigidbody.velocity = new Vector3 (0.0f, 0.0f, 0.0f);
		transform.position = new Vector3 (70.0f, 30.0f, 0.0f); //初期位置へリセット
		// Zero frames elapsed means input resumes after 30 Update calls.
		timer = 0;
	}
	
	public int UpDown;
	public float speed = 40.0f;
	private int timer = 30;
}
