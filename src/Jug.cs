/*
 * A pickup that, on interaction, shows the activateOnPickup objects, adds Granny_Jug to the
 * inventory and destroys itself. The saved pickedUp flag repeats only the removal on load and does
 * not re-show those objects.
 */
using UnityEngine;

public class Jug : MonoBehaviour, IInteractable, ISavable
{
	public GameObject[] activateOnPickup;
	
	private bool pickedUp;

	#region IInteractable implementation

	void IInteractable.Interact()
	{
		foreach (GameObject shown in activateOnPickup)
		{
			shown.SetActive(true);
		}

		EffectsSpawner.instance.SpawnText(transform.position, "подобран предмет: кувшин", Color.white, true);
        InventoryController.instance.AddItem("Granny_Jug");
		Remove();
	}

	#endregion

	private void Remove()
	{
		pickedUp = true;
		Destroy(gameObject);
	}

	object ISavable.GetSaveData()
	{
		return pickedUp;
	}
	void ISavable.SetLoadData(object loadData)
	{
		pickedUp = (bool)loadData;
		if (pickedUp) Remove();
	}
	string ISavable.SaveKey()
	{
		return "Granny_Jug";
	}
}
