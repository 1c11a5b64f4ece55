/*
 * Plays the scene through Program.Run text commands and checks the results: taps that walk, pick
 * up, open and attack, enemy moves and strikes over waited time, inventory, quests, journal tabs,
 * a reload and pointer highlighting. Results are read from controller singletons, from Text labels
 * on active objects and from positions compared within 0.01.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;

public class GameplayTests : SceneTest
{
	[Fact]
	public void CatalogsLoadFromResources()
	{
		Assert.True(InventoryController.instance.itemsCatalog["Berry"].stackable);
		ItemDesc jug = InventoryController.instance.itemsCatalog["Granny_Jug"];
		Assert.False(jug.stackable);
		Assert.Equal("granny_jug", jug.sprite.name);
		QuestDesc quest = QuestController.instance.questsCatalog["Find_Jug"];
		Assert.Equal("Кувшин для бабушки", quest.title);
		Assert.Equal("find_jug", quest.sprite.name);
	}

	[Fact]
	public void TapOnGroundWalksPlayerToFlatPoint()
	{
		Program.Run("tap 1 1");
		Near(new Vector3(1, 0, 2), PlayerPosition);
		Near(new Vector3(1, 1, 1.732f), InputController.instance.transform.FindChild("ClickCursor").position);
	}

	[Fact]
	public void TapOnJugPicksItUp()
	{
		Program.Run("tap 3 1");
		Assert.True(InventoryController.instance.HasItem("Granny_Jug"));
		Assert.True(Shown("подобран предмет: кувшин"));
		Assert.True(Shown("Полка опустела"));
		// Find sees only objects active in the hierarchy, so an empty result means no active jug
		// remains.
		Assert.Empty(Find<Jug>());
		// The expected z of 1.73 differs from the 1.732 used for the click cursor by 0.002, well
		// inside Near's 0.01 tolerance.
		Near(new Vector3(3, 1, 1.73f), InputController.instance.transform.FindChild("ObjectCursor").position);
	}

	[Fact]
	public void PantryDoorOpensOnlyWithKey()
	{
		PantryDoor door = Find<PantryDoor>()[0];
		BoxCollider2D collider = door.GetComponentInChildren<BoxCollider2D>();
		Program.Run("tap -4 2");
		Assert.True(Shown("Дверь заперта"));
		Assert.True(collider.enabled);
		Program.Run("call InventoryController AddItem Jug_Key");
		Program.Run("tap -4 2");
		Assert.True(Shown("Дверь открыта"));
		Assert.False(collider.enabled);
		// Opening uses up the key and takes the NavMeshObstacle component off the door.
		Assert.False(InventoryController.instance.HasItem("Jug_Key"));
		Assert.Null(door.GetComponent<NavMeshObstacle>());
	}

	[Fact]
	public void TapOnEnemyHitsItUntilItIsGone()
	{
		DamagableUI enemy = Find<MeleeFighter>()[0].GetComponent<DamagableUI>();
		Program.Run("tap 6 4");
		// Health 2 after one hit shown as -1 means the enemy starts with 3, so the third tap
		// leaves no MeleeFighter.
		Assert.Equal(2, enemy.health);
		Assert.True(Shown("-1"));
		Program.Run("tap 6 4");
		Program.Run("tap 6 4");
		Assert.Empty(Find<MeleeFighter>());
	}

	[Fact]
	public void EnemyWalksTowardPlayerOnlyWithinSixUnits()
	{
		Transform enemy = Find<MeleeFighter>()[0].transform;
		// At z 1.9 the player is 6.1 units from the enemy at z 8, so the enemy stays put; at z 3
		// the player is 5 away, and the enemy covering about 1 unit in 0.5 s means roughly 1.8 to
		// 2.2 units per second.
		Player.instance.transform.position = new Vector3(6, 0, 1.9f);
		Program.Run("wait 0.5");
		Near(new Vector3(6, 0, 8), enemy.position);
		Player.instance.transform.position = new Vector3(6, 0, 3);
		Program.Run("wait 0.5");
		Assert.InRange(enemy.position.z, 6.9f, 7.1f);
	}

	[Fact]
	public void EnemyNearPlayerStrikesAfterHitTime()
	{
		// At z 6.5 the player is 1.5 units from the enemy; health 5 after 0.4 s and 4 after 0.6 s
		// places the first strike between those two times.
		Player.instance.transform.position = new Vector3(6, 0, 6.5f);
		Program.Run("wait 0.4");
		Assert.Equal(5, PlayerHealth);
		Program.Run("wait 0.2");
		Assert.Equal(4, PlayerHealth);
	}

	[Fact]
	public void InventoryStacksAndDescribesItems()
	{
		Text description = InventoryController.instance.inventoryUI.transform.FindChild("Description").GetComponent<Text>();
		Assert.Equal("В инвентаре пусто.", description.text);
		Program.Run("call InventoryController AddItem Berry");
		Program.Run("call InventoryController AddItem Berry");
		// Slot child 1 holds the count text, so two berries stack into slot 0 showing "2".
		Assert.Equal("2", Program.Slot(0).GetChild(1).GetComponent<Text>().text);
		Program.Run("slot 0");
		Assert.Equal(InventoryController.instance.itemsCatalog["Berry"].description, description.text);
	}

	[Fact]
	public void QuestsEnterAndLeaveTheJournalList()
	{
		Transform list = QuestController.instance.questUI.questList;
		Program.Run("call QuestController TakeQuest Find_Jug");
		Assert.Equal("Кувшин для бабушки", list.GetChild(0).FindChild("Title").GetComponent<Text>().text);
		Program.Run("call QuestController CompleteQuest Find_Jug");
		Assert.Equal(0, list.childCount);
		Assert.True(QuestController.instance.QuestClosed("Find_Jug"));
	}

	[Fact]
	public void JournalTabsSwitchPanes()
	{
		GameObject quests = QuestController.instance.questUI.gameObject;
		GameObject inventory = InventoryController.instance.inventoryUI.gameObject;
		Assert.False(quests.activeInHierarchy);
		Program.Run("journal");
		Assert.True(quests.activeInHierarchy);
		Assert.False(inventory.activeInHierarchy);
		Program.Run("tab 1");
		Assert.False(quests.activeInHierarchy);
		Assert.True(inventory.activeInHierarchy);
	}

	[Fact]
	public void ReloadKeepsState()
	{
		// Builds one of each kind of state to survive the reload: jug picked up, key spent on the
		// door, two berries, Find_Jug completed and Open_Pantry advanced to state 1, then sets the
		// start point and reloads Main.
		foreach (string command in new[] { "tap 3 1", "call InventoryController AddItem Jug_Key", "tap -4 2",
			"call InventoryController AddItem Berry", "call InventoryController AddItem Berry",
			"call QuestController TakeQuest Find_Jug", "call QuestController TakeQuest Open_Pantry",
			"call QuestController AdvanceQuest Open_Pantry", "call QuestController CompleteQuest Find_Jug",
			"call GlobalSaver set_playerStartPoint 1,0,1", "load Main" })
		{
			Program.Run(command);
		}
		Assert.Equal(1, InventoryController.instance.ItemAmount("Granny_Jug"));
		// The jug took slot 0 first and the spent key left, so the berries sit in slot 1 after the
		// reload.
		Assert.Equal("berry", Program.Slot(1).GetChild(0).GetComponent<Image>().sprite.name);
		Assert.Equal("2", Program.Slot(1).GetChild(1).GetComponent<Text>().text);
		Assert.True(QuestController.instance.QuestClosed("Find_Jug"));
		Assert.Equal(1, QuestController.instance.GetState("Open_Pantry"));
		Transform list = QuestController.instance.questUI.questList;
		Assert.Equal(1, list.childCount);
		Assert.Equal("Кладовая", list.GetChild(0).FindChild("Title").GetComponent<Text>().text);
		Assert.Empty(Find<Jug>());
		Assert.False(Find<PantryDoor>()[0].GetComponentInChildren<BoxCollider2D>().enabled);
		Assert.Single(Find<GlobalSaver>());
		Assert.Equal(0, GlobalSaver.instance.sceneIndex);
		Near(new Vector3(1, 0, 1), PlayerPosition);
	}

	[Fact]
	public void DialogueLabelHighlightsWhilePointerIsOver()
	{
		Text label = Find<DialogueButton>()[0].GetComponentInChildren<Text>();
		Program.Run("pointer enter");
		// Both colours get alpha 1 from the three-argument constructor, and Assert.Equal compares
		// all four fields exactly.
		Assert.Equal(new Color(0.5f, 0.5f, 1), label.color);
		Program.Run("pointer exit");
		Assert.Equal(new Color(0.8f, 0.8f, 0.8f), label.color);
	}
}
