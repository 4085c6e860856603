/*
 * Holds the item list and keeps each item's purchased flag in step with PlayerPrefs, under keys
 * scoped to the current level. LoadLevel runs on Start and reads each flag, writing a 0 entry for
 * items with no saved value. ResetPurchased clears both the flags and the prefs. PurchaseItem
 * writes only the pref, not the item's flag.
 */
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("Mech-A-Pult Scripts/Items/Item Database")]
public class ItemDatabase : MonoBehaviour
{
    public List<Item> items;

    void Start()
    {
        LoadLevel();
    }

    public void LoadLevel()
    {
        foreach (Item item in items)
        {
            if (PlayerPrefs.HasKey(IdToKey(item.id)))
            {
                // Any stored value other than 1 reads as not purchased.
                item.purchased = PlayerPrefs.GetInt(IdToKey(item.id)) == 1;
            }
            else
            {
                item.purchased = false;
                PlayerPrefs.SetInt(IdToKey(item.id), 0);
            }
        }
    }

    public List<Item> GetItemsByType(ItemSlot slot)
    {
        List<Item> returnList = new List<Item>();

        foreach (Item item in items)
        {
            if (item.slot == slot)
            {
                returnList.Add(item);
            }
        }

        return returnList;
    }

    public static string IdToKey(int id)
    {
        // Example: id 12 in level 3 gives "ItemPurchased00120003"; in level 0 the level suffix is
        // left off.
        string returnKey = "ItemPurchased" + id.ToString("D4");
        int currLevelID = Toolbox.Levels.CurrentLevelID;
        if (currLevelID != 0)
        {
            returnKey += currLevelID.ToString("D4");
        }
        return returnKey;
    }

    /// <summary>
    /// Linear search that returns the first match, or null if no item has that id.
    /// </summary>
    public Item GetItemByID(int id)
    {
        foreach (Item item in items)
        {
            if (item.id == id)
            {
                return item;
            }
        }
        return null;
    }

    public static void PurchaseItem(int id)
    {
        PlayerPrefs.SetInt(IdToKey(id), 1);
    }

    public void ResetPurchased()
    {
        foreach (Item item in items)
        {
            item.purchased = false;
            PlayerPrefs.SetInt(IdToKey(item.id), 0);
        }
    }
}
