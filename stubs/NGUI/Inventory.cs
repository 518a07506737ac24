// Stand-in for NGUI's inventory example: item templates, game items, databases, equipment, storage and item slots.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

[System.Serializable]
public class InvBaseItem
{
	public enum Slot { None, Weapon, Shield, Body, Head, Hands, Feet, Trinket }

	public int id;
	public string name = "";
	public Slot slot;
	public int minItemLevel = 1, maxItemLevel = 50;
	// The prefab shown at the attachment point of the slot while the item is equipped.
	public GameObject attachment;
}

[System.Serializable]
public class InvGameItem
{
	public enum Quality { Broken, Cursed, Damaged, Worn, Sturdy, Polished, Improved, Crafted, Superior, Enchanted, Epic, Legendary }

	public int id;
	public InvBaseItem baseItem;
	public Quality quality = Quality.Sturdy;
	public int itemLevel = 1;

	public InvGameItem(int id, InvBaseItem baseItem) { this.id = id; this.baseItem = baseItem; }
	public string name { get { return baseItem != null ? quality + " " + baseItem.name : null; } }
}

// A database of item templates; each active one is listed in `list`.
public class InvDatabase : MonoBehaviour
{
	public static readonly List<InvDatabase> list = new List<InvDatabase>();
	public List<InvBaseItem> items = new List<InvBaseItem>();

	static InvDatabase() { Host.Resetting += () => list.Clear(); }
	void OnEnable() { list.Add(this); }
	void OnDisable() { list.Remove(this); }

	public static InvBaseItem FindByID(int id)
	{
		foreach (InvDatabase db in list)
			foreach (InvBaseItem item in db.items)
				if (item.id == id) return item;
		return null;
	}
}

public class InvEquipment : MonoBehaviour
{
	readonly Dictionary<InvBaseItem.Slot, InvGameItem> equipped = new Dictionary<InvBaseItem.Slot, InvGameItem>();

	// Puts the item into its own slot and gives back what was there.
	public InvGameItem Equip(InvGameItem item) { return item == null || item.baseItem == null ? item : Replace(item.baseItem.slot, item); }

	// An item made for another slot is refused and handed back.
	public InvGameItem Replace(InvBaseItem.Slot slot, InvGameItem item)
	{
		if (item != null && (item.baseItem == null || item.baseItem.slot != slot)) return item;
		InvGameItem previous = GetItem(slot);
		equipped[slot] = item;
		Attach(slot, item != null ? item.baseItem.attachment : null);
		return previous;
	}

	public InvGameItem GetItem(InvBaseItem.Slot slot)
	{
		InvGameItem item;
		return equipped.TryGetValue(slot, out item) ? item : null;
	}

	// The game's InvAttachmentPoint of the same slot, among the children, shows the prefab.
	void Attach(InvBaseItem.Slot slot, GameObject prefab)
	{
		foreach (MonoBehaviour mb in GetComponentsInChildren<MonoBehaviour>())
		{
			FieldInfo f = mb.GetType().GetField("slot");
			if (mb.GetType().Name == "InvAttachmentPoint" && f != null && (InvBaseItem.Slot)f.GetValue(mb) == slot)
				mb.GetType().GetMethod("Attach").Invoke(mb, new object[] { prefab });
		}
	}
}

public class UIItemStorage : MonoBehaviour
{
	readonly List<InvGameItem> items = new List<InvGameItem>();

	public InvGameItem GetItem(int slot) { return slot >= 0 && slot < items.Count ? items[slot] : null; }

	public InvGameItem Replace(int slot, InvGameItem item)
	{
		if (slot < 0) return item;
		while (items.Count <= slot) items.Add(null);
		InvGameItem previous = items[slot];
		items[slot] = item;
		return previous;
	}
}

// Shows the observed item's name; a click swaps it with the item the cursor holds.
public abstract class UIItemSlot : MonoBehaviour
{
	public static InvGameItem held;
	public UILabel label;

	static UIItemSlot() { Host.Resetting += () => held = null; }

	protected abstract InvGameItem observedItem { get; }
	protected abstract InvGameItem Replace(InvGameItem item);

	void Update()
	{
		if (label != null) label.text = observedItem != null ? observedItem.name : "";
	}

	void OnClick() { held = Replace(held); }
}
