/*
 * Host.Load calls Build with a scene number after removing the old scene's objects, and each
 * builder makes the new ones through Make. The GameObject constructor registers each object with
 * Host, so nothing more is needed to put it in the scene. Builders add script components and fill
 * their public fields. Objects given no component exist only under their name, which is how
 * commands such as show and send reach them. A number outside 1 to 10 builds nothing.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scene list, as Unity's build settings would hold it: each scene's objects made in code,
/// with the fields the scripts' inspectors would hold. Scene 1 is the main menu, 2 the story,
/// 3 the track selection, 4 to 10 the level for currentLevel 0 to 6.
/// </summary>
public static class Scenes {

	public static void Build (int scene) {
		if (scene == 1) MainMenu();
		else if (scene == 2) Story();
		else if (scene == 3) Selection();
		else if (scene >= 4 && scene <= 10) Level();
	}

	/// <summary>
	/// x, y and z are local: with a parent, the world position is the parent's plus them. The
	/// object starts active and is switched off last when active is false.
	/// </summary>
	static GameObject Make (string name, float x = 0, float y = 0, float z = 0, GameObject parent = null, bool active = true) {
		var o = new GameObject(name);
		if (parent) o.transform.SetParent(parent.transform);
		o.transform.localPosition = new Vector3(x, y, z);
		o.SetActive(active);
		return o;
	}

	static AudioClip Clip (string name, float length) { return new AudioClip { name = name, length = length }; }

	static GameObject Sound (string name, float length) {
		var o = Make(name);
		o.AddComponent<AudioSource>().clip = Clip(name, length);
		return o;
	}

	static void MainMenu () {
		var menu = Make("MainMenu").AddComponent<MainMenuScript>();
		menu.helpScreen = Make("HelpScreen");
		menu.ExitDialog = Make("ExitDialog");
		menu.RateUs = Make("RateUs");
		menu.player = Make("Player");
		Make("RestoreBtn");
		Make("NewUpdate");
	}

	static void Story () {
		var story = Make("Story").AddComponent<StoryScript>();
		story.story = Enumerable.Range(0, 6).Select(i => Make("Story" + i)).ToArray();
		story.canvasImage = Make("Image").AddComponent<Image>();
	}

	static void Selection () {
		var selection = Make("Selection").AddComponent<SelectionScript>();
		// selectionButtons is added to, so SelectionScript must create the list itself; button i
		// belongs to Track i, and each track has a Lock child.
		for (int i = 0; i < 7; i++) {
			var track = Make("Track" + i);
			Make("Lock", parent: track);
			selection.selectionButtons.Add(track.AddComponent<Button>());
		}
		selection.MissionObj = Make("MissionObj", 0, -10, 0);
		selection.missionList = Enumerable.Range(0, 7).Select(i => Make("Mission" + i, active: false)).ToArray();
		selection.lockSprite = new Sprite();
	}

	static void Level () {
		Make("Level").AddComponent<LevelEnabler>();
		var controller = Make("Canvas").AddComponent<Controller>();
		foreach (var name in new[] { "DashBoard", "GameOverText", "ResumeBtn", "WinText", "PauseText", "WheelFR", "WheelRL", "NextButton", "HelpScreen" })
			Make(name);
		Make("DialogBox", -1000, 0, 0);
		Make("HelpDialog1", 0, 2.6f, 6);
		Make("HelpDialog2", 0, 2.6f, 6);
		var boxes = Make("Boxes");
		for (int i = 1; i <= 6; i++) Make("Box" + i, i, 0, 0, boxes);
		Sound("BoxSound", 1);
		Sound("GameOverSound", 2);
		Sound("WinSound", 2);
		Make("Nob", 3.38f, 0.28f, 6.916002f);
		Make("Pin");
		controller.helpDialog = Make("HelpDialog");
		// These are inactive at start, so GameObject.Find and the send command cannot reach them
		// until a script activates them.
		controller.SupportDialog = Make("SupportDialog", active: false);
		controller.RateUsBtn = Make("RateUsBtn");
		controller.MoreFunBtn = Make("MoreFunBtn");
		controller.SupportUsBtn = Make("SupportUsBtn", active: false);
		// Neither camera is tagged MainCamera, so Camera.main is the Main Camera made under the
		// player.
		controller.cameraArray = new[] { Make("Camera0"), Make("Camera1") };
		foreach (var camera in controller.cameraArray) camera.AddComponent<Camera>();
		controller.storyCamera = Make("StoryCamera", 0, 20, -20);
		controller.storyCamera.AddComponent<Camera>();
		controller.cameraDest = Make("CameraDest", 0, 5, -5);
		controller.winCheckpoint = Make("WinCheckpoint", 0, 0, 50);
		controller.winCheckpoint.AddComponent<GameWin>();

		var player = Make("Player");
		player.tag = "Player";
		var playerControll = player.AddComponent<PlayerControll>();
		var sponning = player.AddComponent<Sponning>();
		// CharacterController is a Collider here, so touch passes it as the OnTriggerEnter
		// argument.
		player.AddComponent<CharacterController>();
		player.AddComponent<Animation>();
		player.AddComponent<AudioSource>();
		playerControll.walkClip = Clip("walk", 1);
		playerControll.runClip = Clip("run", 1);
		playerControll.attackClip = Clip("attack", 1);
		// Spawn1 to Spawn10 stand at x = 10, 20, ..., 100 and are added to mySpons in that order;
		// mySpons must already exist.
		for (int i = 1; i <= 10; i++) sponning.mySpons.Add(Make("Spawn" + i, 10 * i, 0, 0).transform);
		Make("Pivot", 0, 0, -2, player);
		playerControll.joystickCircle = Make("Joystick").AddComponent<JoystickCircle>();
		playerControll.helpScreenItems = Enumerable.Range(1, 3).Select(i => Make("HelpItem" + i, active: false)).ToArray();
		// As the player's child at local (0, 2, -6), the camera follows the player's position.
		var mainCamera = Make("Main Camera", 0, 2, -6, player);
		mainCamera.tag = "MainCamera";
		mainCamera.AddComponent<Camera>();

		var gate = Make("Gate", 0, 0, 20);
		gate.AddComponent<AnimationOnTrigger>().aniClip = new AnimationClip { name = "GateOpen" };
		gate.AddComponent<Animation>();
		gate.AddComponent<AudioSource>().clip = Clip("GateSound", 1.5f);
		// Its SphereCollider is enabled, so touch Gate is not skipped.
		gate.AddComponent<SphereCollider>();
	}
}
