/*
 * Keeps one instance alive across scenes that holds the current language and a numeric id for it,
 * and pushes language changes to every LocalTranslate in the scene. Through ChangeLanguage, the id
 * is 1 to 5 for the five supported languages and 0 for any other language.
 */
using UnityEngine;


namespace RENNOTIA {
	public class Localization : MonoBehaviour {

		static Localization instance;
		public SystemLanguage language;
		public bool isTest;
		public int langId;

		public static Localization Instance {
			get { return instance; }
		}

		void Awake () {
			// The first instance survives scene loads, and any later copy destroys its whole
			// GameObject.
			if (instance==null) {
				instance = this;
				DontDestroyOnLoad (gameObject);
				Init ();
			}
			else {
				Debug.LogWarning ("<color=green>RENNOTIA::Localization::instance is already created. Delete duplicate.</color>");
				Destroy (gameObject);
			}
		}

		void Init () {
			// With isTest set, the language picked in the inspector is kept. Because there is no
			// default case, any other language leaves langId at its serialized value.
			if (!isTest) language = Application.systemLanguage;
			switch (language) {

				case SystemLanguage.Russian:
					langId = 1;
					break;

				case SystemLanguage.Portuguese:
					langId = 2;
					break;

				case SystemLanguage.German:
					langId = 3;
					break;

				case SystemLanguage.Italian:
					langId = 4;
					break;

				case SystemLanguage.Japanese:
					langId = 5;
					break;
			}
        }

		public void ChangeLanguage (SystemLanguage newLanguage) {
			language = newLanguage;
			switch (language) {

				case SystemLanguage.Russian:
					langId = 1;
					break;

				case SystemLanguage.Portuguese:
					langId = 2;
					break;

				case SystemLanguage.German:
					langId = 3;
					break;

				case SystemLanguage.Italian:
					langId = 4;
					break;

				case SystemLanguage.Japanese:
					langId = 5;
					break;

				default:
					langId = 0;
					break;
			}

			LocalTranslate [] objects = FindObjectsOfType <LocalTranslate> ();
			foreach (LocalTranslate obj in objects) {
				obj.TranslateUi ();
			}
        }
	}
}
