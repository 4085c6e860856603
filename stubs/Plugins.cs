// Plain stand-ins for the phone services that the game's scripts call: Everyplay (screen
// recording), Google Play Games (sign-in through Social) and Unity Ads. None reaches a server.
using UnityEngine;

public static class Everyplay
{
	private static bool recording;

	public static bool IsRecording() { return recording; }
	public static void StartRecording() { recording = true; }
	public static void StopRecording() { recording = false; }
	public static void Show() { Debug.Log("[Everyplay] Shown"); }
	public static void PlayLastRecording() { Debug.Log("[Everyplay] Replay"); }
	public static void ShowSharingModal() { Debug.Log("[Everyplay] Share"); }
}

namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		public static readonly PlayGamesPlatform Instance = new PlayGamesPlatform();
		public static void Activate() { }
		public bool IsAuthenticated() { return Social.localUser.authenticated; }
	}
}

namespace UnityEngine.Advertisements
{
	/// <summary>Shows no ad; it only counts the ones asked for.</summary>
	public static class Advertisement
	{
		public static int shown;

		public static void Show()
		{
			shown++;
			Debug.Log("[Advertisement] Ad shown");
		}
	}
}
