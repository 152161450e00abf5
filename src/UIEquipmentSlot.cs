using UnityEngine;

/// <summary>
/// Inventory system, v3.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Equipment Slot")]
public class UIEquipmentSlot : UIItemSlot
{
	public InvEquipment equipment;
	public InvBaseItem.Slot slot;

	/// <summary>
	/// What item are we supposed to be displaying?
	/// </summary>

	override protected InvGameItem observedItem { get { return (equipment != null) ? equipment.GetItem(slot) : null; } }

	/// <summary>
	/// Get the item we should be drawing.
	/// </summary>

	override protected InvGameItem Replace(InvGameItem item) { return (equipment != null) ? equipment.Replace(slot, item) : item; }
}
