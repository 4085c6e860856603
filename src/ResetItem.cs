/*
 * On click, clears both store selections, so the next info click opens nothing.
 */
using UnityEngine;

[AddComponentMenu("Mech-A-Pult Scripts/Menus/Store/Reset Item")]
public class ResetItem : MonoBehaviour
{
    void OnClick()
    {
        StoreVariables.doublePowerUp = null;
        EquipButton.currentItem = null;
    }
}
