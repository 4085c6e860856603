using UnityEngine;


public class BlackHoleHTPOK : MonoBehaviour
{
	[SerializeField] private GameObject howToPlay;

	void OnClick()
	{
		// Stores that this tutorial was dismissed, then resumes input and the time that the prompt froze.
		PlayerPrefs.SetInt("BlackHoleHowToPlay", 1);
		howToPlay.SetActive(false);
		SettingsManager.howToPlayShowing = false;
		Time.timeScale = 1;
	}
}
