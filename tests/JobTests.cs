using System;
using System.Globalization;
using System.IO;
using System.Linq;
using RENNOTIA;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;
using static Scene;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test builds a scene as the start does, runs frames and hands in physics events; the engine stand-in is static.
public class JobTests {
	/// <summary>
	/// xUnit builds a new instance for each test, so each test's captured output starts empty.
	/// </summary>
	readonly StringWriter output = new StringWriter ();

	public JobTests () {
		// Without this, objects, timers and the clock left by the previous test would keep running
		// and shift every timing check.
		Engine.Reset ();
		Console.SetOut (output);
	}

	static void Run (float seconds) {
		// Seconds are rounded to whole frames: Run (1.95f) is 117 frames, Run (0.1f) is 6, and Run
		// (1 / 60f) is exactly one.
		for (int i = (int) MathF.Round (seconds * 60); i > 0; i--) Engine.Frame (1 / 60f);
	}

	/// <summary>
	/// Only objects in the scene and active are found, so prefab templates and destroyed objects
	/// never appear.
	/// </summary>
	static T [] All<T> () where T : Object => Object.FindObjectsOfType<T> ();

	// A sky at height 50, pitched 10 degrees, and the player to its right.
	static void Planes () {
		// The player lies along +x from the sky's origin, which is yaw 90 as LookRotation measures
		// it.
		Add<BackpackSystem> ("Player").transform.position = new Vector3 (300, 0, 0);
		AirPlaneSystem sky = Sky (1);
		sky.transform.position = new Vector3 (0, 50, 0);
		sky.transform.rotation = Quaternion.Euler (10, 0, 0);
	}

	[Fact]
	public void PlanesComeAfterTwoSecondsThenEveryTwoMinutes () {
		Planes ();
		// 117 frames is 1.95 s, short of 2 s. Adding 6 frames gives 2.05 s and one plane. Adding
		// 7188 frames gives 121.85 s with still one plane. Adding 12 more gives 122.05 s and the
		// second plane.
		Run (1.95f);
		Assert.Empty (All<AirPlane> ());
		Run (0.1f);
		Assert.Single (All<AirPlane> ());
		Run (119.8f);
		Assert.Single (All<AirPlane> ());
		Run (0.2f);
		Assert.Equal (2, All<AirPlane> ().Length);
	}

	[Fact]
	public void PlaneTurnsGraduallyTowardThePlayerKeepingItsPitchAndRolling () {
		Planes ();
		Run (2.05f);
		Transform plane = Assert.Single (All<AirPlane> ()).transform;
		Assert.Contains ("Plane(Clone) plays in 15 s", output.ToString ());
		float yaw = 0;
		for (int i = 0; i < 600; i++) {
			Run (1 / 60f);
			Vector3 e = plane.eulerAngles;
			// Over 600 frames (10 s) the yaw may only grow, and it must stay at or below 94. Pitch
			// must hold at 10 to two decimals, and roll must stay within 15 degrees either way. A
			// negative roll reads as 345 to 360 because Deg wraps angles into 0 to 360.
			Assert.InRange (e.y, yaw, 94);
			Assert.Equal (10, e.x, 2);
			Assert.True (e.z <= 15.01f || e.z >= 344.99f);
			yaw = e.y;
			if (i == 59) Assert.InRange (yaw, 10, 45);
		}
		Assert.InRange (yaw, 45, 94);
	}

