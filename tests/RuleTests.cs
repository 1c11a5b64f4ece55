/*
 * Pins down edge rules of the controllers: slot order after a removal, amount reset on replace,
 * exceptions for unknown IDs and commands, taps ignored while input is locked or over UI, taps
 * through environment colliders, and strikes that finish after the player leaves.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class RuleTests : SceneTest
{
	private static InventoryController inventory => InventoryController.instance;

	[Fact]
	public void RemovedSlotMovesToTheEndSoSlotsKeepMatchingTheContainer()
	{
		// Removing Jug_Key from the front leaves Berry then Granny_Jug, and each slot i must show
		// item i's sprite; slot 3 lies past the items, so its icon stays hidden.
		foreach (string id in new[] { "Jug_Key", "Berry", "Granny_Jug" }) inventory.AddItem(id);
		inventory.RemoveItem("Jug_Key");
		List<Item> items = inventory.inventoryContainer.items;
		for (int i = 0; i < items.Count; ++i)
		{
			Assert.Same(inventory.itemsCatalog[items[i].typeID].sprite, Program.Slot(i).GetChild(0).GetComponent<Image>().sprite);
		}
		Assert.False(Program.Slot(3).GetChild(0).gameObject.activeSelf);
	}

	[Fact]
	public void ReplaceItemResetsTheAmount()
	{
		inventory.AddItem("Berry");
		inventory.AddItem("Berry");
		// Replacing Berry with itself drops the stack of 2 to 1, and the count label goes inactive
		// for a single item.
		inventory.ReplaceItem("Berry", "Berry");
		Assert.Equal(1, inventory.ItemAmount("Berry"));
		Assert.False(Program.Slot(0).GetChild(1).gameObject.activeSelf);
	}

	[Fact]
	public void UnknownIdsAndCommandsThrow()
	{
		Assert.Throws<Exception>(() => inventory.AddItem("Nope"));
		Assert.Throws<Exception>(() => inventory.RemoveItem("Nope"));
		Assert.Throws<Exception>(() => inventory.ReplaceItem("Berry", "Nope"));
		Assert.Throws<Exception>(() => QuestController.instance.PerformCommand("nope"));
	}

	[Fact]
	public void TapsAreIgnoredWhileAnyChannelIsLockedOrOverUI()
	{
		// Journal is still locked when the tap runs, so it is ignored; after unlocking, a pointer
		// over UI still blocks it, and only the last tap moves the player.
		foreach (string command in new[] { "call InputController LockInput Journal", "call InputController LockInput Dialogue",
			"call InputController UnlockInput Dialogue", "tap 1 1", "call InputController UnlockInput Journal" })
		{
			Program.Run(command);
		}
		EventSystem.current.pointerOverUI = true;
		Program.Run("tap 1 1");
		Near(new Vector3(0, 0, 0), PlayerPosition);
		EventSystem.current.pointerOverUI = false;
		Program.Run("tap 1 1");
		Near(new Vector3(1, 0, 2), PlayerPosition);
	}

	[Fact]
	public void EnvironmentColliderLetsTheTapReachTheGround()
	{
		Program.Run("tap -2 1");
		Near(new Vector3(-2, 0, 2), PlayerPosition);
	}

	[Fact]
	public void StrikeIsNotCutShortWhenThePlayerWalksAway()
	{
		Player.instance.transform.position = new Vector3(6, 0, 6.5f);
		Program.Run("tap 6 2");
		Assert.Equal(4, PlayerHealth);
	}
}
