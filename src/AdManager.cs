using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Counts finished runs and shows an ad every runsPerAd of them.
/// </summary>
public class AdManager : MonoBehaviour
{
	[SerializeField] private int runsPerAd = 3;

	public void AddRun()
	{
		int runs = PlayerPrefs.GetInt("AdRuns", 0) + 1;
		PlayerPrefs.SetInt("AdRuns", runs);

		if (runs % runsPerAd == 0)
		{
			Advertisement.Show();
		}
	}
}
