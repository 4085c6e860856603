/*
 * Submits scores to three Google Play leaderboards through Unity's Social API, rounding float
 * values to whole numbers first. Login pushes all three stored totals at once, and each other
 * method reports one value. Every result callback is empty, so the outcome of a report is ignored.
 */
using UnityEngine;
using GooglePlayGames;

public class LeaderboardManager : MonoBehaviour {
	
	[SerializeField] private LeaderboardIDs bestRun;
	[SerializeField] private LeaderboardIDs totalDistance;
	[SerializeField] private LeaderboardIDs totalGems;
	
	public void Login()
	{
		Social.ReportScore(Mathf.RoundToInt(RandomStats.BestRun), bestRun.googlePlayID, (success) => {});
		Social.ReportScore(Mathf.RoundToInt(RandomStats.LifetimeDistance), totalDistance.googlePlayID, (success) => {});
		Social.ReportScore(CurrencyManager.LifetimeGems, totalGems.googlePlayID, (success) => {});
	}
	
	public void BestRun(float runDistance)
	{
		Social.ReportScore(Mathf.RoundToInt(runDistance), bestRun.googlePlayID, (success) => {});
	}
	
	public void LifetimeDistance(float distance)
	{
		Social.ReportScore(Mathf.RoundToInt(distance), totalDistance.googlePlayID, (success) => {});
	}
	
	public void LifetimeGems(int gems)
	{
		Social.ReportScore(gems, totalGems.googlePlayID, (success) => {});
	}
	
	#region Platform Specific IDs
	/// <summary>
	/// Only googlePlayID is read in this class.
	/// </summary>
	[System.Serializable]
	private struct LeaderboardIDs
	{
		public string googlePlayID;
		public string gameCenterID;
	}
	#endregion
	
}
