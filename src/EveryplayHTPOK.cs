/*
 * Marks the Everyplay tutorial as seen under its own key, hides the panel and lets launch input
 * resume.
 */
using UnityEngine;


public class EveryplayHTPOK : MonoBehaviour
{
	[SerializeField] private GameObject howToPlay;

	void OnClick()
	{
		PlayerPrefs.SetInt("EveryplayHowToPlay", 1);
		howToPlay.SetActive(false);
		SettingsManager.howToPlayShowing = false;
	}
}
