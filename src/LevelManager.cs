/*
 * Holds the inspector list of levels, refreshes each level's unlock state in Awake and tracks the
 * selected level, whose ID is kept under the CurrentLevel preference key.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour {
	
	[SerializeField] private Level[] levels;
	
	private Level currentLevel;
	
	void Awake()
	{
		foreach(Level l in levels)
		{
			l.CheckUnlock();
		}
		
		// The default ID is 0; if no level has the stored ID, currentLevel stays null.
		currentLevel = FindLevelByID(PlayerPrefs.GetInt("CurrentLevel", 0));
	}
	
	public string FindNameByID(int id)
	{
		foreach(Level l in levels)
		{
			if(id == l.id)
				return l.name;
		}
		
		Debug.LogWarning("[LevelManager] No level found with an ID of " + id + " .");
		return string.Empty;
	}
	
	public Level FindLevelByID(int id)
	{
		foreach(Level l in levels)
		{
			if(id == l.id)
				return l;
		}
		
		return null;
	}
	
	public void LoadLevel()
	{
		LevelLoading.InitiateLoad(currentLevel.name);
	}
	
	public void SetLevel(int id)
	{
		foreach(Level l in levels)
		{
			// Locked or unknown IDs are ignored, so the selection and the saved preference stay
			// unchanged.
			if(id == l.id && l.Unlocked)
			{
				currentLevel = FindLevelByID(id);
				
				PlayerPrefs.SetInt("CurrentLevel", id);
				
				// The XP, currency, item and equipment systems are told to switch to the chosen
				// level, and PlayerPrefs is then written to disk.
				XPManager.LoadLevel();
				CurrencyManager.LoadLevel();
				Toolbox.Items.LoadLevel();
				EquipmentSystem.LoadLevel();
				
				PlayerPrefs.Save();
				return;
			}
		}
	}
	
	public Level CurrentLevel
	{
		get 
		{
			if(currentLevel == null)
				currentLevel = FindLevelByID(PlayerPrefs.GetInt("CurrentLevel", 0));
			
			return currentLevel;
		}
	}
	
	public int CurrentLevelID
	{
		get 
		{
			if(currentLevel == null)
				currentLevel = FindLevelByID(PlayerPrefs.GetInt("CurrentLevel", 0));
			
			return currentLevel.id;
		}
	}
}
