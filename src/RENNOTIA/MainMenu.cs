/*
 * Steps the app language forward or backward through the languages array, wrapping at both ends,
 * and shows the flag sprite for Localization's id.
 */
using UnityEngine;

using UnityEngine.UI;

namespace RENNOTIA {
	public class MainMenu : MonoBehaviour {

		public SystemLanguage[] languages;
		public Sprite [] langSprites;

		public Image langImage;
		public Image langImageMini;
		int langId;

		public GameObject btnRateApp;
		public GameObject btnMoreGames;

		public void NextLanguage () {
			if (langId < languages.Length - 1) {
				langId++;
			}
			else {
				langId = 0;
			}

			Localization.Instance.ChangeLanguage (languages [langId]);
			UpdateLangImage ();
		}

		public void PrevLanguage () {
			if (langId > 0) {
				langId--;
			}
			else {
				langId = languages.Length - 1;
			}

			Localization.Instance.ChangeLanguage (languages [langId]);
			UpdateLangImage ();
		}

		void Start () {
			UpdateLangImage ();
		}
		
		void UpdateLangImage () {
			// This replaces the stepping index with Localization's id, for example 3 after German,
			// so the next step starts from there; langSprites needs entries for ids 0 to 5.
			langId = Localization.Instance.langId;
			langImage.sprite = langSprites [langId];
			langImageMini.sprite = langSprites [langId];
		}

		public void OpenURL (string url) {
			Application.OpenURL (url);
		}
	}
}
