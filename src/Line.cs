/*
 * Every third frame, redraws a 21-point line spanning x 0 to 80, with both ends fixed at height 30
 * and inner points at random heights up to 60.
 */
using UnityEngine;

public class Line : MonoBehaviour {

	private LineRenderer lineRenderer;
	private int j;
	private int size = 21;
	
	// Use this for initialization
	void Start () {
		lineRenderer = GetComponent<LineRenderer>();
	}
	
	// Update is called once per frame
	void Update () {
		j++;
		j = j % 3;
		if (j == 0) {
			for (int i = 0; i < size; i++) 
			{
				if (i == 0 || i == size - 1)
				{
					// Spacing is 80/20 = 4 units, so point 20 lands at x=80.
					lineRenderer.SetPosition(i, new Vector3(i * (80f / (size - 1)), 30f, 0.5f));
			
				}
				else 
				{
					lineRenderer.SetPosition(i, new Vector3(i * (80f / (size - 1)), Random.Range(0f, 60f), 0.5f));
				}

			
			}
		}
	}
}
