/*
 * Bubble rises along its up axis at a random 200–400 units per second, weaving 100 units around
 * its spawn x, and is destroyed after three seconds.
 */
using UnityEngine;

public class Bubble : MonoBehaviour
{

	private float speed;
	private float timer;
	private float x;

	// Use this for initialization
	void Start ()
	{
		speed = Random.Range(200f, 400f);
		// A random start phase keeps bubbles from weaving in step.
		timer = Random.Range(0f, 100f);
		Destroy(gameObject, 3f);
		x = transform.position.x;
	}

	// Update is called once per frame
	void Update ()
	{
		timer += Time.deltaTime * 3f;
		transform.position += transform.up * speed * Time.deltaTime;
		transform.position = new Vector3(x + Mathf.Sin(timer) * 100f, transform.position.y, transform.position.z);
	}

}
