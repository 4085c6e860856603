/*
 * Clicking this starts loading the main menu scene through LevelLoading.
 */
using UnityEngine;

[AddComponentMenu("Mech-A-Pult Scripts/Gameplay/GUI/End Main Menu Button")]
public class EndMainMenuButton : MonoBehaviour
{
	private void OnClick()
	{
		LevelLoading.InitiateLoad("MainMenu");
	}
}
