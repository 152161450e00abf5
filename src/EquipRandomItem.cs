using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Inventory system, v3.
/// This functionality is completely optional -- remove it from your final build. Its only purpose is to randomly equip the items
/// for the sake of the demo above.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

	void OnClick()
	{
		if (equipment == null) return;

		// Only the first database is used.
		List<InvBaseItem> items = InvDatabase.list[0].items;
		if (items.Count == 0) return;

		int maxQuality = 12;
		int index = Random.Range(0, items.Count);
		InvBaseItem baseItem = items[index];

		// The position in that list is passed as the item id.
		InvGameItem gi = new InvGameItem(index, baseItem);
		gi.quality = (InvGameItem.Quality)Random.Range(0, maxQuality);
		gi.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);
		equipment.Equip(gi);
	}
}
