/*
 * On click, clears the selected store item and loads the MainMenu scene.
 */
using UnityEngine;

[AddComponentMenu("Mech-A-Pult Scripts/Menus/Store/Main Menu Button")]
public class MainMenuButton : MonoBehaviour
{
    void OnClick()
    {
        EquipButton.currentItem = null;
        LevelLoading.InitiateLoad("MainMenu");
    }
}
