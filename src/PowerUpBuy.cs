/*
 * The store's buy/upgrade button for the selected double power-up. Update keeps its label in step
 * with the level, and a click spends gems to gain one level, may reveal the activate button, hides
 * itself at max level and saves.
 */
using UnityEngine;

public class PowerUpBuy : MonoBehaviour {

    [SerializeField]
    private UILabel buyLabel;

    [SerializeField]
    private GameObject activateButton;

    /// <summary>
    /// The label is checked every frame, so it changes from "Buy" to "Upgrade" right after the
    /// first purchase.
    /// </summary>
    void Update()
    {
        if (StoreVariables.doublePowerUp != null)
        {
            if (StoreVariables.doublePowerUp.currentPULevel <= 0)
            {
                buyLabel.text = "Buy";
            }
            else
            {
                buyLabel.text = "Upgrade";
            }
        }
    }

    void OnClick()
    {
        // The length check keeps the next index inside the array. The cost is that of index
        // currentPULevel, the level about to be bought.
        if (StoreVariables.doublePowerUp.currentPULevel < StoreVariables.doublePowerUp.powerUpLevelArray.Length && CurrencyManager.Gems >= StoreVariables.doublePowerUp.powerUpLevelArray[StoreVariables.doublePowerUp.currentPULevel].powerupCost)
        {
            // The cost is deducted before LevelUp, while currentPULevel still points at the level
            // being bought.
            CurrencyManager.Gems -= StoreVariables.doublePowerUp.powerUpLevelArray[StoreVariables.doublePowerUp.currentPULevel].powerupCost;
            
            StoreVariables.doublePowerUp.LevelUp();

            // The activate button appears only when no active runs and no cooldown remain after
            // leveling.
            if(StoreVariables.doublePowerUp.currentCooldown <= 0 && StoreVariables.doublePowerUp.currentRuns <= 0)
            {
                activateButton.SetActive(true);
            }

            // Reaching the array length means every level is bought, so the button hides itself.
            if(StoreVariables.doublePowerUp.currentPULevel >= StoreVariables.doublePowerUp.powerUpLevelArray.Length)
            {
                this.gameObject.SetActive(false);
            }

            Toolbox.DPU.SavePrefs();
        }
    }
}
