/*
 * Connects game events to the currency and experience trackers. Start opens counting for the first
 * run. The handlers close counting at game end, reopen it on reset and bracket each black-hole
 * phase. At game end the player's distance goes to both trackers, to the best-run leaderboard when
 * Google Play Games is signed in, to the ad run counter and to both double power-ups, and it
 * becomes the local best only if it beats the stored value.
 */
using UnityEngine;

[AddComponentMenu("Mech-A-Pult Scripts/Managers/Game Stats Manager")]
public class GameStatsManager : MonoBehaviour
{
	private GamePlayer player;
	
	void Awake()
	{
		// Needs an object tagged Player that carries a GamePlayer when Awake runs; otherwise the
		// GetComponent call throws.
		player = GameObject.FindGameObjectWithTag("Player").GetComponent<GamePlayer>();
	}
	
	void Start () 
	{
		CurrencyManager.StartGemCount();
		XPManager.StartExperience();
		
		GameEventManager.GameEnd += GameEventManager_GameEnd;
		GameEventManager.Reset += GameEventManager_Reset;
		GameEventManager.BlackHoleStart += GameEventManager_BlackHoleStart;
		GameEventManager.BlackHoleEnd += GameEventManager_BlackHoleEnd;
	}
	
	/// <summary>
	/// Detaching from the static events stops them from calling handlers on a destroyed component.
	/// </summary>
	void OnDestroy()
	{
		GameEventManager.GameEnd -= GameEventManager_GameEnd;
		GameEventManager.Reset -= GameEventManager_Reset;
		GameEventManager.BlackHoleStart -= GameEventManager_BlackHoleStart;
		GameEventManager.BlackHoleEnd -= GameEventManager_BlackHoleEnd;
	}
	
	void GameEventManager_GameEnd ()
	{
		CurrencyManager.EndCurrency(player.Distance);
		XPManager.EndExperience(player.Distance);
		
		if(GooglePlayGames.PlayGamesPlatform.Instance.IsAuthenticated())
			Toolbox.Leaderboards.BestRun(player.Distance);
		
		Toolbox.Ads.AddRun();
		Toolbox.DPU.doubleXP.Run();
		Toolbox.DPU.doubleGems.Run();
		Toolbox.DPU.SavePrefs();
		
		// Only a strictly greater distance replaces the record, so a tie writes nothing to
		// PlayerPrefs.
		if(player.Distance > RandomStats.BestRun)
			RandomStats.BestRun = player.Distance;
	}
	
	void GameEventManager_Reset ()
	{
		CurrencyManager.StartGemCount();
		XPManager.StartExperience();
	}
	
	void GameEventManager_BlackHoleStart (GameObject obj)
	{
		CurrencyManager.StartBlackHole();
		XPManager.StartBlackHole();
	}

	void GameEventManager_BlackHoleEnd ()
	{
		CurrencyManager.EndBlackHole();
		XPManager.EndBlackHole();
	}
}
