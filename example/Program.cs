/*
 * Reads a scene name and a list of commands from the command line. Main checks the scene name,
 * builds that scene through Scenes.Load, then hands the remaining arguments to Commands. Commands
 * walks them as a flat list in which each command uses up the argument after it, or the two after
 * it for touch. frames steps the engine and prints Status, a one-line snapshot read back from live
 * objects found by name. A bad scene name exits with 2, any exception during the commands with 1,
 * and a finished run with 0.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

// The start: loads a scene, then does the engine's part for each command (see README.md).
public static class Program
{
	public static int Main(string[] args)
	{
		// Only the two scenes Scenes.Load can build are accepted; anything else prints usage and
		// returns before anything is loaded.
		if (args.Length == 0 || (args[0] != "level1" && args[0] != "ui"))
		{
			Console.WriteLine("usage: SCENE [frames N | click NAME | press BUTTON | touch A B | screen NAME]...  (SCENE: level1 or ui)");
			return 2;
		}
		Console.WriteLine("[host] prefs kept in " + PlayerPrefs.path);
		Scenes.Load(args[0]);

		List<string> commands = new List<string>(args).GetRange(1, args.Length - 1);
		// With nothing after the scene name, the run defaults to 250 frames followed by one status
		// line.
		if (commands.Count == 0)
			commands.AddRange(new string[] { "frames", "250" });
		try
		{
			Commands(commands.ToArray());
		}
		catch (Exception e)
		{
			Console.WriteLine("[host] " + e.Message);
			return 1;
		}
		return 0;
	}

	// Runs the commands on the live scene.
	public static void Commands(params string[] args)
	{
		// Each command that takes arguments advances i itself with ++i, so the next pass of the
		// loop lands on the following command.
		for (int i = 0; i < args.Length; i++)
		{
			string command = args[i];
			if (command == "frames")
			{
				// A missing count throws an index error and a non-number throws a FormatException;
				// Main catches both and returns 1.
				Engine.RunFrames(int.Parse(args[++i]));
				Console.WriteLine(Status());
			}
			else if (command == "click")
				Live(args[++i]).GetComponent<Button>().onClick.Invoke();
			else if (command == "press")
				Input.Press(args[++i]);
			else if (command == "touch")
			{
				// Sends OnTriggerEnter to A carrying B's collider, as if B had entered A's
				// trigger; A is read before B, in argument order.
				GameObject a = Live(args[++i]);
				a.SendMessage("OnTriggerEnter", Live(args[++i]).GetComponent<Collider>());
			}
			else if (command == "screen")
				GlobalUIController.StartScreen(args[++i], 0.3f);
			else
				throw new Exception("unknown command " + command);
		}
	}

	/// <summary>
	/// Find only returns active objects, so a button on a hidden screen cannot be clicked until a
	/// screen command shows that screen.
	/// </summary>
	static GameObject Live(string name)
	{
		GameObject go = GameObject.Find(name);
		if (go == null)
			throw new Exception("no live object named " + name);
		return go;
	}

	public static string Status()
	{
		StringBuilder s = new StringBuilder();
		s.AppendFormat("t={0:F2}", Time.time);
		// The level's car is named Player and the ui scene's car MenuCar; only the level's car is
		// a SlotCarPlayerScript, so only it has cash.
		GameObject carGO = GameObject.Find("Player") ?? GameObject.Find("MenuCar");
		if (carGO != null)
		{
			UISlotCarPlayerScript car = carGO.GetComponent<UISlotCarPlayerScript>();
			s.AppendFormat(" {0} z={1:F2} lane={2} speed={3:F2} state={4}", carGO.name, car.linearZ, car.slotIndex, car.linearZVel, car.state);
			if (car is SlotCarPlayerScript)
				s.Append(" cash=$" + ((SlotCarPlayerScript)car).cash);
		}

		List<SlotCarBaseScript> civvies = new List<SlotCarBaseScript>();
		civvies.AddRange(SlotCarCivvieScript.scriptList.Scripts);
		civvies.AddRange(UISlotCarCivvieScript.scriptList.Scripts);
		s.Append(" civvies=" + civvies.Count);
		foreach (SlotCarBaseScript c in civvies)
			s.AppendFormat(" {0}@{1:F2}/{2}", c.name, c.linearZ, c.slotIndex);

		foreach (SlotCarBaddieScript p in SlotCarBaddieScript.scriptList.Scripts)
		{
			AudioSource siren = p.GetComponent<AudioSource>();
			// A police car without an AudioSource reports a siren volume of 0.
			s.AppendFormat(" police[z={0:F2} lane={1} state={2} bounty={3} siren={4:F2}]", p.linearZ, p.slotIndex, p.state,
				p.GetComponentInChildren<TextMesh>().text, siren == null ? 0 : siren.volume);
		}

		GameObject gantry = GameObject.Find("Gantry(Clone)");
		if (gantry != null)
			s.AppendFormat(" gantry z={0:F2} lane={1}", gantry.GetComponent<SlotCarGantryScript>().linearZ, gantry.GetComponent<SlotCarGantryScript>().slotIndex);
		GameObject cam = GameObject.Find("Main Camera");
		if (cam != null)
			s.AppendFormat(" camera={0}", cam.transform.position);
		GameObject tick = GameObject.Find("Tick");
		// tick and invulnerable are printed only in a scene that has the invulnerable debug
		// button, which means level1.
		if (GameObject.Find("Debug_Invulnerable") != null)
			s.AppendFormat(" tick={0} invulnerable={1}", tick != null, GameVars.debugInvulnerable);

		GameObject ui = GameObject.Find("UI");
		// Lists every active child of UI, which is normally the one screen that StartScreen left
		// on.
		if (ui != null)
			for (int n = 0; n < ui.transform.childCount; n++)
				if (ui.transform.GetChild(n).gameObject.activeSelf)
					s.Append(" screen=" + ui.transform.GetChild(n).gameObject.name);
		foreach (string turning in new string[] { "TurntableCar", "Holder" })
			if (GameObject.Find(turning) != null)
				s.AppendFormat(" {0}={1:F0}deg", turning, Yaw(GameObject.Find(turning).transform));
		if (Application.loadedLevelName == "ui")
			s.Append(" ouya=" + (GameObject.Find("UI_SKULayer_OUYA") != null ? "kept" : "removed"));
		s.Append(" ticks=" + Engine.frameCount);
		return s.ToString();
	}

	static float Yaw(Transform t)
	{
		// Heading about the vertical axis: facing forward, f=(0,0,1), gives Atan2(0,1)=0, and
		// facing +x, f=(1,0,0), gives Atan2(1,0)=90 degrees.
		Vector3 f = t.rotation * Vector3.forward;
		return (float)Math.Atan2(f.x, f.z) * Mathf.Rad2Deg;
	}
}