	[Fact]
	public void FirstAirTriggerDropsOneCrateAtThePointAndThePlaneGoesAfterFiftySeconds () {
		Planes ();
		Run (3);
		AirPlane plane = Assert.Single (All<AirPlane> ());
		plane.gameObject.SendMessage ("OnTriggerEnter", Hit ("Air"));
		float yaw = plane.transform.eulerAngles.y, waited = 0;
		// Counts single frames until the first crate exists, so waited is the delay after the
		// trigger, to within a frame.
		for (; All<BoxAir> ().Length == 0; waited += 1 / 60f) Run (1 / 60f);
		Assert.InRange (waited, 2, 6.02f);
		// The crate must appear exactly at the plane's first child, the drop point placed 3 below
		// it.
		Assert.Equal (plane.transform.GetChild (0).position.ToString (), All<BoxAir> () [0].transform.position.ToString ());
		Assert.Equal (yaw, plane.transform.eulerAngles.y, 3);
		// A second trigger must not drop another crate, as the later Single shows.
		plane.gameObject.SendMessage ("OnTriggerEnter", Hit ("Air"));
		// Brings the time since the first trigger to about 49.9 s, just before the plane leaves.
		Run (49.9f - waited);
		Assert.True (plane != null);
		Assert.Single (All<BoxAir> ());
		Run (0.2f);
		Assert.True (plane == null);
	}

	[Fact]
	public void FlareBulletShowsTheRescueScreen () {
		Rescue rescue = Add<Rescue> ("Rescue");
		rescue.rescueScreen = new GameObject ("Screen");
		rescue.rescueScreen.SetActive (false);
		// Lets Rescue's Awake run first. The plane is made afterwards, so its own Awake and Start
		// have not run when the message arrives.
		Run (1 / 60f);
		Add<AirPlane> ("Plane").gameObject.SendMessage ("OnTriggerEnter", Hit ("FlareBullet"));
		Assert.True (rescue.rescueScreen.activeSelf);
	}

	[Fact]
	public void CrateSinksThenFloatsUpAndBobs () {
		Transform crate = Crate ().transform;
		crate.position = new Vector3 (4, 10, 0);
		Rigidbody body = crate.GetComponent<Rigidbody> ();
		while (!body.isKinematic) Run (1 / 60f);
		// It settles between -3 and -1.5, below the surface at 0, and must then rise to near 0
		// within two seconds.
		Assert.InRange (crate.position.y, -3, -1.5f);
		Assert.False (body.useGravity);
		Assert.True (crate.GetComponent<Collider> ().isTrigger);
		Run (1);
		Assert.InRange (crate.position.y, -0.5f, -0.12f);
		Run (1);
		Assert.InRange (crate.position.y, -0.1f, 0.06f);
		for (int i = 0; i < 600; i++) {
			Run (1 / 60f);
			// After that it must stay within 0.12 of 0 and tilt at most 10 degrees for 600 frames.
			Assert.InRange (crate.position.y, -0.12f, 0.12f);
			Assert.True (crate.eulerAngles.z is <= 10 or >= 350);
		}
	}

	[Fact]
	public void OnlyBlockOrTerrainStopsAFallingCrateAndAHookHoldsIt () {
		foreach (string tag in new [] { "Block", "Terrain", "Water" }) {
			BoxAir crate = Crate ();
			// One frame first, so the crate's Awake and Start run before the collision arrives.
			Run (1 / 60f);
			crate.gameObject.SendMessage ("OnCollisionEnter", new Collision { collider = Hit (tag) });
			// Block and Terrain must freeze the crate and make it a trigger, and Water must leave
			// it falling.
			Assert.Equal (tag != "Water", crate.GetComponent<Rigidbody> ().isKinematic);
			Assert.Equal (tag != "Water", crate.GetComponent<Collider> ().isTrigger);
		}
		BoxAir hooked = Crate ();
		hooked.isHook = true;
		hooked.transform.position = new Vector3 (0, -5, 0);
		hooked.GetComponent<Rigidbody> ().isKinematic = true;
		Run (3);
		Assert.Equal (-5, hooked.transform.position.y);
	}

