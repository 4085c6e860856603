/*
 * On click, activates the selected double power-up if one is set and saves. It hides this button
 * either way.
 */
using UnityEngine;

public class PowerUpActivate : MonoBehaviour {

    void OnClick()
    {
        if (StoreVariables.doublePowerUp != null)
        {
            StoreVariables.doublePowerUp.Activate();
            Toolbox.DPU.SavePrefs();
        }

        this.gameObject.SetActive(false);
    }
}
