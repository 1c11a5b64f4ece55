/*
 * Catalog data for one item type, filled from the Items JSON and a sprite matched by name.
 */
using UnityEngine;

public class ItemDesc
{
	public string typeID;
	public Sprite sprite;
	public bool stackable;
	public string description;
}
