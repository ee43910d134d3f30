using UnityEngine;


/// <summary>
/// Single instance on the player; others read the player's transform through it.
/// </summary>
public class BackpackSystem : MonoBehaviour {

	static BackpackSystem instance;

	public static BackpackSystem Instance {
		get { return instance; }
	}

	void Awake () {
		instance = this;
	}
}
