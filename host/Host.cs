// The engine's part, as Unity would do it: builds the menu or the server scene, calls Start,
// Update and FixedUpdate, and hands typed button presses to the scripts.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
	// Objects that only the menu's code opens.
	static readonly string[] hidden = { "settingpnl", "settinghover", "nextmission", "Mission2NewObjectiveBox" };

	public static void Main(string[] args)
	{
		if (args.Length > 0 && args[0] == "server")
			Server(Console.In);
		else
			Menu(args.Length > 1 ? args[1] : "", Console.In);
	}

	// after is "levelcomplete" or "afterdone" when a level scene loads the menu.
	public static void Menu(string after, TextReader input)
	{
		GameObject.scene.Clear();
		mainmenu.levelcompmenu = after == "levelcomplete";
		mainmenu.afterdone = after == "afterdone";
		GameObject menu = new GameObject("menu");
		AudioClip click = new AudioClip { name = "buttonpress" };
		// The sound player comes first, so that its Start applies the saved settings before the menu clicks.
		PlaySoundMenu sound = menu.AddComponent<PlaySoundMenu>();
		sound.sfxSource = menu.AddComponent<AudioSource>();
		sound.bgMusic = new GameObject("music").AddComponent<AudioSource>();
		sound.buttonClick = click;
		mainmenu script = menu.AddComponent<mainmenu>();
		foreach (FieldInfo field in typeof(mainmenu).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
		{
			if (field.FieldType == typeof(AudioClip))
			{
				field.SetValue(script, click);
				continue;
			}
			GameObject obj = new GameObject(field.Name);
			obj.SetActive(!hidden.Contains(field.Name));
			field.SetValue(script, field.FieldType == typeof(Text) ? obj.AddComponent<Text>() : (object)obj);
		}
		menu.SendMessage("Start");

		bool quit = false;
		Application.quitting += () => quit = true;
		string line;
		while (!quit && (line = input.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				continue;
			Input.keyDown = words[0] == "Escape" ? KeyCode.Escape : null;
			if (Input.keyDown == null)
				menu.SendMessage(words[0], words.Length > 1 ? bool.Parse(words[1]) : null);
			menu.SendMessage("Update");
			PrintActive();
		}
	}

	// Each input line "x y z tag" moves the other object there and tags it, then runs one physics step.
	public static void Server(TextReader input)
	{
		GameObject.scene.Clear();
		GameObject server = new GameObject("Server");
		raycastServer script = server.AddComponent<raycastServer>();
		script.buttoncanv = new GameObject("buttoncanv");
		script.buttoncanv.SetActive(false);
		GameObject other = new GameObject("other");
		server.SendMessage("Start");

		string line;
		while ((line = input.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length < 4)
				continue;
			other.transform.position = new Vector3(float.Parse(words[0]), float.Parse(words[1]), float.Parse(words[2]));
			other.tag = words[3];
			server.SendMessage("FixedUpdate");
			PrintActive();
		}
	}

	static void PrintActive()
	{
		Console.WriteLine("active: " + string.Join(" ", GameObject.scene.Where(o => o.activeSelf).Select(o => o.name)));
	}
}
