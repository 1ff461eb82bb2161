/*
 * Hooks buildScene into Application.LoadLevel and loads the scene named by the first argument, or
 * "Menu" when there is none. It then reads stdin line by line until the input ends. Each line is
 * split on spaces, the words after the first are parsed as invariant-culture floats, and the first
 * word picks a frame, touch, tilt or listing action.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

// The start: does the Unity player's part (scenes, frames, touches, tilt) and reads commands from stdin.
public class Program
{
	public static void buildScene(string _name)
	{
		if(_name == "Menu")
		{
			GameObject ui = new GameObject("UIManager");
			ui.AddComponent<ZaltevikUIManager>();
			ui.AddComponent<ZaltevikGUIMenu>();
			ui.AddComponent<MenuGameCenter>();
			ui.AddComponent<MenuWorld>();
			ui.AddComponent<MenuLevel>();
			return;
		}
		// "World2Level13" becomes "2Level13", which splits into "2" and "13" and gives build(2,
		// 13). Any other name that is not "Menu" fails in int.Parse.
		string[] worldLevel = _name.Substring("World".Length).Split("Level");
		Level.build(int.Parse(worldLevel[0]), int.Parse(worldLevel[1]));
	}

	public static void Main(string[] _args)
	{
		Application.sceneBuilder = buildScene;
		Application.LoadLevel(_args.Length > 0 ? _args[0] : "Menu");
		string line;
		while((line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if(words.Length == 0)
				continue;
			try
			{
				// All the numbers are parsed before dispatch, so one bad word rejects the whole
				// line. Too few numbers throw IndexOutOfRangeException, which is caught below.
				float[] n = words.Skip(1).Select(w => float.Parse(w, CultureInfo.InvariantCulture)).ToArray();
				switch(words[0])
				{
					// The count is compared as a float, so "frames 2.5" runs three frames (i = 0,
					// 1, 2).
					case "frames": for(int i = 0; i < n[0]; i++) EngineHost.Frame(); break;
					case "tap": EngineHost.Tap(n[0], n[1]); break;
					case "tilt": Input.acceleration = new Vector3(n[0], n[1], n[2]); break;
					case "screen": foreach(EngineHost.DrawItem d in EngineHost.drawList) Console.WriteLine(d); break;
					case "objects": foreach(GameObject o in EngineHost.objects) Console.WriteLine(o.name + " " + o.transform.position); break;
					default: Console.WriteLine("commands: frames N | tap X Y | tilt X Y Z | screen | objects"); break;
				}
			}
			catch(Exception e) when (e is FormatException || e is IndexOutOfRangeException)
			{
				Console.WriteLine("bad numbers in: " + line);
			}
		}
	}
}
