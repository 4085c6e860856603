/*
 * Tracks which item is equipped in each of four body slots and saves each choice in PlayerPrefs
 * under keys scoped to the current level. The static constructor loads the slots on first use, and
 * LoadLevel can be called again to reload them for another level. SetEquip and RemoveEquip update
 * the array and the pref together. StatBoost, GlideIDs and LaunchIDs read only the in-memory
 * slots. Items are looked up in Toolbox.Items, and only purchased ones are restored.
 */
using UnityEngine;
using System.Collections.Generic;

public static class EquipmentSystem
{
    private static Item[] equipSlots;
    static EquipmentSystem()
    {
        equipSlots = new Item[4];
        LoadLevel();
    }

    public static void LoadLevel()
    {
        int savedID;
        Item checkItem;
        for (int i = 0; i < equipSlots.Length; i++)
        {
            // Each slot is cleared first, so a slot with no valid saved item ends up empty rather
            // than keeping a previous level's item.
            equipSlots[i] = null;
            savedID = PlayerPrefs.GetInt(IndexToKey(i), -1);
            if (savedID != -1)
            {
                checkItem = Toolbox.Items.GetItemByID(savedID);
                if (checkItem != null)
                {
                    // A saved item that is not purchased, or is missing from the database, has its
                    // pref reset to -1 so it is not looked up again.
                    if (checkItem.purchased)
                    {
                        // SetEquip writes the same id back to the pref and places the item by its
                        // own slot, not by i.
                        SetEquip(checkItem);
                    }
                    else
                    {
                        PlayerPrefs.SetInt(IndexToKey(i), -1);
                    }
                }
                else
                {
                    PlayerPrefs.SetInt(IndexToKey(i), -1);
                }
            }
        }
        PlayerPrefs.Save();
    }

    public static Item GetEquip(ItemSlot slot)
    {
        int index = SlotToIndex(slot);
        if (index != -1)
        {
            return equipSlots[index];
        }
        return null;
    }

    public static void SetEquip(Item equip)
    {
        // An item whose slot maps to -1 is ignored without an error.
        int index = SlotToIndex(equip.slot);
        if (index != -1)
        {
            equipSlots[index] = equip;
            PlayerPrefs.SetInt(IndexToKey(index), equip.id);
        }
    }

    public static void RemoveEquip(ItemSlot slot)
    {
        int index = SlotToIndex(slot);
        if (index != -1)
        {
            equipSlots[index] = null;
            PlayerPrefs.SetInt(IndexToKey(index), -1);
        }
    }

    /// <summary>
    /// Adds effectPoints over equipped items with the given effect: for example, Head with 2
    /// Gliding points and Feet with 1 gives 3. It returns 0 when none match.
    /// </summary>
    public static int StatBoost(EffectType effect)
    {
        int returnValue = 0;
        foreach (Item item in equipSlots)
        {
            if (item != null)
            {
                if (item.effect == effect)
                {
                    returnValue += item.effectPoints;
                }
            }
        }
        return returnValue;
    }

    private static int SlotToIndex(ItemSlot slot)
    {
        switch (slot)
        {
            case ItemSlot.Head:
                return 0;
            case ItemSlot.Body:
                return 1;
            case ItemSlot.Hands:
                return 2;
            case ItemSlot.Feet:
                return 3;
            default:
                return -1;
        }
    }

    public static string IndexToKey(int index)
    {
        if (index >= 0 && index < equipSlots.Length)
        {
            // Example: index 2 in level 7 gives "ItemEquipped020007", while level 0 gives
            // "ItemEquipped02" with no level suffix.
            string returnKey = "ItemEquipped" + index.ToString("D2");
            int currLevelID = Toolbox.Levels.CurrentLevelID;
            if (currLevelID != 0)
            {
                returnKey += currLevelID.ToString("D4");
            }
            return returnKey;
        }
        Debug.LogError("[EquipmentSystem] The index is out of range.");
        return null;
    }

    public static string SlotToKey(ItemSlot slot)
    {
        int index = SlotToIndex(slot);
        if (index != -1)
        {
            return IndexToKey(index);
        }
        Debug.LogError("[EquipmentSystem] The slot " + slot + " is not set up.");
        return null;
    }

    public static List<int> GlideIDs()
    {
        List<int> returnList = new List<int>();
        foreach (Item item in equipSlots)
        {
            if (item != null)
            {
                if (item.effect == EffectType.Gliding)
                {
                    returnList.Add(item.id);
                }
            }
        }
        return returnList;
    }

    public static List<int> LaunchIDs()
    {
        List<int> returnList = new List<int>();
        foreach (Item item in equipSlots)
        {
            if (item != null)
            {
                if (item.effect == EffectType.LaunchPower)
                {
                    if (item.launchAnim == true)
                    {
                        returnList.Add(item.id);
                    }
                }
            }
        }
        return returnList;
    }

    public static void ResetEquip()
    {
        for (int i = 0; i < equipSlots.Length; i++)
        {
            equipSlots[i] = null;
            PlayerPrefs.SetInt(IndexToKey(i), -1);
        }
    }
}
