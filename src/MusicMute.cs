/*
 * Plays the attached audio in Awake only when music is enabled.
 */
using UnityEngine;

public class MusicMute : MonoBehaviour
{
	void Awake()
	{
		if(SettingsManager.MusicOn)
			audio.Play();
	}
}
