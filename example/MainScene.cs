// The host's part, not one of the game's scripts: builds the scene "Main" in code, as the engine
// would load it from a scene file. The camera looks along +z from z = -10, so a tap at screen
// point (x, y) meets the ground at the flat point (x, 0, 2y).
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public static class MainScene
{
	public static void Build()
	{
		// Camera.main finds the camera by this tag, so without it taps have no camera to cast a
		// ray from.
		Add<Camera>("Main Camera", null, new Vector3(0, 0, -10)).gameObject.tag = "MainCamera";
		// GlobalSaver is made before SaveListener, whose Awake subscribes through
		// GlobalSaver.instance.
		Add<GlobalSaver>("GlobalSaver", null);
		Add<SaveListener>("SaveListener", null);

		// Prefabs sit under an inactive holder, as the engine keeps them out of the scene.
		Transform prefabs = new GameObject("Prefabs").transform;
		// Engine's Tree, Send and Running skip inactive hierarchies, so the prefabs below never
		// get Awake, Start or Update; only copies made from them do.
		prefabs.gameObject.SetActive(false);
		Text floatingText = Add<Text>("FloatingText", prefabs);
		QuestSlot questSlot = Add<QuestSlot>("QuestSlot", prefabs);
		questSlot.gameObject.AddComponent<Button>();
		questSlot.image = Add<Image>("Image", questSlot.transform);
		questSlot.title = Add<Text>("Title", questSlot.transform);

		GameManager gameManager = Add<GameManager>("GameManager", null);
		Transform input = Add<InputController>("InputController", null).transform;
		// Both cursors start hidden; ClickCursor.Play shows one, and its Update hides it again
		// half a second later.
		Add<ClickCursor>("ClickCursor", input).gameObject.SetActive(false);
		Add<ObjectCursor>("ObjectCursor", input).gameObject.SetActive(false);
		Add<EffectsSpawner>("EffectsSpawner", null).textPrefab = floatingText;

		// Unit gives the root its NavMeshAgent and DamagableUI, and Player's Awake looks both up
		// on that same object, so Player goes on the root too.
		Transform player = Unit("Player", new Vector3(0, 0, 0), 3.5f, 5);
		player.gameObject.AddComponent<Player>();
		// PositionAligner reads its parent's flat position each Update, so the sprite must be a
		// child; a flat z of 2 puts it at y = 1, z ≈ 1.73.
		Add<PositionAligner>("PlayerSprite", player).gameObject.AddComponent<SpriteRenderer>();

		// The tilted-ground point over flat (3, 0, 2): GetFlatPosition gives z = 1 × 0.5 + 1.73 ×
		// 0.866 ≈ 2, and a tap at screen (3, 1) falls inside its 1 × 1 box.
		Jug jug = Add<Jug>("Jug", null, new Vector3(3, 1, 1.73f));
		jug.gameObject.AddComponent<BoxCollider2D>();
		Text emptyShelf = Add<Text>("EmptyShelf", null, jug.transform.position);
		emptyShelf.text = "Полка опустела";
		emptyShelf.gameObject.SetActive(false);
		jug.activateOnPickup = new GameObject[] { emptyShelf.gameObject };

		// Scenery: a tap on it falls through to the ground.
		Add<BoxCollider2D>("Bush", null, new Vector3(-2, 1, 1.73f)).gameObject.tag = "Environment";

		// The NavMeshAgent used here walks in straight lines and never reads this obstacle.
		PantryDoor door = Add<PantryDoor>("PantryDoor", null, new Vector3(-4, 0, 4));
		door.gameObject.AddComponent<NavMeshObstacle>();
		door.closedSprite = new Sprite { name = "pantry_door_closed" };
		// Flat z = 4 on the tilted ground gives y = 4 × 0.5 = 2 and z ≈ 3.46. The collider sits on
		// this child, and Player's click handlers search with GetComponentInParent, which also
		// reaches components on the door above.
		SpriteRenderer doorSprite = Add<SpriteRenderer>("DoorSprite", door.transform, new Vector3(-4, 2, 3.46f));
		doorSprite.sprite = new Sprite { name = "pantry_door" };
		doorSprite.gameObject.AddComponent<BoxCollider2D>();

		Transform enemy = Unit("Enemy", new Vector3(6, 0, 8), 2, 3);
		enemy.gameObject.AddComponent<MeleeFighter>().cooldown = 1;
		// The sprite's position is set only in PositionAligner's Update, so after a frame its
		// collider lies at (6, 4, 6.93), and a tap at screen (6, 4) hits it.
		GameObject enemySprite = Add<PositionAligner>("EnemySprite", enemy).gameObject;
		enemySprite.tag = "CombatUI";
		enemySprite.AddComponent<SpriteRenderer>();
		// UnitAnimator's Awake takes the SpriteRenderer on this object and its parent's position.
		enemySprite.AddComponent<UnitAnimator>();
		enemySprite.AddComponent<BoxCollider2D>();

		InventoryController inventory = Add<InventoryController>("Inventory", null);
		inventory.inventoryContainer = inventory.gameObject.AddComponent<InventoryContainer>();
		QuestController quests = Add<QuestController>("Quests", null);
		quests.questsContainer = quests.gameObject.AddComponent<QuestContainer>();

		JournalController journal = Add<JournalController>("Journal", null);
		// Program's journal command reaches the journal as element 0 of this array.
		gameManager.disableOnStart = new GameObject[] { journal.gameObject };
		// Listed in the same order as the QuestsTab and InventoryTab buttons below.
		journal.journalElements = new MonoBehaviour[] { quests, inventory };
		Label(Add<Button>("QuestsTab", journal.transform).transform, "Задания");
		Label(Add<Button>("InventoryTab", journal.transform).transform, "Инвентарь");

		QuestUI questUI = quests.questUI = Add<QuestUI>("QuestUI", journal.transform);
		questUI.questSlot = questSlot.gameObject;
		questUI.questList = new GameObject("QuestList").transform;
		questUI.questList.SetParent(questUI.transform);
		questUI.noQuestsText = Add<Text>("NoQuests", questUI.transform);
		questUI.noQuestsText.text = "Заданий нет";
		questUI.description = Add<Text>("QuestDescription", questUI.transform);

		InventoryUI inventoryUI = inventory.inventoryUI = Add<InventoryUI>("InventoryUI", journal.transform);
		Add<Text>("Description", inventoryUI.transform);
		Transform slots = new GameObject("Slots").transform;
		slots.SetParent(inventoryUI.transform);
		// Program.Slot finds these by the name Slots and by child index, so the names and the
		// order matter.
		for (int i = 0; i < 4; ++i)
		{
			Transform slot = Add<Button>("Slot" + i, slots).transform;
			Add<Image>("Icon", slot).gameObject.SetActive(false);
			Add<Text>("Amount", slot).gameObject.SetActive(false);
		}

		Label(Add<DialogueButton>("DialogueButton", null).transform, "Поговорить").color = new Color(0.8f, 0.8f, 0.8f);
	}

	/// <summary>
	/// The position is set after the parent, so it is a world position, the origin by default.
	/// </summary>
	private static T Add<T>(string name, Transform parent, Vector3 position = default(Vector3)) where T : Component, new()
	{
		GameObject gameObject = new GameObject(name);
		gameObject.transform.SetParent(parent);
		gameObject.transform.position = position;
		return gameObject.AddComponent<T>();
	}
	/// <summary>
	/// Returns the Text so that a caller can style it, as the dialogue button's grey label does.
	/// </summary>
	private static Text Label(Transform parent, string text)
	{
		Text label = Add<Text>("Label", parent);
		label.text = text;
		return label;
	}
	/// <summary>
	/// A walking unit on the flat plane; its visual child is added by the caller.
	/// </summary>
	private static Transform Unit(string name, Vector3 position, float speed, int health)
	{
		// The agent is the unit's root, and the health set here replaces DamagableUI's default of
		// 3.
		NavMeshAgent agent = Add<NavMeshAgent>(name, null, position);
		agent.speed = speed;
		agent.gameObject.AddComponent<DamagableUI>().health = health;
		return agent.transform;
	}
}
