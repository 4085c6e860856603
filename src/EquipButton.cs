using UnityEngine;

/// <summary>
/// A store button for one item, or for one double power-up when doublePowerUp is not None. An item
/// is bought when the gems and player level allow, and equipped once bought.
/// </summary>
public class EquipButton : MonoBehaviour
{
	public static Item currentItem;

	[SerializeField] private int itemID;
	[SerializeField] private RewardType doublePowerUp;

	void OnClick()
	{
		if (doublePowerUp != RewardType.None)
		{
			currentItem = null;
			StoreVariables.doublePowerUp = doublePowerUp == RewardType.Gems ? Toolbox.DPU.doubleGems : Toolbox.DPU.doubleXP;
			return;
		}

		Item item = Toolbox.Items.GetItemByID(itemID);
		currentItem = item;
		StoreVariables.doublePowerUp = null;

		if (!item.purchased && CurrencyManager.Gems >= item.cost && XPManager.Level >= item.levelReq)
		{
			CurrencyManager.Gems -= item.cost;
			ItemDatabase.PurchaseItem(item.id);
			item.purchased = true;
		}

		if (item.purchased)
		{
			EquipmentSystem.SetEquip(item);
		}
		PlayerPrefs.Save();
	}
}
