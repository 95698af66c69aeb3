/*
 * Shows Ball.Score2 as a digit by sliding an eight-cell texture strip.
 */
using UnityEngine;

public class score2 : MonoBehaviour {
	void Start () {
		go = GameObject.Find ("Ball"); //ボールの得点対象を参照
		// Each cell takes one eighth of the texture's width.
		renderer.material.SetTextureScale ("_MainTex", new Vector2 (0.125f, 1.0f));
	}
	
	void Update () {
			// Score2 0 gives offset 0.875, the last cell, and Score2 7 gives 0, the first.
			renderer.material.SetTextureOffset ("_MainTex", new Vector2 (0.125f * (7-go.GetComponent<Ball>().Score2), 1.0f));
	}
	
	private GameObject go;
}
