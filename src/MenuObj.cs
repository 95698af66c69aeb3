/*
 * Draws a three-entry menu from one texture and moves a cursor with the arrow keys; Return loads
 * the chosen scene or quits on the third entry.
 */
using UnityEngine;

public class MenuObj : MonoBehaviour {
	
	void Start () {
		// Shows only one third of the texture's height, so each third holds one menu entry image.
		renderer.material.SetTextureScale ("_MainTex", new Vector2 (1.0f, 1.0f / 3.0f));
	}
	
	void Update () {
		if (Input.GetKeyDown (KeyCode.DownArrow)) {
			/*selectionの値をサイクリックにさせる*/
			if (selection == 3)selection = 1;
			else selection += 1;
		}
		if (Input.GetKeyDown (KeyCode.UpArrow)) {
			if (selection == 1)selection = 3;
			else selection -= 1;
		}
		// GetKey is true on every frame the key is held, not only the first.
		if (Input.GetKey (KeyCode.Return)) {
			if(selection == 3)Application.Quit();//最後ゲームを終了
			else Application.LoadLevel(selection);//選択されたステージへ
		}
		/*選択中のメニューだけ色を変えてわかりやすくする*/
		renderer.material.SetTextureOffset ("_MainTex", new Vector2 (1.0f, 1.0f/3.0f*(selection-1)));
	}
	
	private int selection = 1;
}
