/*
 * Drives the in-game GUI: one-at-a-time how-to-play prompts, a short popup after a black hole, and
 * the end-of-run menu with stats, double power-up status and an animated XP bar. The XP animation
 * is a loop of iTween callbacks. GameEnd loads the start-of-run level and XP into levelStart,
 * xpMax and xpStart, BeginTween tweens the bar, and TweenXP redraws it on each update. LevelUp
 * advances a level and calls BeginTween again until EndMovement shows XPManager's final values.
 * Handlers are subscribed in Start and removed in OnDestroy.
 */
using UnityEngine;
using System.Collections;

[AddComponentMenu("Mech-A-Pult Scripts/Gameplay/GUI/Game GUI Events")]
public class GameGUIEvents : MonoBehaviour
{
	[SerializeField]
    private GameObject endMenu;

	[SerializeField]
	private UILabel endDistanceLabel;

	[SerializeField]
	private UILabel newCurrencyLabel;
	
	[SerializeField]
    private UILabel totalCurrencyLabel;
	
	[SerializeField]
	private UILabel xpEarnedLabel;
	
	[SerializeField]
	private UILabel currentLevelLabel;
	
	[SerializeField]
	private UILabel nextLevelLabel;
	
	[SerializeField]
	private UILabel xpProgressLabel;

	[SerializeField]
	private UILabel bestRunlabel;
	
    [SerializeField]
    private UIProgressBar xpProgressBar;

    [SerializeField]
    private UIProgressBar xpActiveBar;

    [SerializeField]
    private UIProgressBar xpCooldownPbar;

    [SerializeField]
    private GameObject xpEndBuy;

    [SerializeField]
    private UIProgressBar gemActiveBar;

    [SerializeField]
    private UIProgressBar gemCooldownPbar;

    [SerializeField]
    private GameObject gemsEndBuy;
	
	[SerializeField]
	private GameObject howToPlay;
	
	[SerializeField]
	private GameObject glideHTP;
	
	[SerializeField]
	private GameObject boostHTP;
	
	[SerializeField]
	private GameObject doubleHTP;
	
	[SerializeField]
	private GameObject everyplayHTP;
	
	[SerializeField]
	private GameObject blackHoleHTP;
	
	[SerializeField]
	private GameObject earnedDisplay;
	
	[SerializeField]
	private UILabel xpLabel;
	
	[SerializeField]
	private UILabel gemLabel;
	
	[SerializeField]
	private GameObject levelUp;
	
	/// <summary>
	/// Shared argument table for every XP tween; Awake fills every key, so BeginTween only
	/// overwrites from, to and oncomplete.
	/// </summary>
	Hashtable xpHash = new Hashtable();
	/// <summary>
	/// The level and XP the bar currently shows, which lag behind XPManager's values while the
	/// tween runs.
	/// </summary>
	int levelStart, xpMax, xpStart;
	
	GamePlayer player;
	
	/// <summary>
	/// Stays true until CheckHowToPlay finds no unseen prompt that applies, after which Update
	/// stops rechecking.
	/// </summary>
	private bool checkHTP = true;
	
	void Awake()
	{
        player = GameObject.FindGameObjectWithTag("Player").GetComponent<GamePlayer>();
		
		xpHash.Add("name","Progress");
		xpHash.Add("time",2f);
		xpHash.Add("easetype",iTween.EaseType.linear);
		xpHash.Add("onupdate","TweenXP");
		xpHash.Add("from",0f);
		xpHash.Add("to",0f);
		xpHash.Add("oncomplete","");
	}
	
	void Start ()
	{
        GameEventManager.GameEnd += GameEventManager_GameEnd;
        GameEventManager.Reset += GameEventManager_Reset;
		GameEventManager.BlackHoleStart += GameEventManager_BlackHoleStart;
		GameEventManager.BlackHoleEnd += GameEventManager_BlackHoleEnd;
		CheckHowToPlay();
	}
	
