using UnityEngine;

/// <summary>
/// Unlocked achievement IDs are stored in one comma-separated key, so each unlocks once and can be
/// reported again after a later sign-in.
/// </summary>
public class AchievementManager : MonoBehaviour
{
	private const string KEY = "Achievements";

	/// <summary>
	/// Does nothing for an ID already unlocked; a new one is stored and, while signed in, reported.
	/// </summary>
	public void AddAcheievement(int id)
	{
		string unlocked = PlayerPrefs.GetString(KEY, "");
		if (("," + unlocked + ",").Contains("," + id + ","))
		{
			return;
		}

		PlayerPrefs.SetString(KEY, unlocked.Length == 0 ? id.ToString() : unlocked + "," + id);
		PlayerPrefs.Save();

		if (GooglePlayGames.PlayGamesPlatform.Instance.IsAuthenticated())
		{
			Social.ReportProgress(id.ToString(), 100.0, (success) => {});
		}
	}

	/// <summary>
	/// Called after sign-in to report every stored achievement.
	/// </summary>
	public void Login()
	{
		foreach (string id in PlayerPrefs.GetString(KEY, "").Split(','))
		{
			if (id.Length > 0)
			{
				Social.ReportProgress(id, 100.0, (success) => {});
			}
		}
	}
}
