/*
 * Marks the glide how-to-play as seen when clicked and hides its panel.
 */
using UnityEngine;

public class GlideHTPOK : MonoBehaviour {
	
	[SerializeField]
	private GameObject howToPlay;
	
	void OnClick()
	{
		PlayerPrefs.SetInt("GlideHowToPlay",1);
		howToPlay.SetActive(false);
		SettingsManager.howToPlayShowing = false;
	}
}
