/*
 * Marks the double tutorial as seen under its own key, hides the panel and lets launch input
 * resume.
 */
using UnityEngine;


public class DoubleHTPOK : MonoBehaviour
{
	[SerializeField] private GameObject howToPlay;

	void OnClick()
	{
		PlayerPrefs.SetInt("DoubleHowToPlay", 1);
		howToPlay.SetActive(false);
		SettingsManager.howToPlayShowing = false;
	}
}
