// The start, in the Unity host's place: builds the scene, runs frames, hands in clicks and physics events.
using System;
using System.Globalization;
using System.Linq;
using RENNOTIA;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;
using static Scene;

CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
// Added first because each frame calls Awake and Start in the order objects entered the scene, so
// Localization's Awake runs before the menu's and the title's.
Add<Localization> ("Localization");

string [] languages = { "English", "Russian", "Portuguese", "German", "Italian", "Japanese" };
MainMenu menu = Add<MainMenu> ("Menu");
// These names, in this order rather than the enum's, are the list that next and prev wrap through.
// Each sprite is named after its language, so Show can print which one is displayed.
menu.languages = languages.Select (Enum.Parse<SystemLanguage>).ToArray ();
menu.langSprites = languages.Select (l => new Sprite { name = l }).ToArray ();
menu.langImage = Add<Image> ("LangImage");
menu.langImageMini = Add<Image> ("LangImageMini");

Text title = Add<Text> ("Title");
// Italian and Japanese are left empty; as the tests show, an empty text falls back to the English
// one.
LocalTranslate translate = title.gameObject.AddComponent<LocalTranslate> ();
(translate.English, translate.Russian, translate.Portuguese, translate.German, translate.Italian, translate.Japanese) = ("Play", "Играть", "Jogar", "Spielen", "", "");

PlayButtonSound button = Add<PlayButtonSound> ("Button");
button.btnSource = button.gameObject.AddComponent<AudioSource> ();
button.clip = new AudioClip { name = "click" };

Transform cam = Add<MoveCamMenu> ("Camera").transform;
cam.position = new Vector3 (0, 2, -10);
Canvas canvas = Add<Canvas> ("Canvas");
BubbleSystem bubbles = canvas.gameObject.AddComponent<BubbleSystem> ();
bubbles.mainCanvas = canvas;
// The Bubble template is taken out of the scene before its component is added, so it never runs
// frames itself. The component still lands on it and is copied into each clone.
bubbles.bubble = Engine.Prefab (new GameObject ("Bubble"));
bubbles.bubble.AddComponent<Bubble> ();
Add<GUIUtils> ("Info");

Transform player = Add<BackpackSystem> ("Player").transform;
Transform effect = Add<MoveToPlayer> ("Effect").transform;
Rescue rescue = Add<Rescue> ("Rescue");
rescue.rescueScreen = new GameObject ("RescueScreen");
// Starts hidden, so a trigger with the FlareBullet tag shows a visible change.
rescue.rescueScreen.SetActive (false);

AirPlaneSystem sky = Sky (40);
sky.transform.position = new Vector3 (-400, 60, -200);
sky.transform.rotation = Quaternion.Euler (0, 30, 0);

ArrowIndicator arrow = Add<ArrowIndicator> ("Arrow");
arrow.transform.SetParent (player);
arrow.player = player;
arrow.target = new GameObject ("Target") { transform = { position = new Vector3 (100, 0, 100) } }.transform;
arrow.missionLayer = Add<RectTransform> ("MissionLayer");

// One frame first, so every Awake and Start has run before the opening state is printed.
Engine.Frame (1 / 60f);
Show ();
string line;
while ((line = Console.ReadLine ()) != null) {
	string [] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
	if (words.Length == 0) continue;
	// A missing word or a bad number throws FormatException. The catch below prints it and reads
	// the next line without calling Show.
	string Word (int i) => i < words.Length ? words [i] : throw new FormatException ($"{words [0]}: a word is missing");
	float Number (int i) => float.TryParse (Word (i), out float f) ? f : throw new FormatException ($"{words [0]}: {words [i]} is not a number");
	try {
		switch (words [0]) {
			case "wait":
				// Seconds become whole 60 Hz frames: wait 1.5 runs 90 frames, and anything up to
				// about 0.0083 rounds to none.
				for (int i = (int) MathF.Round (Number (1) * 60); i > 0; i--) Engine.Frame (1 / 60f);
				break;
			case "next": menu.NextLanguage (); break;
			case "prev": menu.PrevLanguage (); break;
			case "click": button.PlaySound (); break;
			case "url": menu.OpenURL (Word (1)); break;
			case "move": player.position = new Vector3 (Number (1), 0, Number (2)); break;
			case "trigger":
				// Hit is called once per plane, so each active plane gets its own out-of-scene
				// collider with that tag. With no plane in the sky, nothing happens.
				foreach (AirPlane p in Object.FindObjectsOfType<AirPlane> ()) p.gameObject.SendMessage ("OnTriggerEnter", Hit (Word (1)));
				break;
			case "collide":
				foreach (BoxAir c in Object.FindObjectsOfType<BoxAir> ()) c.gameObject.SendMessage ("OnCollisionEnter", new Collision { collider = Hit (Word (1)) });
				break;
			default: throw new FormatException ($"unknown command: {words [0]}");
		}
		Show ();
	}
	catch (FormatException e) {
		Console.WriteLine (e.Message);
	}
}

void Show () {
	Localization l = Localization.Instance;
	Console.WriteLine ($"language {l.language} ({l.langId}), title \"{title.text}\", images {menu.langImage.sprite.name}/{menu.langImageMini.sprite.name}");
	Console.WriteLine ($"camera {cam.position}, bubbles {Object.FindObjectsOfType<Bubble> ().Length}, effect {effect.position}");
	foreach (AirPlane p in Object.FindObjectsOfType<AirPlane> ()) Console.WriteLine ($"plane at {p.transform.position}, angles {p.transform.eulerAngles}");
	foreach (BoxAir c in Object.FindObjectsOfType<BoxAir> ()) Console.WriteLine ($"crate at {c.transform.position}, kinematic {c.GetComponent<Rigidbody> ().isKinematic}");
	Console.WriteLine ($"arrow {arrow.missionLayer.localRotation.eulerAngles}, rescue screen {(rescue.rescueScreen.activeSelf ? "shown" : "hidden")}");
	// GUI.drawn holds only what the last frame's OnGUI calls drew, because Frame clears it before
	// calling them.
	foreach (var d in GUI.drawn) Console.WriteLine ($"GUI {d.rect} \"{d.text}\"");
}