	void Update()
	{
		//if the player hasnt clicked a how to play option but they should be seeing them still, check if they have seen one (this is basically a level load)
		if (checkHTP && !SettingsManager.howToPlayShowing)
		{
			CheckHowToPlay();
		}
	}
	
	/// <summary>
	/// Shows only the first unseen prompt that applies, in this order: basic, Everyplay, glide (if
	/// equipped items give Gliding points), boost (likewise for Boost), double (if either double
	/// power-up has a level). Each OK button sets its pref and clears howToPlayShowing, so Update
	/// calls this again for the next prompt. Example: HowToPlay is 1 and EveryplayHowToPlay is 0,
	/// so the Everyplay prompt opens.
	/// </summary>
	private void CheckHowToPlay()
	{
		if (PlayerPrefs.GetInt("HowToPlay",0) == 0)
		{
			howToPlay.SetActive(true);
			SettingsManager.howToPlayShowing = true;
		}
		else if (PlayerPrefs.GetInt("EveryplayHowToPlay",0) == 0)
		{
			everyplayHTP.SetActive(true);
			SettingsManager.howToPlayShowing = true;
		}
		else if (PlayerPrefs.GetInt("GlideHowToPlay",0) == 0 && EquipmentSystem.StatBoost(EffectType.Gliding) > 0)
		{
			glideHTP.SetActive(true);
			SettingsManager.howToPlayShowing = true;
		}
		else if (PlayerPrefs.GetInt("BoostHowToPlay",0) == 0 && EquipmentSystem.StatBoost(EffectType.Boost) > 0)
		{
			boostHTP.SetActive(true);
			SettingsManager.howToPlayShowing = true;
		}
		else if ((PlayerPrefs.GetInt("DoubleHowToPlay",0) == 0) && (Toolbox.DPU.doubleGems.currentPULevel > 0 || Toolbox.DPU.doubleXP.currentPULevel > 0))
		{
			doubleHTP.SetActive(true);
			SettingsManager.howToPlayShowing = true;
		}
		else
		{
			//if none of the other options match, we're done checking how to plays
			checkHTP = false;
		}
	}
	
	/// <summary>
	/// Shows the XP and gems earned in the black hole, then hides the panel after three seconds.
	/// </summary>
	IEnumerator EarnedDisplay()
	{
		earnedDisplay.SetActive(true);
		xpLabel.text = XPManager.BlackHoleXP.ToString();
		gemLabel.text = CurrencyManager.BlackHoleGems.ToString();
        yield return new WaitForSeconds(3);
		earnedDisplay.SetActive(false);
	}
	
    void OnDestroy()
    {
        GameEventManager.GameEnd -= GameEventManager_GameEnd;
        GameEventManager.Reset -= GameEventManager_Reset;
		GameEventManager.BlackHoleEnd -= GameEventManager_BlackHoleEnd;
		GameEventManager.BlackHoleStart -= GameEventManager_BlackHoleStart;
    }

	private void GameEventManager_BlackHoleStart(GameObject obj)
	{
		// Shown only while BlackHoleHowToPlay is still 0.
		if (PlayerPrefs.GetInt("BlackHoleHowToPlay",0) == 0)
		{
			blackHoleHTP.SetActive(true);
			SettingsManager.howToPlayShowing = true;
			// Freezes the game while the black hole prompt is up; BlackHoleHTPOK restores the time
			// scale.
			Time.timeScale = 0;
		}
	}	
	
	private void GameEventManager_BlackHoleEnd()
	{
		StartCoroutine(EarnedDisplay());
	}
	
