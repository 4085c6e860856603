/*
 * Marks the basic how-to-play as seen when clicked and hides its panel.
 */
using UnityEngine;

public class HowToPlayOK : MonoBehaviour {
	
	[SerializeField]
	private GameObject howToPlay;
	
	void OnClick()
	{
		PlayerPrefs.SetInt("HowToPlay",1);
		howToPlay.SetActive(false);
		SettingsManager.howToPlayShowing = false;
	}
}
