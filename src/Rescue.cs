using UnityEngine;


/// <summary>
/// Single instance that shows the rescue screen, set in the inspector.
/// </summary>
public class Rescue : MonoBehaviour {

	static Rescue instance;
	public GameObject rescueScreen;

	public static Rescue Instance {
		get { return instance; }
	}

	void Awake () {
		instance = this;
	}

	public void RescueOn () {
		rescueScreen.SetActive (true);
	}
}