    private void GameEventManager_GameEnd()
    {
        endMenu.SetActive(true);
		
		// The bracketed hex codes are NGUI color tags that draw the caption in black and the value
		// in white.
		endDistanceLabel.text = "[000000]Distance: [ffffff]" + (player.Distance).ToString("F0");
		
		newCurrencyLabel.text = "[000000]Gems Earned: [ffffff]" + CurrencyManager.NewCurrency;
        totalCurrencyLabel.text = "[000000]Total Gems: [ffffff]" + CurrencyManager.Gems;
		
		xpEarnedLabel.text = "[000000]XP Earned: [ffffff]" + XPManager.XPEarned;
		
		bestRunlabel.text = "[000000]Best Run: [ffffff]" + RandomStats.BestRun.ToString("F0");
		
        // Three states. Ready (no cooldown and no active runs) tints the buy button green and
        // hides both bars. Cooling down fills the cooldown bar with currentCooldown over the
        // level's cooldownRuns. Otherwise the active bar shows currentRuns over aquiredRuns.
        // powerUpLevelArray is indexed by level minus one, so level 1 reads entry 0. Example: a
        // cooldown of 2 out of 5 runs gives 0.4.
        if (Toolbox.DPU.doubleXP.currentPULevel > 0)
        {
            xpEndBuy.SetActive(true);
            
            if ((Toolbox.DPU.doubleXP.currentCooldown <= 0) && (Toolbox.DPU.doubleXP.currentRuns <= 0))
            {
                xpEndBuy.GetComponent<UISprite>().color = new Color(0,1,0);

                xpCooldownPbar.gameObject.SetActive(false);
                xpActiveBar.gameObject.SetActive(false);
            }
            else if (Toolbox.DPU.doubleXP.currentCooldown > 0)
            {
                xpCooldownPbar.gameObject.SetActive(true);
                xpCooldownPbar.value = (float)Toolbox.DPU.doubleXP.currentCooldown / Toolbox.DPU.doubleXP.powerUpLevelArray[Toolbox.DPU.doubleXP.currentPULevel - 1].cooldownRuns;
                xpActiveBar.gameObject.SetActive(false);
            }
            else
            {
                xpActiveBar.gameObject.SetActive(true);
                xpActiveBar.value = (float)Toolbox.DPU.doubleXP.currentRuns / Toolbox.DPU.doubleXP.powerUpLevelArray[Toolbox.DPU.doubleXP.currentPULevel - 1].aquiredRuns;
                xpCooldownPbar.gameObject.SetActive(false);
            }
        }
        else
        {
            xpEndBuy.SetActive(false);
        }

        // Same three-state logic as double XP, applied to double gems.
        if (Toolbox.DPU.doubleGems.currentPULevel > 0)
        {
            gemsEndBuy.SetActive(true);

            if ((Toolbox.DPU.doubleGems.currentCooldown <= 0) && (Toolbox.DPU.doubleGems.currentRuns <= 0))
            {
                gemsEndBuy.GetComponent<UISprite>().color = new Color(0, 1, 0);

                gemCooldownPbar.gameObject.SetActive(false);
                gemActiveBar.gameObject.SetActive(false);
            }
            else if (Toolbox.DPU.doubleGems.currentCooldown > 0)
            {
                gemCooldownPbar.gameObject.SetActive(true);
                gemCooldownPbar.value = (float)Toolbox.DPU.doubleGems.currentCooldown / Toolbox.DPU.doubleGems.powerUpLevelArray[Toolbox.DPU.doubleGems.currentPULevel - 1].cooldownRuns;
                gemActiveBar.gameObject.SetActive(false);
            }
            else
            {
                gemActiveBar.gameObject.SetActive(true);
                gemActiveBar.value = (float)Toolbox.DPU.doubleGems.currentRuns / Toolbox.DPU.doubleGems.powerUpLevelArray[Toolbox.DPU.doubleGems.currentPULevel - 1].aquiredRuns;
                gemCooldownPbar.gameObject.SetActive(false);
            }
        }
        else
        {
            gemsEndBuy.SetActive(false);
        }
		
		// At max level the bar is full and the labels show the last two levels, with no tween.
		if (XPManager.LevelMaxed)
		{
			xpProgressBar.value = 1;
			
			currentLevelLabel.text = (XPManager.MaxLevel - 1).ToString();
			nextLevelLabel.text = (XPManager.MaxLevel).ToString();
			xpProgressLabel.text = "LEVEL MAXED";
			
		}
		else
		{
			// Starts from the level and XP held at the start of the run; for example, 30 of 120 XP
			// gives a bar value of 0.25.
			levelStart = XPManager.LevelStart;
			xpMax = XPManager.XPCalculator(levelStart);
			xpStart = XPManager.XPStart;
			
			xpProgressBar.value = (float)xpStart/xpMax;
			
			currentLevelLabel.text = levelStart.ToString();
			nextLevelLabel.text = (levelStart + 1).ToString();
			xpProgressLabel.text = xpStart.ToString() + "/" + xpMax.ToString();
			
			BeginTween();
		}
    }
	
