/*
 * A level set up in the inspector, unlocked by reaching a player level on another level; an
 * unlockLevelID of -1 means it is always open.
 */
using UnityEngine;

[System.Serializable]
public class Level {
	
	public int id;
	public string name = string.Empty;
	
	[SerializeField] private int unlockLevelID;
	[SerializeField] private int unlockLevel;
	
	private bool unlocked;
	
	public bool CheckUnlock()
	{
		if(unlockLevelID == -1)
		{
			unlocked = true;
			return true;
		}
		
		Level l = Toolbox.Levels.FindLevelByID(unlockLevelID);
		if(l != null && l.PlayerLevel() >= unlockLevel)
		{
			unlocked = true;
			return true;
		}
		
		// A failed check leaves unlocked as it was and never sets it back to false.
		return false;
	}
	
	public int PlayerLevel()
	{
		return PlayerPrefs.GetInt(XPManager.PlayerLevelKey(id), 1);
	}
	
	public bool Unlocked
	{
		get { return unlocked; }
	}
}
