// Replacement for the NGUI kit's inventory example classes, written from what the game's inventory scripts call.
using System.Collections.Generic;
using UnityEngine;

public class InvBaseItem
{
	public enum Slot { None, Weapon, Shield, Body, Head }

	public int id;
	public string name;
	public Slot slot;
	public int minItemLevel = 1;
	public int maxItemLevel = 50;
	// The model shown at the attachment points of its slot.
	public GameObject attachment;
}

public class InvGameItem
{
	public enum Quality { Poor, Common, Fine, Good, Great, Superb, Rare, Choice, Prime, Elite, Heroic, Mythic }

	public InvBaseItem baseItem;
	public Quality quality;
	public int itemLevel;

	public InvGameItem (int id, InvBaseItem item)
	{
		baseItem = item;
	}
}

public class InvDatabase : MonoBehaviour
{
	// The databases in the scene.
	public static List<InvDatabase> list = new List<InvDatabase>();

	public List<InvBaseItem> items = new List<InvBaseItem>();

	void OnEnable () { list.Add(this); }

	void OnDisable () { list.Remove(this); }

	public static InvBaseItem FindByID (int id)
	{
		foreach (InvDatabase db in list)
			foreach (InvBaseItem item in db.items)
				if (item.id == id) return item;
		return null;
	}
}

public class InvEquipment : MonoBehaviour
{
	InvGameItem[] mItems = new InvGameItem[System.Enum.GetValues(typeof(InvBaseItem.Slot)).Length];

	public InvGameItem Equip (InvGameItem item)
	{
		return Replace(item.baseItem.slot, item);
	}

	// Puts the item in the slot and shows its model at the slot's attachment points; an item of another slot is handed back.
	public InvGameItem Replace (InvBaseItem.Slot slot, InvGameItem item)
	{
		if (item != null && item.baseItem.slot != slot) return item;
		InvGameItem previous = mItems[(int)slot];
		mItems[(int)slot] = item;
		foreach (InvAttachmentPoint point in GetComponentsInChildren<InvAttachmentPoint>())
			if (point.slot == slot) point.Attach(item != null ? item.baseItem.attachment : null);
		return previous;
	}

	public InvGameItem GetItem (InvBaseItem.Slot slot)
	{
		return mItems[(int)slot];
	}
}

public class UIItemStorage : MonoBehaviour
{
	List<InvGameItem> mItems = new List<InvGameItem>();

	public InvGameItem GetItem (int slot)
	{
		return slot < mItems.Count ? mItems[slot] : null;
	}

	public InvGameItem Replace (int slot, InvGameItem item)
	{
		if (slot < 0) return item;
		while (mItems.Count <= slot) mItems.Add(null);
		InvGameItem previous = mItems[slot];
		mItems[slot] = item;
		return previous;
	}
}

public abstract class UIItemSlot : MonoBehaviour
{
	public UILabel label;

	// The item held by the pointer, between two clicks.
	static InvGameItem mDraggedItem;

	abstract protected InvGameItem observedItem { get; }

	abstract protected InvGameItem Replace (InvGameItem item);

	void OnClick ()
	{
		mDraggedItem = Replace(mDraggedItem);
	}

	void Update ()
	{
		InvGameItem item = observedItem;
		if (label != null) label.text = item != null ? item.baseItem.name : "";
	}
}
