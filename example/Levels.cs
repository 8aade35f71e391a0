// The game's levels in load order, each built as its scene would hold it.
using UnityEngine;

public static class Levels {
	public static void Add(){
		// Each entry pairs a level's name with the builder that Engine.Frame runs after emptying
		// GameObject.all; the list index is what Application.loadedLevel reports, so Menu is 0,
		// Level1 is 1 and End is 2.
		Engine.levels.Add(("Menu", () => Make("Title", 0, 0, 0).AddComponent<clickToStart>()));
		Engine.levels.Add(("Level1", Level1));
		Engine.levels.Add(("End", () => Make("End", 0, 0, 0).AddComponent<ClickToRestart>()));
	}

	/// <summary>
	/// Sets the position in world space and then only links the parent; a null parent leaves
	/// transform.parent null.
	/// </summary>
	static GameObject Make(string name, float x, float y, float z, GameObject parent = null){
		var made = new GameObject(name);
		made.transform.position = new Vector3(x, y, z);
		made.transform.parent = parent?.transform;
		return made;
	}

	// A box that can be clicked and coloured, holding an on and locked state.
	static GameObject Switch(string name, float x, float z){
		var made = Make(name, x, 1, z);
		made.AddComponent<Activatable>();
		made.AddComponent<Renderer>();
		// Clicks reach a switch through this box, because Physics.Raycast tests only BoxColliders,
		// each a unit cube around its position.
		made.AddComponent<BoxCollider>();
		return made;
	}

	static GameObject Door(string name, float x, float z){
		// The leaves sit one unit either side of the door, and the tests look them up by the names
		// "door left" and "door right" under it.
		var door = Make(name, x, 1, z);
		Make("door left", x - 1, 1, z, door);
		Make("door right", x + 1, 1, z, door);
		return door;
	}

	static AudioClip Clip(string name){
		// The name is what AudioSource.played records when the clip plays, and what Show prints
		// and the tests look for.
		return new AudioClip { name = name };
	}

