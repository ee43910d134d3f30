// Stands in for the Unity engine: time, physics, sound, GUI, assets and the host's frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine {
	public static class Time {
		public static float deltaTime, time;
		public static int frameCount;
	}

	public static class Screen {
		public static int width => 1280;
		public static int height => 720;
	}

	public class Rigidbody : Component {
		public bool isKinematic, useGravity = true;
		internal float fallSpeed;
	}

	public class Collider : Component {
		public bool isTrigger;
	}

	public class Collision {
		public Collider collider;
	}

	public class Canvas : Component { }

	public class ScriptableObject : Object { }

	public class Sprite : Object { }

	public class AudioClip : Object { }

	// There is no sound device here: each call says what would play.
	public class AudioSource : Component {
		public void PlayDelayed (float delay) => Debug.Log ($"Sound: {gameObject.name} plays in {delay} s");
		public void PlayOneShot (AudioClip clip) => Debug.Log ($"Sound: {clip.name} plays once on {gameObject.name}");
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds (float seconds) => this.seconds = seconds;
	}

	public class CreateAssetMenuAttribute : Attribute {
		public string fileName, menuName;
		public int order;
	}

	public enum SystemLanguage { English, German, Italian, Japanese, Portuguese, Russian, Unknown }

	public static class Application {
		// The machine's UI culture (LANG), by its language's English name.
		public static SystemLanguage systemLanguage => Enum.TryParse (new CultureInfo (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName).EnglishName, out SystemLanguage l) ? l : SystemLanguage.Unknown;

		// There is no browser here: the call says what would open.
		public static void OpenURL (string url) => Debug.Log ("Browser: opens " + url);
	}

	public static class Debug {
		public static void Log (object message) => Console.WriteLine (message);
		public static void LogWarning (object message) => Console.WriteLine (message);
	}

	// There is no renderer here: GUI keeps what the current frame drew, each text with its rectangle on the screen.
	public static class GUI {
		public static readonly List<(Rect rect, string text)> drawn = new ();
		static Rect group;

		public static void BeginGroup (Rect position) => group = position;
		public static void EndGroup () => group = default;
		public static void Box (Rect position, string text) => Label (position, text);
		public static void Label (Rect position, string text) => drawn.Add ((new Rect (group.x + position.x, group.y + position.y, position.width, position.height), text));
	}

	// Not Unity's API: the frame loop that the host (example/, tests/) runs in the engine's place.
	public static class Engine {
		internal static readonly List<GameObject> scene = new ();
		internal static readonly List<(MonoBehaviour owner, IEnumerator routine, float at, int frame)> routines = new ();
		internal static readonly List<(GameObject target, float at)> destroys = new ();

		// Takes an object and its children out of the scene, to be instantiated as a prefab.
		public static GameObject Prefab (GameObject go) {
			Remove (go, false);
			return go;
		}

		public static void Frame (float deltaTime) {
			Time.frameCount++;
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			MonoBehaviour [] fresh = Object.FindObjectsOfType<MonoBehaviour> ().Where (b => !b.awoken).ToArray ();
			foreach (MonoBehaviour b in fresh) {
				b.awoken = true;
				b.Call ("Awake");
			}
			foreach (MonoBehaviour b in fresh) b.Call ("Start");
			foreach (MonoBehaviour b in Object.FindObjectsOfType<MonoBehaviour> ()) b.Call ("Update");
			foreach (Rigidbody r in Object.FindObjectsOfType<Rigidbody> ()) {
				if (r.useGravity && !r.isKinematic) {
					r.fallSpeed += 9.81f * deltaTime;
					r.transform.position -= new Vector3 (0, r.fallSpeed * deltaTime, 0);
				}
			}
			foreach (var r in routines.ToArray ()) {
				if (Time.time >= r.at && Time.frameCount > r.frame && routines.Remove (r) && r.owner != null) Step (r.owner, r.routine);
			}
			foreach (var d in destroys.ToArray ()) {
				if (Time.time >= d.at && destroys.Remove (d)) Remove (d.target, true);
			}
			GUI.drawn.Clear ();
			foreach (MonoBehaviour b in Object.FindObjectsOfType<MonoBehaviour> ()) b.Call ("OnGUI");
		}

		// Empties the scene and the timers and sets the time to 0, as when the game starts afresh.
		public static void Reset () {
			foreach (GameObject g in scene.ToArray ()) Remove (g, true);
			routines.Clear ();
			destroys.Clear ();
			GUI.drawn.Clear ();
			Time.time = Time.deltaTime = 0;
			Time.frameCount = 0;
		}

		// Runs a coroutine to its next yield: null waits a frame, WaitForSeconds its seconds.
		internal static void Step (MonoBehaviour owner, IEnumerator routine) {
			if (routine.MoveNext ()) routines.Add ((owner, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0), Time.frameCount));
		}

		static void Remove (GameObject g, bool destroy) {
			scene.Remove (g);
			if (destroy) {
				g.dead = true;
				foreach (Component c in g.components) c.dead = true;
			}
			foreach (Transform t in g.transform.children) Remove (t.gameObject, destroy);
		}
	}
}