    /// <summary>
    /// Hides the level-up banner and the end menu for the next run.
    /// </summary>
    private void GameEventManager_Reset()
    {
		StopCoroutine(LanreriaIsAMonkey());
		
		levelUp.SetActive(false);
        endMenu.SetActive(false);
    }
	
	/// <summary>
	/// Picks the next tween step. If the shown level has caught up with XPManager.Level, the bar
	/// fills to XPCurrent and finishes with EndMovement. If the shown level is behind, the bar
	/// fills to that level's cap and continues in LevelUp. If it is ahead, control goes straight to
	/// EndMovement.
	/// </summary>
	private void BeginTween()
	{
		if (levelStart == XPManager.Level)
		{
			xpHash["from"] = (float)xpStart;
			xpHash["to"] = (float)XPManager.XPCurrent;
			xpHash["oncomplete"] = "EndMovement";
			iTween.ValueTo(this.gameObject,xpHash);
		}
		else if (levelStart < XPManager.Level)
		{
			xpHash["from"] = (float)xpStart;
			xpHash["to"] = (float)xpMax;
			
			xpHash["oncomplete"] = "LevelUp";
			iTween.ValueTo(this.gameObject,xpHash);
		}
		else
		{
			EndMovement();
		}
	}
	
	private void TweenXP(float newXP)
	{
		xpStart = Mathf.RoundToInt(newXP);
		
		xpProgressBar.value = (float)xpStart/xpMax;
		
		xpProgressLabel.text = xpStart.ToString() + "/" + xpMax.ToString();	
	}
	
	/// <summary>
	/// Advances the shown level and shows the level-up banner for two seconds. It then either marks
	/// the bar maxed or resets it to 0 of the new level's cap and tweens again. Example: start
	/// level 3 with XPManager.Level 5 fills level 3, goes up to 4, fills 4, goes up to 5, then
	/// fills to XPCurrent and ends in EndMovement.
	/// </summary>
	private void LevelUp()
	{
		levelStart++;
		
		StartCoroutine(LanreriaIsAMonkey());
		
		if (levelStart >=  XPManager.MaxLevel)
		{
			xpProgressBar.value = 1;
			
			currentLevelLabel.text = (XPManager.MaxLevel - 1).ToString();
			nextLevelLabel.text = (XPManager.MaxLevel).ToString();
			xpProgressLabel.text = "LEVEL MAXED";
		}
		else
		{
			xpStart = 0;
			xpMax = XPManager.XPCalculator(levelStart);
			
			xpProgressBar.value = 0;
			
			currentLevelLabel.text = levelStart.ToString();
			nextLevelLabel.text = (levelStart + 1).ToString();
			xpProgressLabel.text = "0/" + xpMax.ToString();
			
			BeginTween();
		}
	}
	
	IEnumerator LanreriaIsAMonkey()
	{
		levelUp.SetActive(true);
        yield return new WaitForSeconds(2);
		levelUp.SetActive(false);
	}
	
	private void EndMovement()
	{
		// Reads the final values straight from XPManager, so the end state matches even when the
		// tween is skipped.
		xpProgressBar.value = (float)XPManager.XPCurrent/XPManager.XPMax;
		currentLevelLabel.text = XPManager.Level.ToString();
		nextLevelLabel.text = (XPManager.Level + 1).ToString();
		xpProgressLabel.text = XPManager.XPCurrent.ToString() + "/" + XPManager.XPMax.ToString();
	}
}
