/*
 * Sends every scene change through the loading screen. InitiateLoad stores the target by name or
 * by build index and opens "Loading Screen". LoadNext, called from that scene, then loads
 * whichever target was stored last.
 */
using UnityEngine;

public static class LevelLoading
{
	enum LoadType { String, Index }
	
	static LoadType loadType;
	
	static string nextLevelName = string.Empty;
	static int nextLevelIndex = -1;
	
	public static void InitiateLoad(string levelName)
	{
		nextLevelName = levelName;
		loadType = LoadType.String;
		Application.LoadLevel("Loading Screen");
	}
	
	public static void InitiateLoad(int levelIndex)
	{
		nextLevelIndex = levelIndex;
		loadType = LoadType.Index;
		Application.LoadLevel("Loading Screen");
	}
	
	public static void LoadNext()
	{
		switch (loadType)
		{
			case LoadType.String:
				Application.LoadLevel(nextLevelName);
				break;
				
			case LoadType.Index:
				Application.LoadLevel(nextLevelIndex);
				break;
		}
	}
}
