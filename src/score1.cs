using UnityEngine;

public class score1 : MonoBehaviour {

	GameObject go;
	
	// Use this for initialization
	void Start () 
	{
		go = GameObject.Find("Ball");renderer.material.SetTextureScale("_MainTex", new Vector2(0.125f, 1));
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Each score point shifts the strip one eighth: score 7 gives offset 0, score 0 gives
		// 0.875.
		renderer.material.SetTextureOffset("_MainTex", new Vector2(0.125f * (7-go.GetComponent<Ball>().Score1),1));
		
	}
}
