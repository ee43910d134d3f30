/*
 * Spawns four bubbles under the canvas every two seconds, at random x and y between -200 and 0.
 */
using UnityEngine;

public class BubbleSystem : MonoBehaviour
{

	public GameObject bubble;
	private float timer;
	private bool inWater;
	public Canvas mainCanvas;

	// Update is called once per frame
	void Update ()
	{
		// timer starts at zero, so the first batch spawns on the first frame.
		if(timer <= 0f)
		{
			timer = 2f;
			CreateBubble();
		}
		else
		{
			timer -= Time.deltaTime;
		}
	}

	void CreateBubble()
	{
		for(int i = 0; i < 4; i++)
		{
			GameObject newBubble = Instantiate (bubble, Vector3.zero, Quaternion.identity);
			newBubble.transform.SetParent(mainCanvas.transform);
			// The integer Range overload excludes its maximum, so x is a whole number from 0 to
			// 1279.
			newBubble.transform.position = new Vector3(Random.Range(0, 1280), Random.Range(-200f, 0f), 0f);
		}
	}

}
