/*
 * Moves player one's racket up and down with W and S by setting a vertical rigidbody velocity, and
 * locks input for 30 frames after ResetPlace.
 */
using UnityEngine;

public class Racket1 : MonoBehaviour {
	void Start () {
	}
	
	/// <summary>
	/// Input is read only when timer equals 30.
	/// </summary>
	void Update () {
		//タイマー
		if (timer == 30) {
			/*上キー*/
			if (Input.GetKey ("w")) {
				UpDown = 1;
			}
			/*下キー*/
			if (Input.GetKey ("s")) {
				UpDown = -1;
			}
			/*入力キー判定なし*/
			if (Input.GetKeyUp ("w") || Input.GetKeyUp ("s")) {
				UpDown = 0;
			}
			// UpDown is 1, -1 or 0, so with speed 40 the velocity is 40, -40 or 0; a negative or
			// reduced speed set by another script changes this directly.
			rigidbody.velocity = new Vector3 (0.0f, UpDown * speed, 0.0f);
		}
		//タイマー停止時
		if (timer < 30)
			timer++;

	}
	
	public void ResetPlace () {
		UpDown = 0;
		rigidbody.velocity = new Vector3 (0.0f, 0.0f, 0.0f);
		transform.position = new Vector3 (10.0f, 30.0f, 0.0f); //初期位置へリセット
		// Restarting the count at 0 keeps keys ignored for the next 30 Update calls while the
		// racket stays at rest.
		timer = 0;
	}
	
	public int UpDown;
	public float speed = 40.0f;
	private int timer = 30;
}
