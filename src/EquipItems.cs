/*
 * Equips a random-quality, random-level item for each configured ID once at start, adding an
 * equipment component if needed, then removes itself.
 */
using UnityEngine;

/// <summary>
/// Example script showing how equip an item.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour
{
	public int[] itemIDs;

	void Start ()
	{
		if (itemIDs != null && itemIDs.Length > 0)
		{
			InvEquipment eq = GetComponent<InvEquipment>();
			if (eq == null) eq = gameObject.AddComponent<InvEquipment>();
			
			int itemQualityCount = 12;

			for (int i = 0, imax = itemIDs.Length; i < imax; ++i)
			{
				int id = itemIDs[i];
				InvBaseItem bi = InvDatabase.FindByID(id);

				if (bi != null)
				{
					InvGameItem gi = new InvGameItem(id, bi);
					// Random.Range with int arguments excludes the maximum, so the quality cast
					// here ranges from 0 through 11.
					gi.quality = (InvGameItem.Quality)Random.Range(0, itemQualityCount);
					gi.itemLevel = NGUITools.RandomRange(bi.minItemLevel, bi.maxItemLevel);
					eq.Equip(gi);
				}
				else Debug.LogWarning("Can't resolve the item ID of " + id);
			}
		}
		// This runs even when no IDs are set, so the component never stays attached after its
		// first frame.
		Destroy(this);
	}
}
