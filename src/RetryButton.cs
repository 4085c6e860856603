/*
 * On click, triggers a game reset and records achievement 143.
 */
using UnityEngine;

[AddComponentMenu("Mech-A-Pult Scripts/Gameplay/GUI/Retry Button")]
public class RetryButton : MonoBehaviour
{
	void OnClick()
	{
		GameEventManager.TriggerReset();
		Toolbox.Achievements.AddAcheievement(143);
	}
}
