/*
 * On click, equips a random item from the first database list with a random quality and level,
 * returning early when there is no equipment or no items.
 */
using UnityEngine;

/// <summary>
/// Example script showing how you can equip a random item.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

	void OnClick ()
	{
		if (equipment == null) return;

		System.Collections.Generic.List<InvBaseItem> items = InvDatabase.list[0].items;
		if (items.Count == 0) return;

		int itemQualityCount = 12;
		int index = Random.Range(0, items.Count);
		InvBaseItem bi = items[index];

		// The item's position in that list doubles as the item ID given to the new game item.
		InvGameItem item = new InvGameItem(index, bi);
		item.quality = (InvGameItem.Quality)Random.Range(0, itemQualityCount);
		item.itemLevel = NGUITools.RandomRange(bi.minItemLevel, bi.maxItemLevel);
		equipment.Equip(item);
	}
}
