/*
 * Fills and opens the store's info panel for whichever is selected, the equipment item in
 * EquipButton.currentItem or the double power-up in StoreVariables.doublePowerUp. OnClick checks
 * the equipment item first, then the power-up. It then disables every collider under Bob so that
 * no other button responds while the panel is open.
 */
using UnityEngine;

[AddComponentMenu("Mech-A-Pult Scripts/Menus/Store/Item Store Info")]
public class ItemStore : MonoBehaviour
{
    //------ Regular Item UI Labels ------\\
    public UILabel itemName;
    public UILabel itemDescription;
    public UILabel itemType;
    public UILabel itemCost;
    public UILabel itemLevelReq;
    public UILabel itemEffect;
    public UILabel itemEffectDescription;

    //------ Regular Item UI Sprite ------\\
    public UISprite itemSprite;

    //------ Item Info Panel ------\\
    public GameObject itemPanel;

    //------ Double Power Up UI Labels ------\\
    public UILabel DPUitemName;
    public UILabel DPUitemCost;
    public UILabel DPUitemEffect;
    public UILabel DPUruns;
    public UILabel DPUCurrentLvl;
    public UILabel currentLvlCooldown;
    public UILabel NxtLvlCost;
    public UILabel NxtLvlRuns;
    public UILabel NxtLvlCooldown;

    //------ Double Power Up UI Sprites ------\\
    public UISprite DPUitemSprite;

    //------ Double Power Up Info Panel ------\\
    public GameObject DPUpanel;

    //------ Object whose child colliders get disabled ------\\
    public GameObject Bob;

    /// <summary>
    /// Expects EquipButton.currentItem to be non-null; OnClick checks this before calling.
    /// </summary>
    public void ItemInfo()
    {
        //------ current item is the equipped item ------\\
        Item currentItem = EquipButton.currentItem;

        //------ Assign Item Name ------\\
        this.itemName.text = currentItem.name;

        //------ Assign Item Description ------\\
        this.itemDescription.text = currentItem.description;

        //------ Assign Item Slot ------\\
        this.itemType.text = currentItem.slot.ToString();

        //------ Assign Item Cost ------\\
        this.itemCost.text = currentItem.cost.ToString();

        //------ Assign Item Level Required ------\\
        this.itemLevelReq.text = currentItem.levelReq.ToString();

        //------ Assign Item Effect ------\\
        this.itemEffect.text = currentItem.effect.ToString();

        // The enum name LaunchPower would show without a space, so the line above is overwritten
        // with a readable label.
        if (currentItem.effect == EffectType.LaunchPower)
        {
            this.itemEffect.text = "Launch Power";
        }

        //------ Assign Item Sprite ------\\
        this.itemSprite.atlas = currentItem.atlas;
        this.itemSprite.spriteName = currentItem.spriteName;

        //------ Assign String for each type of Effect ------\\
        switch (currentItem.effect)
        {
            case EffectType.Bounce:
                this.itemEffectDescription.text = "This will make Spencer bounce " + currentItem.EffectValueToString() + " higher upon hitting the floor.";
                break;
            case EffectType.Gliding:
                this.itemEffectDescription.text = "This will give you " + currentItem.EffectValueToString() + " glide point";
                // Pluralizes on effectPoints: 1 gives "glide point", while 0 or 2 gives "glide
                // points".
                if (currentItem.effectPoints != 1)
                {
                    this.itemEffectDescription.text = this.itemEffectDescription.text + "s";
                }
                this.itemEffectDescription.text = this.itemEffectDescription.text + " to use while Spencer is in the air.";
                break;
            case EffectType.Gravity:
                this.itemEffectDescription.text = "This will lower gravity for Spencer by " + currentItem.EffectValueToString() + ".";
                break;
            case EffectType.LaunchPower:
                this.itemEffectDescription.text = "This will give Spencer " + currentItem.EffectValueToString() + " the launch power.";
                break;
            case EffectType.None:
                this.itemEffectDescription.text = "This does nothing...";
                break;
            case EffectType.Boost:
                this.itemEffectDescription.text = "This will give you " + currentItem.EffectValueToString() + " boost point";
                // Uses the same plural rule as Gliding: any effectPoints other than 1 adds the
                // "s".
                if (currentItem.effectPoints != 1)
                {
                    this.itemEffectDescription.text = this.itemEffectDescription.text + "s";
                }
                this.itemEffectDescription.text = this.itemEffectDescription.text + " to use to give Spencer a short burst of speed.";
                break;

        }

        //------ turn on information panel ------\\
        this.itemPanel.SetActive(true);
    }

