/*
 * Builds each scene's objects, components and inspector values in code, with the seeded random
 * generator set first. Load passes Engine.LoadScene the builder for the named scene. BuildLevel1
 * and BuildUI share helpers for the game controller, the road, cars and the roadside prop. Objects
 * used as templates are built like any other and then passed to Engine.KeepOutOfScene; the
 * generators, the road and the player's missile and gantry fields point at them. Names and tags
 * matter, because Program, Camera.main and the UI's button setup look objects up by name or tag.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

// The engine's part: the objects of the game's scenes, with the components and inspector values
// that the scene files would hold. Art and sounds are blank placeholders.
public static class Scenes
{
	public static void Load(string name)
	{
		// Seeded, so that a run repeats.
		UnityEngine.Random.InitState(9);
		// The cast gives the conditional expression its delegate type, which two bare method
		// groups would not have on their own.
		Engine.LoadScene(name, name == "ui" ? (Action)BuildUI : BuildLevel1);
	}

	static void BuildLevel1()
	{
		GameObject cam = new GameObject("Main Camera");
		// Camera.main finds the camera through this tag, and the player's camera shake moves
		// whatever it returns.
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		cam.transform.position = new Vector3(0, 8, -12);

		// The same crash clip goes to the police car's crashSFX and to the audio holder's list.
		AudioClip crash = Clip("crash");
		GameController(crash);
		Road();

		GameObject civvie = Car("Civvie", "Civvie");
		civvie.AddComponent<SlotCarCivvieScript>();
		GameObject van = Car("Van", "Enemy");
		van.AddComponent<SlotCarCivvieScript>();

		GameObject police = Car("Police", "Police");
		// Program's status line reads the bounty from this TextMesh through
		// GetComponentInChildren.
		Child(police, "Bounty").AddComponent<TextMesh>();
		Child(police, "HitStuff");
		Child(police, "ram");
		SlotCarBaddieScript baddie = police.AddComponent<SlotCarBaddieScript>();
		baddie.sirenSFX = Clip("siren");
		baddie.crashSFX = crash;

		// Template for the player's missiles: a trigger box with a body that ignores gravity.
		GameObject missile = new GameObject("Missile");
		missile.AddComponent<BoxCollider>().isTrigger = true;
		missile.AddComponent<Rigidbody>().useGravity = false;
		missile.AddComponent<SlotCarMissileScript>();

		GameObject gantry = new GameObject("Gantry");
		gantry.AddComponent<SlotCarGantryScript>();

		GameObject player = DrivenCar("Player");
		foreach (string section in new string[] { "Collider_Front", "Collider_Rear" })
		{
			// The front and rear trigger sections each report to the car they touch, passing their
			// own object to HitByPlayer.
			GameObject s = Child(player, section);
			s.AddComponent<BoxCollider>().isTrigger = true;
			s.AddComponent<SlotCarColliderSectionScript>();
		}
		SlotCarPlayerScript ps = player.AddComponent<SlotCarPlayerScript>();
		Driving(ps, 1.0f);
		ps.civvieSpeed = 0.3f;
		ps.baddieSpeed = 0.7f;
		ps.missilePrefab = missile;
		ps.bestDistanceGantryPrefab = gantry;

		SlotcarGeneratorScript gen = player.AddComponent<SlotcarGeneratorScript>();
		gen.opponentPrefabs = new List<GameObject> { civvie, civvie, civvie, van, police };
		gen.firstGenPos = 6;
		gen.genInFrontDistance = 3;
		gen.spacing = 1;
		gen.multigen_minBestDistance = 8;
		gen.Slots_2Gen_Dist0 = 0;
		gen.Slots_2Gen_Dist1 = 10;
		gen.Slots_2Gen_Chance0 = 20;
		gen.Slots_2Gen_Chance1 = 60;
		gen.Slots_3Gen_Dist0 = 2;
		gen.Slots_3Gen_Dist1 = 20;
		gen.Slots_3Gen_Chance0 = 10;
		gen.Slots_3Gen_Chance1 = 40;

		// These are exactly the objects that the generator, the player and the missile and gantry
		// fields point at. BuildUI and Road withdraw each template right after building it.
		foreach (GameObject prefab in new GameObject[] { civvie, van, police, missile, gantry })
			Engine.KeepOutOfScene(prefab);

		GameObject listener = new GameObject("TriggerListener");
		listener.AddComponent<TriggerListener>();
		GameObject box = new GameObject("TriggerBox");
		box.AddComponent<BoxCollider>().isTrigger = true;
		Child(box, "Mesh").AddComponent<MeshRenderer>();
		// When the switch fires, it sends OnSwitchMessage to TriggerListener, which records and
		// logs the message.
		box.AddComponent<TriggerBoxSwitchScript>().listeners.Add(listener);

		RoadsideProp();

		GameObject invulnerable = DebugButton("Debug_Invulnerable");
		// Program prints whether this Tick child is found; Find only sees it while it and its
		// parent are active.
		Child(invulnerable, "Tick");
		invulnerable.AddComponent<UI_DebugButton_Invulnerable>();
		DebugButton("Debug_NextCheckpoint").AddComponent<UI_DebugButton_NextCheckpoint>();
		DebugButton("Debug_CollectAllStars").AddComponent<UI_DebugButton_CollectAllStars>();
	}

	static void BuildUI()
	{
		GameController(Clip("crash"));
		Road();

		GameObject menuCivvie = Car("MenuCivvie", "Civvie");
		menuCivvie.AddComponent<UISlotCarCivvieScript>();
		Engine.KeepOutOfScene(menuCivvie);

		GameObject car = DrivenCar("MenuCar");
		// The menu car uses the same driving values as the player, but with half the top speed.
		Driving(car.AddComponent<UISlotCarPlayerScript>(), 0.5f);
		UISlotcarGeneratorScript gen = car.AddComponent<UISlotcarGeneratorScript>();
		gen.opponentPrefabs = new List<GameObject> { menuCivvie };
		gen.firstGenPos = 5;
		gen.genInFrontDistance = 2;
		gen.spacing = 0.5f;

		new GameObject("TurntableCar").AddComponent<UICarScript>();
		RoadsideProp();

		GameObject ui = new GameObject("UI");
		ui.AddComponent<GlobalUIController>();
		Child(ui, "UI_TitleScreen");
		GameObject credits = Child(ui, "UI_Credits");
		credits.AddComponent<UI_Credits>();
		foreach (string button in new string[] { "btn_back", "btn_solnovio", "btn_zenrator" })
			Child(credits, button).AddComponent<Button>();
		GameObject rate = Child(ui, "UI_RateBox");
		rate.AddComponent<UI_RateBox>();
		Child(rate, "btn_yes").AddComponent<Button>();
		Child(rate, "btn_no").AddComponent<Button>();
		for (int n = 1; n <= 5; n++)
			Child(rate, "Star" + n);
		// Both are hidden once their children exist, so UI_TitleScreen starts as the only active
		// screen; StartScreen switches screens by name.
		credits.SetActive(false);
		rate.SetActive(false);

		// Program reports whether this layer is still present or has been removed.
		new GameObject("UI_SKULayer_OUYA").AddComponent<UI_SKULayer_OUYA>();
		new GameObject("Analytics").AddComponent<UnityAnalyticsIntegration>();
	}

	/// <summary>
	/// GameControllerScript.Awake fetches the LevelManager from its own object, so both components
	/// must be on this one object.
	/// </summary>
	static void GameController(AudioClip crash)
	{
		GameObject gc = new GameObject("GameController");
		gc.AddComponent<GameControllerScript>().masterAudioMixer = new AudioMixer();
		LevelManager levels = gc.AddComponent<LevelManager>();
		levels.editorLevels = new List<LevelItemInEditor>();
		for (int n = 1; n <= 3; n++)
		{
			LevelItemInEditor level = new LevelItemInEditor();
			level.active = true;
			// Asset-style paths, which LevelItemData.GetNameWithoutPathOrExtension turns into
			// level1 to level3.
			level.name = "Assets/Scenes/level" + n + ".unity";
			levels.editorLevels.Add(level);
		}
		gc.AddComponent<AudioSource>();
		gc.AddComponent<AudioHolderScript>().audioClips = new List<AudioClip> { crash, Clip("music"), Clip("pickup") };
	}

	static void Road()
	{
		GameObject piece = new GameObject("RoadPiece");
		piece.AddComponent<RoadPieceScript>();
		Engine.KeepOutOfScene(piece);
		// The generator copies this one piece template for every piece of the road.
		new GameObject("Road").AddComponent<RoadGeneratorScript>().roadPiecePrefab = piece;
	}

	static void RoadsideProp()
	{
		GameObject prop = new GameObject("RoadsideProp");
		Child(prop, "Holder");
		prop.AddComponent<roadside_plane_script>();
	}

	static GameObject DrivenCar(string name)
	{
		GameObject car = Car(name, "Player");
		GameObject inner = Child(car, "Inner");
		// Six children, one for each of the six car types that GameVars.DebugSetNextCar cycles
		// through.
		for (int n = 1; n <= 6; n++)
			Child(inner, "CarType" + n);
		return car;
	}

	static void Driving(UISlotCarPlayerScript car, float maxSpeed)
	{
		car.maxSpeed = maxSpeed;
		car.accel = 0.01f;
		car.slotChangeSpeed = 0.2f;
		car.yrotscale = 20;
	}

	static GameObject Car(string name, string tag)
	{
		GameObject car = new GameObject(name);
		car.tag = tag;
		// A kinematic body with a trigger box: the car is moved by script, and contacts come only
		// as trigger messages.
		car.AddComponent<BoxCollider>().isTrigger = true;
		Rigidbody body = car.AddComponent<Rigidbody>();
		body.isKinematic = true;
		body.useGravity = false;
		for (int n = 1; n <= 4; n++)
			Child(car, "Wheel" + n);
		return car;
	}

	static GameObject DebugButton(string name)
	{
		GameObject go = new GameObject(name);
		go.AddComponent<Button>();
		return go;
	}

	static GameObject Child(GameObject parent, string name)
	{
		GameObject go = new GameObject(name);
		// A new object starts at local zero, so the child sits at its parent's position.
		go.transform.parent = parent.transform;
		return go;
	}

	static AudioClip Clip(string name)
	{
		// A blank clip with only a name, which is all the audio stub prints.
		AudioClip clip = new AudioClip();
		clip.name = name;
		return clip;
	}
}

// The level's listener on the trigger box: says what it was sent.
public class TriggerListener : MonoBehaviour
{
	/// <summary>
	/// Messages in the order they arrived.
	/// </summary>
	public List<SwitchMessage.Message> received = new List<SwitchMessage.Message>();

	void OnSwitchMessage(SwitchMessage msg)
	{
		received.Add(msg.message);
		Debug.Log(name + " got " + msg.message);
	}
}
