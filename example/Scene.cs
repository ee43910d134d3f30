// Parts of the scene as the inspector sets them up, for the start and the tests.
using UnityEngine;

public static class Scene {
	public static T Add<T> (string name) where T : Component, new () => new GameObject (name).AddComponent<T> ();

	// A collider tagged as given, out of the scene, as the physics would report it.
	public static Collider Hit (string tag) => Engine.Prefab (new GameObject (tag) { tag = tag }).AddComponent<Collider> ();

	public static BoxAir Crate () {
		BoxAir crate = Add<BoxAir> ("Crate");
		crate.gameObject.AddComponent<Rigidbody> ();
		crate.gameObject.AddComponent<Collider> ();
		return crate;
	}

	// A sky with its plane prefab: a sound, a drop point 3 below it and the crate prefab.
	public static AirPlaneSystem Sky (float speed) {
		AirPlane plane = Add<AirPlane> ("Plane");
		plane.speed = speed;
		plane.gameObject.AddComponent<AudioSource> ();
		new GameObject ("Point") { transform = { position = new Vector3 (0, -3, 0) } }.transform.SetParent (plane.transform);
		plane.box = Engine.Prefab (Crate ().gameObject);
		AirPlaneSystem sky = Add<AirPlaneSystem> ("Sky");
		sky.boxPrefab = Engine.Prefab (plane.gameObject);
		return sky;
	}
}