	/// <summary>
	/// Only builds the level, since Engine.Frame calls Start and Update from the next frame, so
	/// every field set below is in place before any script reads it.
	/// </summary>
	static void Level1(){
		var fat = Make("Fat", 0, 1, 0);
		var fatWalker = fat.AddComponent<FPSWalker>();
		fat.AddComponent<BoxCollider>();
		var thin = Make("Thin", 3, 1, 0);
		var thinWalker = thin.AddComponent<FPSWalker>();
		thin.AddComponent<BoxCollider>();

		var camera = Make("Main Camera", 0, 0, 0);
		camera.transform.eulerAngles = new Vector3(35.26439f, 45, 0);
		// The level's only Camera, so Program.Pixel, which takes the first Camera in
		// GameObject.all, maps positions to click pixels through it.
		camera.AddComponent<Camera>();
		camera.AddComponent<CrosshairClicker>().m_useCrosshair = false;
		var cameras = Make("Camera Switch", 0, 0, 0).AddComponent<cameraSwitch>();
		cameras.fatGuy = fatWalker;
		cameras.thinGuy = thinWalker;
		cameras.fatCam = fat.transform;
		cameras.thinCam = thin.transform;
		cameras.cam = camera.transform;

		var doorSwitch = Switch("Door Switch", 0, 4);
		doorSwitch.AddComponent<ActivationToggle2>();
		doorSwitch.AddComponent<ActivationColorizer>();
		var door = doorSwitch.AddComponent<OpenDualDoor>();
		door.door = Door("Door", 0, 10);
		door.sound = Clip("door");
		// Component.audio looks for an AudioSource on the same object, so this is the speaker for
		// the door switch's scripts.
		doorSwitch.AddComponent<AudioSource>();

		var zapSwitch = Switch("Zap Switch", -6, -1);
		// The tests expect the lock button, given this switch as butt, to unlock it and to lock it
		// again on its next press.
		zapSwitch.GetComponent<Activatable>().StartLocked = true;
		zapSwitch.AddComponent<ActivationToggle>();
		zapSwitch.AddComponent<ActivationColorizer>();
		var lockButton = Switch("Lock Button", -3, -3);
		lockButton.AddComponent<ActivationToggle>();
		lockButton.AddComponent<ActivationColorizer>();
		lockButton.AddComponent<ButtonLock>().butt = zapSwitch.transform;

		// Splice moves this light, and the tests expect it back at exactly (-6.32, 4.3) when the
		// splice is off, so change both together.
		var zapLight = Make("Zap Light", -6.32f, 2, 4.3f);
		zapLight.AddComponent<Light>();
		var zapPlane = Make("Zap Plane", -5, 1, 3.5f);
		zapPlane.AddComponent<Renderer>();
		var zapper = Make("Zapper", -5, 2, 3);
		zapper.AddComponent<Light>();
		var shocking = zapper.AddComponent<ShockingEffect>();
		shocking.m_zapPlane = zapPlane.transform;
		shocking.m_secondLight = zapLight.transform;

		var joints = new Transform[3];
		for (int i = 0; i < 3; i++) {
			var joint = Make("Joint " + (i + 1), -6, 0, i);
			joint.AddComponent<Activatable>();
			joint.AddComponent<ActivationColorizer>();
			joint.AddComponent<Renderer>();
			joints[i] = joint.transform;
		}

		var wire = Make("Wire", -2, 0, 6);
		wire.AddComponent<Activatable>();
		wire.AddComponent<ActivationColorizer>();
		wire.AddComponent<Renderer>();
		var spliceJoint = Make("Splice Joint", -2, 2, 3);
		// The tests read 290 here while the splice is off and 0 once it is connected.
		spliceJoint.transform.eulerAngles = new Vector3(290, 0, 0);
		var splice = Switch("Splice", -2, 3);
		splice.AddComponent<ActivationToggle2>();
		var spliceScript = splice.AddComponent<Splice>();
		spliceScript.m_joint = spliceJoint.transform;
		spliceScript.m_zapLight = zapLight.transform;
		var link = splice.AddComponent<ColorLink>();
		link.m_powerSource = zapSwitch.transform;
		link.m_nextWire = wire.transform;

		var zapperSwitch = zapSwitch.AddComponent<ZapperSwitch>();
		zapperSwitch.m_zapper = zapper.transform;
		zapperSwitch.m_firstJoint = joints[0];
		zapperSwitch.m_secondJoint = joints[1];
		zapperSwitch.m_thirdJoint = joints[2];
		zapperSwitch.m_splice = splice.transform;

		var gateSwitch = Switch("Gate Switch", 4, 4);
		gateSwitch.AddComponent<ActivationToggle>();
		var gate = gateSwitch.AddComponent<OpenDualDoorCustom>();
		gate.door = Door("Gate", 6, 10);
		gate.sound = Clip("gate");
		gate.splice = splice.transform;
		gateSwitch.AddComponent<AudioSource>();

		// After the camera switch, so that its Update can't undo the trap's within a frame.
		var trapSwitch = Switch("Trap Switch", 6, -3);
		trapSwitch.AddComponent<ActivationToggle>();
		var trap = trapSwitch.AddComponent<stopUser>();
		trap.user = fat;
		trap.sound = Clip("alarm");
		trapSwitch.AddComponent<AudioSource>();

		var fatPlatform = Make("Fat Platform", 0, 1, 14);
		var thinPlatform = Make("Thin Platform", 6, 1, 14);
		var timer = Make("Timer", 30, 45, 60);
		var levelTimer = timer.AddComponent<LevelTimer>();
		// The tests expect this text to go from Gold through Silver and Bronze to Failure as level
		// time passes.
		levelTimer.timer = timer.AddComponent<GUIText>();
		levelTimer.sound1 = Clip("gold");
		levelTimer.sound2 = Clip("silver");
		levelTimer.sound3 = Clip("bronze");
		levelTimer.sound4 = Clip("failure");
		timer.AddComponent<AudioSource>();

		var done = Make("Level", 0, 0, 0).AddComponent<LevelDone>();
		done.fatGuy = fat.transform;
		done.fatPlatform = fatPlatform.transform;
		done.thinGuy = thin.transform;
		done.thinPlatform = thinPlatform.transform;
		done.pic = new Texture2D(64, 64) { name = "medal" };
		// Loaded by name, so it must match an entry in Add; an unknown name only prints an error
		// and the level stays.
		done.level = "End";
		done.timer = timer.transform;
	}
}
