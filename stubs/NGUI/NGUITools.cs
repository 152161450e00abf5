// Replacement for the NGUI kit's helpers, written from what the game's scripts call.
using UnityEngine;

public static class NGUITools
{
	public static void SetActive (GameObject go, bool state)
	{
		if (go != null) go.SetActive(state);
	}

	// A copy of the prefab under the parent, sitting on it at unit scale and on its layer.
	public static GameObject AddChild (GameObject parent, GameObject prefab)
	{
		GameObject go = (GameObject)Object.Instantiate(prefab, Vector3.zero, Quaternion.identity);
		Transform t = go.transform;
		t.parent = parent.transform;
		t.localPosition = Vector3.zero;
		t.localRotation = Quaternion.identity;
		t.localScale = Vector3.one;
		go.layer = parent.layer;
		return go;
	}

	public static void Destroy (Object obj)
	{
		if (obj != null) Object.Destroy(obj);
	}

	// Both ends are in.
	public static int RandomRange (int min, int max)
	{
		return min == max ? min : Random.Range(min, max + 1);
	}
}
