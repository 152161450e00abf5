using UnityEngine;

/// <summary>
/// Inventory system, v3.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Storage Slot")]
public class UIStorageSlot : UIItemSlot
{
	public UIItemStorage storage;
	public int slot = 0;

	/// <summary>
	/// What item are we supposed to be displaying?
	/// </summary>

	override protected InvGameItem observedItem { get { return (storage != null) ? storage.GetItem(slot) : null; } }

	/// <summary>
	/// Get the item we should be drawing.
	/// </summary>

	override protected InvGameItem Replace(InvGameItem item) { return (storage != null) ? storage.Replace(slot, item) : item; }
}
