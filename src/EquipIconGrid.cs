/*
 * Shows one icon per remaining glide or boost charge from the player's PlayerEquipment, using
 * pooled children of a UIGrid. The first charge is shown by effectIcon, so the grid aims for
 * equipNum - 1 children. Start builds the first set, Update adds or recycles at most one icon per
 * frame as the count changes, and the Reset event rebuilds the whole set in loops before one
 * Reposition.
 */
using UnityEngine;
using System;

using Object = UnityEngine.Object;

[AddComponentMenu("Mech-A-Pult Scripts/Gameplay/GUI/Equipment Icon Grid")]
public class EquipIconGrid : MonoBehaviour
{
	#region Attributes
	[SerializeField] private GameObject iconPrefab;
	/// <summary>
	/// Picks which charge count to follow; any type other than Gliding or Boost counts as zero
	/// charges.
	/// </summary>
	[SerializeField] private EffectType effect;
	[SerializeField] private GameObject effectIcon;

	private PlayerEquipment playEquip;
	private UIGrid grid;
	#endregion

	#region Initialization Functions
	private void Awake()
	{
		playEquip = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerEquipment>();
		grid = GetComponent<UIGrid>();
	}

	private void Start()
	{
		if (iconPrefab)
		{
			// Create object pool
			iconPrefab.CreatePool();

			int equipNum;
			switch (effect)
			{
				case EffectType.Gliding:	equipNum = playEquip.GlideAmount;	break;	// Get gliding info
				case EffectType.Boost:		equipNum = playEquip.BoostAmount;	break;	// Get boost info
				default:					equipNum = 0;						break;
			}

			// Establish proper number of icons
			if (equipNum > 0)
			{
				effectIcon.SetActive(true);
				// With 3 boosts this spawns 2 icons, and effectIcon stands for the third.
				for (int i = 0; i < equipNum - 1; i++)	// To better align starting boost/glide and heights
				{
					GameObject instance = iconPrefab.Spawn();
					instance.transform.parent = transform;
					instance.transform.localScale = Vector3.one;
				}
			}

			// Move the icons to make them line up
			grid.Reposition();
		}

		// Static event, so OnDestroy must unsubscribe or the handler would still run on a
		// destroyed component.
		GameEventManager.Reset += GameEventManager_Reset;
	}

	private void OnDestroy()
	{
		GameEventManager.Reset -= GameEventManager_Reset;
	}
	#endregion

	#region Update Function
	private void Update()
	{
		if (!playEquip)
		{
			Debug.LogWarning("Variable playEquip not initialized. Reinitializing.");
			playEquip = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerEquipment>();
		}
		
		int equipNum;
		switch (effect)
		{
			case EffectType.Gliding:	equipNum = playEquip.GlideAmount;	break;	// Get gliding info
			case EffectType.Boost:		equipNum = playEquip.BoostAmount;	break;	// Get boost info
			default:					equipNum = 0;						break;
		}

		// Reduce number of icons
		if (equipNum > 0)
		{
			effectIcon.SetActive(true);
		}
		else
		{
			effectIcon.SetActive(false);
		}
		// Target is childCount + 1 shown icons: with 2 charges and 2 children one child is
		// recycled this frame. At zero charges no child is recycled here, only effectIcon is
		// hidden.
		if (equipNum < transform.childCount + 1 && equipNum > 0)
		{
			transform.GetChild(0).gameObject.Recycle();
			grid.Reposition();
		}
		// Adds one icon per frame while charges exceed shown icons, e.g. 4 charges and 2 children
		// adds one now and none next frame.
		if (iconPrefab && equipNum > transform.childCount + 1)
		{
			GameObject instance = iconPrefab.Spawn();
			instance.transform.parent = transform;
			instance.transform.localScale = Vector3.one;
			grid.Reposition();
		}
	}
	#endregion

	#region Game Event Handler
	private void GameEventManager_Reset()
	{
		if (iconPrefab)
		{
			int equipNum;
			switch (effect)
			{
				case EffectType.Gliding:	equipNum = playEquip.GlideAmount;	break;	// Get gliding info
				case EffectType.Boost:		equipNum = playEquip.BoostAmount;	break;	// Get boost info
				default:					equipNum = 0;						break;
			}

			// Reduce number of icons
			if (equipNum > 0)
			{
				effectIcon.SetActive(true);
			}
			else
			{
				effectIcon.SetActive(false);
			}
			// Each pass recycles the first child; at zero charges the condition stays true, so the
			// childCount check is what ends the loop.
			while (equipNum < transform.childCount + 1)
			{
				if (transform.childCount == 0)	break;
				transform.GetChild(0).gameObject.Recycle();
			}
			// Spawns until children equal equipNum - 1, then one Reposition lays them all out.
			while (equipNum > transform.childCount + 1)
			{
				GameObject instance = iconPrefab.Spawn();
				instance.transform.parent = transform;
				instance.transform.localScale = Vector3.one;
			}
			grid.Reposition();
		}
	}
	#endregion
}
