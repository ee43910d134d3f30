/*
 * Stores one UI string per language and writes the one for Localization's current language into a
 * Text on the same object, at Start or on request. Localization's Awake must already have run,
 * because Translate reads its singleton.
 */
using UnityEngine;

using SimpleJSON;
using UnityEngine.UI;

namespace RENNOTIA {
	public class LocalTranslate : MonoBehaviour {

		public string English;
		public string Russian;
		public string German;
		public string Portuguese;
		public string Italian;
		public string Japanese;

		private void Start () {
			TranslateUi ();
		}

		public void TranslateUi () {
			Text text = GetComponent <Text> ();
			if (text!=null) {
				text.text = Translate ();
			}
		}

		public string Translate () {
			// English is the result for any language outside the five cases below.
			string res = English;
			switch (Localization.Instance.language)	{
				case SystemLanguage.Russian:
					// An empty entry is replaced with English for good, so later calls skip this
					// branch; a null entry is returned as null.
					if (Russian==string.Empty) {
						Russian = English;
					}
					res = Russian;
					break;

				case SystemLanguage.Portuguese:
					if (Portuguese==string.Empty) {
						Portuguese = English;
					}
					res = Portuguese;
					break;

				case SystemLanguage.German:
					if (German==string.Empty) {
						German = English;
					}
					res = German;
					break;

				case SystemLanguage.Italian:
					if (Italian==string.Empty) {
						Italian = English;
					}
					res = Italian;
					break;						

				case SystemLanguage.Japanese:
					if (Japanese==string.Empty) {
						Japanese = English;
					}
					res = Japanese;
					break;
			}
            return res;
        }
	}
}
