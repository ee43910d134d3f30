/*
 * Drives a physics crate that falls until it sinks below y -1.5, then turns kinematic, eases
 * toward y 0.05 and, two seconds later, bobs on a sine wave while rocking around its starting z
 * rotation. Setting isHook halts all of this.
 */
using UnityEngine;

public class BoxAir : MonoBehaviour
{

	private Rigidbody rb;
	private float timer;
	private bool isReady;
	private float height = 0.12f;
	private bool isFly = true;
	private bool isLerp = true;
	private float tiltPhase;
	private Vector3 orRot;
	public bool isHook;

	private Collider col;

	// Use this for initialization
	void Start ()
	{
		tiltPhase = Random.Range(0.0f, 4f);
		orRot = transform.rotation.eulerAngles;
		rb = GetComponent<Rigidbody>();
		col = GetComponent<Collider>();
	}

	// Update is called once per frame
	void Update ()
	{
		if(!isHook)
		{
			if(isFly)
			{
				// The depth check runs only every fifth frame, so a crate may dip slightly past
				// -1.5 first.
				if(Time.frameCount % 5 == 0)
				{
					if(transform.position.y < -1.5f)
					{
						col.isTrigger = true;
						rb.isKinematic = true;
						rb.useGravity = false;
						// Clearing isFly hands position control to the scripted float branch
						// below.
						isFly = false;
					}
				}	
			}
			else
			{
				if(isReady)
				{
					timer += Time.deltaTime * 3f;
					// The bob ranges from -0.12 to 0.12, with a period of 2π/3, about 2.1 seconds.
					transform.position = new Vector3(transform.position.x, Mathf.Sin(timer) * height, transform.position.z);
					// tiltPhase offsets each crate's tilt so crates don't rock in unison; tilt
					// swings up to 10 degrees.
					transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(orRot.x, orRot.y, orRot.z + (Mathf.Sin(timer / 3f + tiltPhase) * 10f)), Time.deltaTime);
				}
				else
				{					
					transform.position = Vector3.Lerp(transform.position, new Vector3(transform.position.x, 0.05f, transform.position.z), Time.deltaTime * 2f);
					// isLerp makes Invoke schedule only once, so isReady turns true two seconds
					// after easing starts.
					if(isLerp)
					{
						isLerp = false;
						Invoke("ChangeBool", 2f);
					}				
				}
			}
		}
	}

	void ChangeBool()
	{
		isReady = true;
	}

	void OnCollisionEnter(Collision collision)
	{
		// Landing on Block or Terrain freezes the crate, but isFly stays true.
		if(collision.collider.tag == "Block" || collision.collider.tag == "Terrain")
		{
			rb.isKinematic = true;
			rb.useGravity = false;
			col.isTrigger = true;
		}
	}

}
