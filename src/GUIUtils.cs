/*
 * Each GUI pass draws a 45-pixel box across the bottom of the screen with a fixed keyboard-control
 * hint.
 */
using UnityEngine;

public class GUIUtils : MonoBehaviour {

    void OnGUI () {
        GUI.BeginGroup (new Rect (0, Screen.height - 45, Screen.width, 45));
        GUI.Box (new Rect (0, 0, Screen.width, 45),"");
		GUI.Label (new Rect (10, 10, Screen.width, 50),"INFO: Moving the Character with keyboard arrows.");
        GUI.EndGroup ();
    }
}
