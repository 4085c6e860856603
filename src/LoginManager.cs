/*
 * Activates Google Play Games. If a sign-in was remembered, it authenticates again: success pushes
 * achievements and leaderboards, and failure clears the flag.
 */
using UnityEngine;

using GooglePlayGames;

public class LoginManager : MonoBehaviour {
	
	void Start () 
	{
		GooglePlayGames.PlayGamesPlatform.Activate();
		
		if(PlayerPrefs.GetInt("LoggedIn", 0) == 1)
		{
			Social.localUser.Authenticate((success) => {
				if(!success) {
					PlayerPrefs.SetInt("LoggedIn", 0);
					PlayerPrefs.Save();
				}
				else
				{
					Toolbox.Achievements.Login();
					Toolbox.Leaderboards.Login();
					
					PlayerPrefs.Save();
				}
			});
		}
	
	}
}
