/*
 * A locked door that opens when the player holds Jug_Key. Interaction then consumes the key, swaps
 * the sprite, disables the 2D collider and destroys the NavMeshObstacle. Without the key it only
 * shows a message. The opened flag is saved, and on load it is reapplied through the same Activate
 * step without touching the inventory.
 */
using UnityEngine;
using UnityEngine.AI;

public class PantryDoor : MonoBehaviour, IInteractable, ISavable
{
	private bool activated;

	public Sprite closedSprite;

	#region IInteractable implementation

	void IInteractable.Interact()
	{
		if (!InventoryController.instance.HasItem("Jug_Key"))
		{
			EffectsSpawner.instance.SpawnText(transform.position, "Дверь заперта", Color.white, true);
			return;
		}

		InventoryController.instance.RemoveItem("Jug_Key");
		EffectsSpawner.instance.SpawnText(transform.position, "Дверь открыта", Color.white, true);
		Activate();
	}

	#endregion

	private void Activate()
	{
		activated = true;
		GetComponentInChildren<SpriteRenderer>().sprite = closedSprite;
		GetComponentInChildren<BoxCollider2D>().enabled = false;
		Destroy(GetComponent<NavMeshObstacle>());
	}
	#region ISavable implementation
	
	void ISavable.SetLoadData(object loadData)
	{
		activated = (bool)loadData;
		if (activated) Activate();
	}
	object ISavable.GetSaveData()
	{
		return activated;
	}
	string ISavable.SaveKey()
	{
		return "PantryDoor";
	}

	#endregion
}
