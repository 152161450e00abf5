/*
 * Plain record of one hit's index, distance and name.
 */
using UnityEngine;

internal struct casthit{
	public   int index;
	public float distance;
	public string name;
}
