/*
 * Plays clip once through btnSource each time PlaySound is called.
 */
using UnityEngine;


public class PlayButtonSound : MonoBehaviour {

	public AudioSource btnSource;
	public AudioClip clip;

	public void PlaySound(){
		btnSource.PlayOneShot (clip);
	}
}
