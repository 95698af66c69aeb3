using UnityEngine;

/// <summary>
/// The ball: keeps its speed, plays its sounds and counts the goals. A score of 7 ends the match.
/// </summary>
public class Ball : MonoBehaviour {
	void Start () {
		goSE = GameObject.Find ("SE");
		rigidbody.velocity = new Vector3 (1.0f, 1.0f, 0.0f).normalized * Speed; //斜めに発射
	}
	
	void Update () {
		//速さをSpeedに保つ
		rigidbody.velocity = rigidbody.velocity.normalized * Speed;
	}

	void OnCollisionEnter (Collision col){
		if (col.gameObject.name == "Racket1" || col.gameObject.name == "Racket2")
			goSE.SendMessage ("RacSE");
		else
			goSE.SendMessage ("WallSE");
	}

	void OnTriggerEnter (Collider col){
		//Goal1は1Pのゴール、Goal2は2Pのゴール
		if (col.gameObject.name == "Goal1") Score2++;
		else if (col.gameObject.name == "Goal2") Score1++;
		else return;
		goSE.SendMessage ("GoalSE");
		transform.position = new Vector3 (40.0f, 30.0f, 0.0f); //中央から再開
		GameObject.Find ("Racket1").GetComponent<Racket1>().ResetPlace ();
		GameObject.Find ("Racket2").GetComponent<Racket2>().ResetPlace ();
		if (Score1 >= 7 || Score2 >= 7) Application.LoadLevel (0); //メニューへ
	}

	public float Speed = 40.0f;
	public int Score1, Score2;
	private GameObject goSE;
}
