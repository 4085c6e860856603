using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The game keeps static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game at its main menu, as a player with no progress, through the host.</summary>
public abstract class GameTest
{
	protected readonly StringWriter output = new StringWriter();
	protected readonly Host host;

	protected GameTest() : this(true) { }

	protected GameTest(bool promptsSeen, params object[] prefs)
	{
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "game-test-prefs.txt");
		PlayerPrefs.DeleteAll();
		if (promptsSeen)
			foreach (string key in new[] { "HowToPlay", "EveryplayHowToPlay", "GlideHowToPlay", "BoostHowToPlay", "DoubleHowToPlay", "BlackHoleHowToPlay" })
				PlayerPrefs.SetInt(key, 1);
		for (int i = 0; i < prefs.Length; i += 2) PlayerPrefs.SetInt((string)prefs[i], (int)prefs[i + 1]);
		SettingsManager.howToPlayShowing = false;
		SettingsManager.MusicOn = SettingsManager.SoundFXOn = true;
		StoreVariables.doublePowerUp = null;
		EquipButton.currentItem = null;
		Social.localUser.authenticated = false;
		Social.scores.Clear();
		Social.achievements.Clear();
		RandomStats.BestRun = 0f;
		Random.seed = 1;
		host = new Host(output);
		Toolbox.Levels.SetLevel(0);
	}

	protected void Do(params string[] commands)
	{
		foreach (string command in commands) Assert.True(host.Do(command), command);
	}

	protected static GameObject Find(string name) { return GameObject.Find(name); }
	protected static T Find<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }
	protected static GamePlayer Player { get { return GameObject.FindGameObjectWithTag("Player").GetComponent<GamePlayer>(); } }
	protected static string Text(string label) { return Find<UILabel>(label).text; }

	/// <summary>Equips items as bought in the store, before the level loads.</summary>
	protected static void Equip(params int[] ids)
	{
		foreach (int id in ids)
		{
			ItemDatabase.PurchaseItem(id);
			Toolbox.Items.GetItemByID(id).purchased = true;
			EquipmentSystem.SetEquip(Toolbox.Items.GetItemByID(id));
		}
	}

	/// <summary>Plays level 0 and launches after the angle and power have cycled for the given times.</summary>
	protected void Launch(float angleSeconds = 1.8f, float powerSeconds = 0.95f)
	{
		Do("play");
		Fire(angleSeconds, powerSeconds);
	}

	protected void Fire(float angleSeconds = 1.8f, float powerSeconds = 0.95f)
	{
		Do("wait " + angleSeconds, "space", "wait " + powerSeconds, "space", "wait 1.5");
	}

	/// <summary>Runs frames until the end menu shows, at most a minute of game time.</summary>
	protected void RunToEnd()
	{
		for (int i = 0; i < 60 && !Find("End Menu"); i++) Do("wait 1");
		Assert.True(Find("End Menu"));
	}

	/// <summary>Places a copy of a world object prefab on the player.</summary>
	protected static GameObject Hit(string prefab)
	{
		GameObject obj = Scenes.Prefabs[prefab].Spawn(Player.transform.position, Quaternion.identity);
		Engine.Step();
		return obj;
	}
}