	[Fact]
	public void BubblesComeInFoursEveryTwoSecondsRiseSwayAndGo () {
		Canvas canvas = Add<Canvas> ("Canvas");
		BubbleSystem system = canvas.gameObject.AddComponent<BubbleSystem> ();
		system.mainCanvas = canvas;
		system.bubble = Engine.Prefab (new GameObject ("Bubble"));
		system.bubble.AddComponent<Bubble> ();
		Run (1 / 60f);
		Bubble [] first = All<Bubble> ();
		Vector3 [] spawn = first.Select (b => b.transform.position).ToArray ();
		// The first frame must spawn four bubbles.
		Assert.Equal (4, first.Length);
		Run (1);
		for (int b = 0; b < 4; b++) {
			Vector3 p = first [b].transform.position, s = spawn [b];
			// Each bubble must start within the 1280-wide screen and between 200 below the bottom
			// and the bottom. After one second it must have risen 200 to 400 and swayed at most
			// 100 sideways.
			Assert.True (s.x is >= 0 and < 1280 && s.y is >= -200 and <= 0 && p.y - s.y is >= 200 and <= 400 && MathF.Abs (p.x - s.x) <= 100);
		}
		Run (1.05f);
		// 124 frames, about 2.07 s, so the second group of four has come.
		Assert.Equal (8, All<Bubble> ().Length);
		Run (1);
		// By about 3.07 s every bubble of the first group must be gone.
		Assert.Empty (first.Intersect (All<Bubble> ()));
	}

	[Fact]
	public void InfoStripIsDrawnAlongTheBottom () {
		Add<GUIUtils> ("Info");
		Run (1 / 60f);
		Assert.Equal ("(x:0, y:675, width:1280, height:45)  (x:10, y:685, width:1280, height:50) INFO: Moving the Character with keyboard arrows.",
			string.Join (" ", GUI.drawn.Select (d => $"{d.rect} {d.text}")));
	}

	[Fact]
	public void MenuCameraCirclesItsStart () {
		Transform cam = Add<MoveCamMenu> ("Camera").transform;
		cam.position = new Vector3 (3, 4, 5);
		// π s is 188 frames and 4π s is 754 more. At both times the camera must be one unit along
		// x from its start, which shows a repeating path.
		Run (MathF.PI);
		Assert.Equal ("(4.00, 4.00, 5.00)", cam.position.ToString ());
		Run (4 * MathF.PI);
		Assert.Equal ("(4.00, 4.00, 5.00)", cam.position.ToString ());
	}

	[Fact]
	public void EffectJumpsToThePlayerEveryTenthFrame () {
		Add<BackpackSystem> ("Player").transform.position = new Vector3 (5, 3, 7);
		Transform effect = Add<MoveToPlayer> ("Effect").transform;
		Run (9 / 60f);
		// Nine frames do not move it; the tenth copies the player's x and z and leaves y at 0, not
		// the player's 3.
		Assert.Equal ("(0.00, 0.00, 0.00)", effect.position.ToString ());
		Run (1 / 60f);
		Assert.Equal ("(5.00, 0.00, 7.00)", effect.position.ToString ());
	}

	[Fact]
	public void ArrowTurnsTowardTheTargetRelativeToThePlayerEveryFifthFrame () {
		ArrowIndicator arrow = Add<ArrowIndicator> ("Arrow");
		arrow.player = new GameObject ("Player").transform;
		arrow.player.rotation = Quaternion.Euler (0, 30, 0);
		arrow.missionLayer = Add<RectTransform> ("Mission");
		arrow.target = new GameObject ("Target") { transform = { position = new Vector3 (-10, 0, 0) } }.transform;
		Run (4 / 60f);
		// After four frames the layer is still unturned; the fifth frame turns it to 300.
		Assert.Equal (0, arrow.missionLayer.localRotation.eulerAngles.z);
		Run (1 / 60f);
		Assert.Equal (300, arrow.missionLayer.localRotation.eulerAngles.z, 2);
		arrow.target = null;
		// With no target the layer must keep 300, while northDirection takes the player's new yaw
		// of 50.
		arrow.player.rotation = Quaternion.Euler (0, 50, 0);
		Run (5 / 60f);
		Assert.Equal (50, arrow.northDirection.z, 2);
		Assert.Equal (300, arrow.missionLayer.localRotation.eulerAngles.z, 2);
	}

