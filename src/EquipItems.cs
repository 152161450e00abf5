using UnityEngine;

/// <summary>
/// Inventory system, v3.
/// This functionality is completely optional -- remove it from your final build. Its only purpose is to randomly equip the items
/// for the sake of the demo above.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour
{
	public int[] itemIDs;

	void Start()
	{
		if (itemIDs != null && itemIDs.Length > 0)
		{
			InvEquipment eq = GetComponent<InvEquipment>();
			if (eq == null) eq = gameObject.AddComponent<InvEquipment>();

			// The integer max is exclusive, so quality falls in 0 to 11.
			int maxQuality = 12;

			for (int i = 0, imax = itemIDs.Length; i < imax; ++i)
			{
				int id = itemIDs[i];
				InvBaseItem item = InvDatabase.FindByID(id);

				if (item != null)
				{
					InvGameItem gi = new InvGameItem(id, item);
					gi.quality = (InvGameItem.Quality)Random.Range(0, maxQuality);
					gi.itemLevel = NGUITools.RandomRange(item.minItemLevel, item.maxItemLevel);
					eq.Equip(gi);
				}
				else Debug.LogWarning("Can't resolve the item ID of " + id);
			}
		}

		// The script is only needed for its Start() above.
		// If there was no Start() function, you'd be able to remove the script via the editor's inspector.
		Destroy(this);
	}
}