    /// <summary>
    /// currentPULevel counts the levels bought. The current level's data is therefore at index
    /// currentPULevel - 1 and the next level's at index currentPULevel. For an array of 3: level 0
    /// shows dashes for current and entry 0 for next; level 2 shows entry 1 as current and entry 2
    /// as next; level 3 shows entry 2 as current and dashes for next.
    /// </summary>
    void DoublePowerUpInfo()
    {
        //------ item is the double power up ------\\
        PowerUp currentDPU = StoreVariables.doublePowerUp;

        //------ Assign the name ------\\
        this.DPUitemName.text = currentDPU.name;
        // The effect label shows the power-up's name, the same text as the name label.
        this.DPUitemEffect.text = currentDPU.name;
        this.DPUCurrentLvl.text = currentDPU.currentPULevel.ToString();

        //------ Assign the sprite ------\\
        this.DPUitemSprite.atlas = currentDPU.atlas;
        this.DPUitemSprite.spriteName = currentDPU.spriteName;

        //------ Assign current powerups cost, run length, and cooldown period for the Next level ------\\
        if (currentDPU.currentPULevel <= 0)
        {
            // Nothing has been bought yet, so the current-level fields show placeholders and only
            // the next-level fields get real values.
            this.DPUitemCost.text = "------";
            this.DPUruns.text = "--";
            this.currentLvlCooldown.text = "--";
            this.NxtLvlCost.text = currentDPU.powerUpLevelArray[0].powerupCost.ToString();
            this.NxtLvlRuns.text = currentDPU.powerUpLevelArray[0].aquiredRuns.ToString();
            this.NxtLvlCooldown.text = currentDPU.powerUpLevelArray[0].cooldownRuns.ToString();
        }
        else if (currentDPU.currentPULevel < currentDPU.powerUpLevelArray.Length)
        {
            this.DPUitemCost.text = currentDPU.powerUpLevelArray[currentDPU.currentPULevel - 1].powerupCost.ToString();
            this.DPUruns.text = currentDPU.powerUpLevelArray[currentDPU.currentPULevel - 1].aquiredRuns.ToString();
            this.currentLvlCooldown.text = currentDPU.powerUpLevelArray[currentDPU.currentPULevel - 1].cooldownRuns.ToString();
            this.NxtLvlCost.text = currentDPU.powerUpLevelArray[currentDPU.currentPULevel].powerupCost.ToString();
            this.NxtLvlRuns.text = currentDPU.powerUpLevelArray[currentDPU.currentPULevel].aquiredRuns.ToString();
            this.NxtLvlCooldown.text = currentDPU.powerUpLevelArray[currentDPU.currentPULevel].cooldownRuns.ToString();
        }
        else
        {
            // At or above the array length there is no next level, so the next-level fields show
            // placeholders.
            this.DPUitemCost.text = currentDPU.powerUpLevelArray[currentDPU.currentPULevel - 1].powerupCost.ToString();
            this.DPUruns.text = currentDPU.powerUpLevelArray[currentDPU.currentPULevel - 1].aquiredRuns.ToString();
            this.currentLvlCooldown.text = currentDPU.powerUpLevelArray[currentDPU.currentPULevel - 1].cooldownRuns.ToString();
            this.NxtLvlCost.text = "-------";
            this.NxtLvlRuns.text = "--";
            this.NxtLvlCooldown.text = "--";
        }

        //------ turn on information panel ------\\
        this.DPUpanel.SetActive(true);
    }

    /// <summary>
    /// When both selections are null the click does nothing. When both are set, only the equipment
    /// item's panel opens.
    /// </summary>
    public void OnClick()
    {
        if (EquipButton.currentItem != null)
        {
            this.ItemInfo();

            // Turn off colliders, prevents player from toggling other buttons
            Collider[] refs = this.Bob.GetComponentsInChildren<Collider>();
            foreach (Collider collide in refs)
            {
                collide.enabled = false;
            }
        }
        else if (StoreVariables.doublePowerUp != null)
        {
            this.DoublePowerUpInfo();

            // Turn off colliders, prevents player from toggling other buttons
            Collider[] refs = this.Bob.GetComponentsInChildren<Collider>();
            foreach (Collider collide in refs)
            {
                collide.enabled = false;
            }
        }
    }
}