	[Fact]
	public void EachClickPlaysTheClipOnce () {
		PlayButtonSound button = Add<PlayButtonSound> ("Button");
		button.btnSource = button.gameObject.AddComponent<AudioSource> ();
		button.clip = new AudioClip { name = "click" };
		button.PlaySound ();
		button.PlaySound ();
		// Splitting on the line gives one more part than it has occurrences, so two clicks must
		// give two logged sounds.
		Assert.Equal (2, output.ToString ().Split ("click plays once on Button").Length - 1);
	}

	/// <summary>
	/// The fields are set before any frame, so Localization's Awake and Start see them.
	/// </summary>
	static Localization Localization (SystemLanguage language, bool isTest) {
		Localization localization = Add<Localization> ("Localization");
		localization.language = language;
		localization.isTest = isTest;
		return localization;
	}

	[Fact]
	public void LocalizationTakesTheSystemLanguageUnlessTestingAndKeepsTheFirstInstance () {
		CultureInfo.CurrentUICulture = new CultureInfo ("ru-RU");
		Localization first = Localization (SystemLanguage.English, false);
		Localization duplicate = Localization (SystemLanguage.German, true);
		Run (1 / 60f);
		Assert.Same (first, RENNOTIA.Localization.Instance);
		Assert.Equal ((SystemLanguage.Russian, 1), (first.language, first.langId));
		// The second instance must be destroyed, which makes it equal null, and a warning must be
		// logged.
		Assert.True (duplicate == null && first != null);
		Assert.Contains ("instance is already created", output.ToString ());
	}

	[Fact]
	public void TranslationFollowsTheLanguageWithEnglishForAnEmptyOrOtherOne () {
		Localization localization = Localization (SystemLanguage.German, true);
		Text text = Add<Text> ("Title");
		LocalTranslate translate = text.gameObject.AddComponent<LocalTranslate> ();
		(translate.English, translate.German, translate.Russian) = ("Play", "Spielen", "");
		Run (1 / 60f);
		Assert.Equal ("Spielen", text.text);
		// Russian's text is empty, so the English text must show. An unknown language must also
		// give English, with langId 0.
		localization.ChangeLanguage (SystemLanguage.Russian);
		Assert.Equal ("Play", text.text);
		localization.ChangeLanguage (SystemLanguage.Unknown);
		Assert.Equal (("Play", 0), (text.text, localization.langId));
	}

	[Fact]
	public void LanguageButtonsWrapBothWaysAndShowTheSpriteOnBothImages () {
		Localization (SystemLanguage.English, true);
		MainMenu menu = Add<MainMenu> ("Menu");
		menu.languages = new [] { "English", "Russian", "Portuguese", "German", "Italian", "Japanese" }.Select (Enum.Parse<SystemLanguage>).ToArray ();
		menu.langSprites = menu.languages.Select (l => new Sprite { name = l.ToString () }).ToArray ();
		menu.langImage = Add<Image> ("Image");
		menu.langImageMini = Add<Image> ("Mini");
		Run (1 / 60f);
		string Shown () => $"{RENNOTIA.Localization.Instance.language} {menu.langImage.sprite.name} {menu.langImageMini.sprite.name}";
		// Going back from English must wrap to Japanese, the last of the menu's list, and going
		// forward from there must wrap to English. Both images must show the new language's
		// sprite.
		menu.PrevLanguage ();
		Assert.Equal ("Japanese Japanese Japanese", Shown ());
		menu.NextLanguage ();
		Assert.Equal ("English English English", Shown ());
		menu.NextLanguage ();
		Assert.Equal ("Russian Russian Russian", Shown ());
		menu.OpenURL ("http://localhost/");
		Assert.Contains ("opens http://localhost/", output.ToString ());
	}
}
