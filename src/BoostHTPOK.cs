/*
 * Records the boost tutorial as seen, hides its panel and lets launch input resume.
 */
using UnityEngine;


public class BoostHTPOK : MonoBehaviour
{
	[SerializeField] private GameObject howToPlay;

	void OnClick()
	{
		PlayerPrefs.SetInt("BoostHowToPlay", 1);
		howToPlay.SetActive(false);
		SettingsManager.howToPlayShowing = false;
	}
}
