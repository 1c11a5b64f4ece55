// The host's part, not one of the game's scripts: plays the engine. It loads the scene "Main",
// reads commands from standard input, runs about a second of frames after each one and prints
// what a player would see.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// 50 frames make one second, so a plain command runs 50 frames.
	/// </summary>
	private const float frameTime = 0.02f;
	private const string usage = "commands: tap X Y | wait S | journal | tab N | slot N | quest N | pointer enter|exit|down|up | call TYPE METHOD ARG... | load SCENE";

	static Program()
	{
		// Runs before Main, so Start can load "Main"; as the first registered scene it gets build
		// index 0.
		Engine.RegisterScene("Main", MainScene.Build);
	}
	public static void Main()
	{
		Start();
		Print();
		string line;
		// Reads until standard input ends, when ReadLine returns null.
		while ((line = Console.ReadLine()) != null)
		{
			try
			{
				Run(line);
			}
			catch (Exception e)
			{
				// A failed command skips RunFrames, so no time passes, but the state is still
				// printed.
				Console.WriteLine("error: " + e.Message);
			}
			Print();
		}
	}
	/// <summary>
	/// Starts afresh with the scene "Main" and runs its first second.
	/// </summary>
	public static void Start()
	{
		// Reset also drops kept objects and sceneLoaded listeners, so nothing from an earlier run
		// survives.
		Engine.Reset();
		SceneManager.LoadScene("Main");
		RunFrames(1);
	}
	/// <summary>
	/// Carries out one command, then runs its frames.
	/// </summary>
	public static void Run(string line)
	{
		// A blank line leaves words empty and falls through to the usage text.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		float seconds = 1;
		switch (words.Length > 0 ? words[0] : "")
		{
			// RunFrame hands queued touches to Input for the next frame only, so the tap is seen
			// once, in the first of the frames below.
			case "tap": Engine.QueueTouch(new Vector2(Number(words[1]), Number(words[2]))); break;
			// RunFrames turns the seconds into frames, so wait 0.5 runs 25 frames.
			case "wait": seconds = Number(words[1]); break;
			case "journal": Journal().SwitchJournal(); break;
			case "tab": Journal().TabClicked(int.Parse(words[1])); break;
			case "slot": InventoryController.instance.inventoryUI.SlotClicked(Slot(int.Parse(words[1])).gameObject); break;
			case "quest": QuestController.instance.questUI.questList.GetChild(int.Parse(words[1])).GetComponent<QuestSlot>().Clicked(); break;
			// Calls the handlers directly through the interfaces, on the first DialogueButton
			// found.
			case "pointer": Pointer(Find<DialogueButton>()[0], words[1]); break;
			case "call": Call(words); break;
			case "load": GlobalSaver.instance.LoadeScene(words[1]); break;
			default: Console.WriteLine(usage); break;
		}
		RunFrames(seconds);
	}

	/// <summary>
	/// The inventory slot at that index among the children of Slots.
	/// </summary>
	public static Transform Slot(int index) => InventoryController.instance.inventoryUI.transform.FindChild("Slots").GetChild(index);

	private static void RunFrames(float seconds)
	{
		// The frame count is seconds / 0.02 rounded to a whole number; zero or negative seconds
		// run none.
		for (int frame = 0; frame < Math.Round(seconds / frameTime); ++frame) Engine.RunFrame(frameTime);
	}
	/// <summary>
	/// Invariant culture reads the dot as the decimal point, whatever the machine's locale.
	/// </summary>
	private static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);
	private static T[] Find<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectsOfType<T>();
	/// <summary>
	/// Relies on MainScene putting the journal first in disableOnStart.
	/// </summary>
	private static JournalController Journal() => GameManager.instance.disableOnStart[0].GetComponent<JournalController>();

	private static void Pointer(DialogueButton button, string kind)
	{
		PointerEventData data = new PointerEventData();
		switch (kind)
		{
			case "enter": ((IPointerEnterHandler)button).OnPointerEnter(data); break;
			case "exit": ((IPointerExitHandler)button).OnPointerExit(data); break;
			case "down": ((IPointerDownHandler)button).OnPointerDown(data); break;
			case "up": ((IPointerUpHandler)button).OnPointerUp(data); break;
			default: Console.WriteLine(usage); break;
		}
	}
	/// <summary>
	/// A call that the game's other scripts make on a singleton's instance.
	/// </summary>
	private static void Call(string[] words)
	{
		try
		{
			// Looks up the full type name in the game's assembly.
			Type type = typeof(Player).Assembly.GetType(words[1]) ?? throw new ArgumentException("no type named: " + words[1]);
			// An overloaded name throws AmbiguousMatchException, which the catch below prints.
			MethodInfo method = type.GetMethod(words[2]) ?? throw new ArgumentException("no method named: " + words[2]);
			// FlattenHierarchy finds the static instance declared on Singleton<T>; for a type
			// without it, GetProperty returns null and the GetValue call throws.
			object instance = type.GetProperty("instance", BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy).GetValue(null);
			// The words after the method name fill its parameters in order; too few words throw an
			// index error.
			object[] arguments = method.GetParameters().Select((parameter, i) => Convert(words[i + 3], parameter.ParameterType)).ToArray();
			// DoNotWrapExceptions lets the method's own exception message reach the catch, rather
			// than a TargetInvocationException.
			object result = method.Invoke(instance, BindingFlags.DoNotWrapExceptions, null, arguments, null);
			if (method.ReturnType != typeof(void)) Console.WriteLine("returned: " + result);
		}
		catch (Exception e)
		{
			Console.WriteLine("exception: " + e.Message);
		}
	}
	private static object Convert(string word, Type type)
	{
		if (type.IsEnum) return Enum.Parse(type, word);
		if (type != typeof(Vector3)) return System.Convert.ChangeType(word, type, CultureInfo.InvariantCulture);
		// A Vector3 is written as x,y,z with no spaces, e.g. 1,0,2.5, because the line is split on
		// spaces.
		float[] xyz = word.Split(',').Select(Number).ToArray();
		return new Vector3(xyz[0], xyz[1], xyz[2]);
	}

	private static void Print()
	{
		// Prints texts, images, disabled buttons, the dialogue label colour and both units'
		// positions and health, then a blank line between reports.
		foreach (Text text in Find<Text>()) Console.WriteLine("text " + Name(text) + ": " + text.text);
		foreach (Image image in Find<Image>()) Console.WriteLine("image " + Name(image) + ": " + (image.sprite == null ? "none" : image.sprite.name));
		foreach (Button button in Find<Button>().Where(button => !button.interactable)) Console.WriteLine("not interactable: " + Name(button));
		foreach (DialogueButton dialogue in Find<DialogueButton>()) Console.WriteLine("dialogue label: " + dialogue.GetComponentInChildren<Text>().color);
		foreach (Player player in Find<Player>()) Unit("player", player);
		foreach (MeleeFighter enemy in Find<MeleeFighter>()) Unit("enemy", enemy);
		Console.WriteLine();
	}
	/// <summary>
	/// The parent's name and its own, e.g. QuestsTab/Label for the quest tab's text.
	/// </summary>
	private static string Name(Component component) => (component.transform.parent == null ? "" : component.transform.parent.gameObject.name + "/") + component.gameObject.name;
	/// <summary>
	/// Needs a DamagableUI beside the unit component, which MainScene's Unit adds.
	/// </summary>
	private static void Unit(string name, Component unit) => Console.WriteLine(name + " at " + unit.transform.position + ", health " + unit.GetComponent<DamagableUI>().health);
}
