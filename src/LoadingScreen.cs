/*
 * Shows one of thirteen loading-screen messages in the label, picked at random. Eight of the
 * messages are built from the lifetime counters in RandomStats; the other five are fixed trivia.
 * Start then loads the scene that LevelLoading has queued.
 */
using UnityEngine;

public class LoadingScreen : MonoBehaviour
{
	[SerializeField] private UILabel loadingScreenLabel;
	
	void Awake()
	{
		// The integer overload of Random.Range excludes its upper bound, so messageID runs from 1
		// to 13 and each value has its own case.
		int messageID = Random.Range(1, 14);
		
		switch(messageID)
		{
			case 1:
				loadingScreenLabel.text = "You have been electrocuted " + RandomStats.TimesElectrocuted + " times";
				break;
			
			case 2:
				loadingScreenLabel.text = "You have landed in acid " + RandomStats.AcidBaths + " times";
				break;
			
			case 3:
				loadingScreenLabel.text = "Das Boot has left a footprint on your butt " + RandomStats.TimesKicked + " times";
				break;
			
			case 4:
				loadingScreenLabel.text = "Number of pigeons murdered: " + RandomStats.BirdsKilled;
				break;
			
			case 5:
				loadingScreenLabel.text = "For some reason even after hitting antimatter " + RandomStats.AntimatterHit + " times, you still aren't rich enough to stop being launched";
				break;
			
			case 6:
				loadingScreenLabel.text = "After hitting " + RandomStats.BarrelsExploded + " nuclear barrels, you may be more irradiated then Chernobyl";
				break;
			
			case 7:
				loadingScreenLabel.text = "I can't think of anything snarky, so you have been magnetized " + RandomStats.TimesMagnetized + " times";
				break;
			
			case 8:	
				loadingScreenLabel.text = "Somehow a robot bounced on the trampoline " + RandomStats.TrampolineBounces + " times";
				break;
			
			case 9:
				// The "f0" format prints the float distance with no decimals, so 1234.6 becomes
				// 1235.
				loadingScreenLabel.text = "You have flown 98236678236423984 feet. No, just kidding. It's actually " + RandomStats.LifetimeDistance.ToString("f0") + " feet";
				break;
			
			case 10:
				loadingScreenLabel.text = "There are two Robins on the development team. Neither spells it that way.";
				break;
			
			case 11:
				loadingScreenLabel.text = "The name Mech-A-Pult was a name for 3 other prototypes until we made this game.";
				break;
			
			case 12:
				loadingScreenLabel.text = "Fenmelor Industries' name came from one of us looking at the lights and another adding industries after it.";
				break;
			
			case 13:
				loadingScreenLabel.text = "One of the programmers' work spaces was replaced with another's pet bearded dragon.";
				break;
		}
	}
	
	void Start ()
	{
		// Start runs after every Awake in the scene, so the message is already chosen when the
		// queued load is requested.
		LevelLoading.LoadNext();
	}
}
