/*
 * Scenario tests that build small puzzle scenes from code, advance simulated time through Host,
 * and assert on positions, flags, materials, playing sounds and log lines. Static helpers create
 * the recurring pieces: trigger or solid boxes, unit bodies with rigidbodies, two-point movers,
 * renderer tracks, jump pads and tagged prefabs. Each test wires components through their public
 * fields. It then alternates actions (messages, key presses, teleporting objects) with Host.Frame
 * or Host.Run, so trigger and timed behaviour can happen before the checks. Every test ends by
 * calling NoErrors.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PuzzleMachineTests : GameTest
{

	/// <summary>
	/// Creates a named, tagged object at a position with a box collider of the given size. The
	/// collider is a trigger by default, so callers that want a solid block must pass false, as
	/// Body and the Glass and Wall zones do.
	/// </summary>
	static GameObject Zone(string name, Vector3 at, Vector3 size, bool trigger = true, string tag = "Untagged")
	{
		GameObject go = Scene.Obj(name, tag, at: at);
		Scene.Box(go, size, trigger);
		return go;
	}

	/// <summary>A solid box (unit unless sized) with a Rigidbody, gravity off, kinematic unless asked.</summary>
	static GameObject Body(string name, Vector3 at, string tag = "Untagged", bool kinematic = true, Vector3? size = null)
	{
		GameObject go = Zone(name, at, size ?? Vector3.one, false, tag);
		Rigidbody body = go.AddComponent<Rigidbody>();
		body.isKinematic = kinematic;
		body.useGravity = false;
		return go;
	}

	/// <summary>
	/// Builds a mover whose target is a separate empty object at the open position. Forward and
	/// reverse speeds are equal, so opening and closing take the same time, and the tests' run
	/// lengths rely on them.
	/// </summary>
	static animateToTarget Mover(string name, Vector3 at, Vector3 to)
	{
		animateToTarget a = Scene.Obj<animateToTarget>(name, at: at);
		a.target = Scene.Obj(name + "Target", at: to);
		a.moveSpeed = a.reverseSpeed = 10f;
		return a;
	}

	/// <summary>
	/// Creates an empty parent with pieces MeshRenderer children named name0, name1 and so on, so
	/// switch tests can read GetChild(i).renderer.material for each segment.
	/// </summary>
	static Transform Track(string name, int pieces)
	{
		Transform t = Scene.Obj(name).transform;
		for (int i = 0; i < pieces; i++) Scene.Obj<MeshRenderer>(name + i, parent: t);
		return t;
	}

	/// <summary>
	/// Folds an angle so a reading just under 360 from eulerAngles compares as a small negative
	/// value against 0. For example, 359.9 becomes -0.1 and 270 becomes -90, while 90 stays 90;
	/// inputs in [0, 360) give results in (-180, 180].
	/// </summary>
	static float Wrap(float angle) { angle %= 360f; return angle > 180f ? angle - 360f : angle; }


	[Fact]
	public void Z10_RoomDoorPuzzle()
	{
		// Both plates must be active before the doors open; afterwards the lock zone and the dock
		// each clear the first-plate flag, and the doors follow.
		room01 room = Scene.Obj<room01>("Room");
		animateToTarget door1 = Mover("Door1", V(10, 0, 0), V(10, 3, 0)), door2 = Mover("Door2", V(12, 0, 0), V(12, 3, 0));
		active plate1 = Scene.Obj<active>("Plate1"), plate2 = Scene.Obj<active>("Plate2");
		room.object1 = plate1.gameObject;
		room.object2 = plate2.gameObject;
		room.objectsToUnlock = new[] { door1.gameObject, door2.gameObject };
		GameObject lockZone = Zone("LockZone", V(0, 0, 5), V(2, 2, 2));
		lockZone.AddComponent<lockDoorTrigger>().lockObject = room.gameObject;
		GameObject dock = Zone("Dock", V(0, 0, 10), Vector3.one, false);
		dock.AddComponent<lockDockOnPlayer>().doorToLock = room.gameObject;
		GameObject player = Body("Player", V(0, 0, -5), "Player");

		// With only one plate active, obj1 is set but door1 must still be closed.
		plate1.Activate();
		Host.Run(1f);
		Assert.True(room.obj1 && !room.obj2);
		Near(V(10, 0, 0), door1.transform.position);

		plate2.Activate();
		Host.Run(1f);
		Near(V(10, 3, 0), door1.transform.position);
		Near(V(12, 3, 0), door2.transform.position);

		// Teleporting the player body into the lock zone must set lockAll, clear obj1 and send
		// door2 back down.
		player.transform.position = lockZone.transform.position;
		Host.Run(1f);
		Assert.True(room.lockAll && !room.obj1);
		Near(V(12, 0, 0), door2.transform.position);

		room.debugOpenCL(); // a locked room keeps obj1 as set, so the dock's clear shows
		Host.Run(1f);
		Near(V(12, 3, 0), door2.transform.position);
		// Placing the player in the solid dock must clear obj1 again and close door1.
		player.transform.position = dock.transform.position;
		Host.Run(1f);
		Assert.False(room.obj1);
		Near(V(10, 0, 0), door1.transform.position);
		NoErrors();
	}

	[Fact]
	public void Z11_DoorDrawerLiftOnInteract()
	{
		// The door, the drawer handle and the two lift buttons are all tagged interact and are
		// driven by the same activate message; a second activate reverses the door and drawer.
		doorOpenOnInteract door = Scene.Obj<doorOpenOnInteract>("Door", "interact");
		// The door turns a separate hinge object, so its angle is read from the hinge and not from
		// the door.
		Transform hinge = (door.pivotToRotate = Scene.Obj("Hinge")).transform;
		actionDescribe says = door.gameObject.AddComponent<actionDescribe>();
		drawOpen drawer = Scene.Obj<drawOpen>("DrawerHandle", "interact");
		Transform cabinet = Scene.Obj("Cabinet", at: V(5, 0, 0)).transform;
		drawer.parentToPull = Scene.Obj("Drawer", parent: cabinet, at: V(5, 1, 0));
		drawer.pullOutAmount = 0.5f;
		animateOff lift = Scene.Obj<animateOff>("Lift");
		liftButton[] buttons = new liftButton[2];
		for (int i = 0; i < 2; i++)
		{
			buttons[i] = Scene.Obj<liftButton>("LiftButton" + i, "interact");
			buttons[i].liftObject = lift.gameObject;
			// Floor targets sit at y 5 for button 0 and y 10 for button 1 (5 * i + 5).
			buttons[i].floorToTravelTo = Scene.Obj("Floor" + i, at: V(0, 5 * i + 5, 0));
		}
		// One frame lets actionDescribe settle on default before anything is used.
		Host.Frame();
		Assert.Equal("default", says.currentAction);

		door.SendMessage("activate");
		drawer.SendMessage("activate");
		buttons[1].SendMessage("activate");
		// After this run every motion must be complete: hinge at 90, drawer moved by pullOutAmount
		// 0.5 from x 5 to 5.5, and lift at button 1's floor.
		Host.Run(1.1f);
		Assert.Equal(90f, hinge.eulerAngles.y, 1);
		Assert.Equal("opened", says.currentAction);
		Near(V(5.5f, 1, 0), drawer.parentToPull.transform.position);
		Near(V(0, 10, 0), lift.transform.position);
		Assert.False(buttons[1].isAtOrigin);

		door.SendMessage("activate");
		drawer.SendMessage("activate");
		buttons[0].SendMessage("activate");
		Host.Run(1.1f);
		// Wrap lets a closed hinge that reads just under 360 compare with 0.
		Assert.Equal(0f, Wrap(hinge.eulerAngles.y), 1);
		Assert.Equal("default", says.currentAction);
		Near(V(5, 1, 0), drawer.parentToPull.transform.position);
		Near(V(0, 5, 0), lift.transform.position);
		NoErrors();
	}

	[Fact]
	public void Z12_TrackSwitchFlipsRedBlue()
	{
		// Separate Material instances let Assert.Same tell which colour a renderer holds.
		Material red = new Material(), blue = new Material(), grey = new Material();
		animateToTarget redBridge = Mover("RedBridge", V(0, 0, 0), V(0, 2, 0)), blueBridge = Mover("BlueBridge", V(5, 0, 0), V(5, 2, 0));
		switchFlipper flipper = Scene.Obj<switchFlipper>("TrackSwitch");
		// The shared runners have two pieces and each coloured track has one, matching the
		// GetChild indices used below.
		flipper.runners = Track("Runners", 2);
		flipper.redRunners = Track("RedRunners", 1);
		flipper.blueRunners = Track("BlueRunners", 1);
		flipper.redMat = red;
		flipper.blueMat = blue;
		flipper.greyMat = grey;
		flipper.redObjectActivates = new[] { redBridge.transform, Scene.Obj("RedSign").transform };
		flipper.blueObjectActivates = new[] { blueBridge.transform };
		sendMessageOnInteract lever = Scene.Obj<sendMessageOnInteract>("Lever", "interact");
		lever.target = flipper.transform;
		// The lever forwards switchPolarity to the flipper when it receives activate.
		lever.messageToSend = "switchPolarity";

		// Before any input the flipper must be red: red bridge raised, blue bridge lowered, shared
		// runners red and blue runners grey.
		Host.Run(0.5f);
		Near(V(0, 2, 0), redBridge.transform.position);
		Near(V(5, 0, 0), blueBridge.transform.position);
		Assert.Same(red, flipper.runners.GetChild(1).renderer.material);
		Assert.Same(grey, flipper.blueRunners.GetChild(0).renderer.material);

		// One flip switches to blue: the bridges swap, the shared runners turn blue and the red
		// runners turn grey.
		lever.SendMessage("activate");
		Host.Run(0.5f);
		Assert.False(flipper.isRed);
		Near(V(0, 0, 0), redBridge.transform.position);
		Near(V(5, 2, 0), blueBridge.transform.position);
		Assert.Same(blue, flipper.runners.GetChild(0).renderer.material);
		Assert.Same(grey, flipper.redRunners.GetChild(0).renderer.material);

		// Back to red: the red tracks take their colour again and the blue ones go grey.
		lever.SendMessage("activate");
		Host.Run(0.5f);
		Assert.Same(red, flipper.redRunners.GetChild(0).renderer.material);
		Assert.Same(grey, flipper.blueRunners.GetChild(0).renderer.material);
		NoErrors();
	}

	[Fact]
	public void Z13_TimedBarrierButton()
	{
		// When the button opens it, the barrier drops by 3; timeToEnable is 2.
		animateToTarget barrier = Mover("Barrier", V(0, 0, 0), V(0, -3, 0));
		barrierTimer button = Scene.Obj<barrierTimer>("BarrierButton", "interact");
		button.barrier = barrier;
		button.timeToEnable = 2f;
		Host.Frame();

		// Within 1 s of activate, the button must be on and the barrier fully lowered.
		button.SendMessage("activate");
		Host.Run(1f);
		Assert.True(button.on);
		Near(V(0, -3, 0), barrier.transform.position);

		// A second activate comes 1 s in. Another 1.5 s later (2.5 s after the first), the button
		// must be off, the barrier back up, and the log must hold exactly two trigger hit lines,
		// matching the two activate messages.
		button.SendMessage("activate");
		Host.Run(1.5f);
		Assert.False(button.on);
		Near(V(0, 0, 0), barrier.transform.position);
		Assert.Equal(2, Host.log.Count(l => l == "Log: trigger hit"));
		NoErrors();
	}

	[Fact]
	public void Z14_JumpPadElevatorClimb()
	{
		// This test uses the level scene's player, and the achievements object is created with its
		// tag before the first frame.
		Scene.LevelScene level = Scene.Level();
		Transform player = level.player.transform;
		Scene.Obj<SteamStatsAndAchievements>("Steam", "steamObj");
		GameObject stand = Scene.Obj("PadStand", at: V(0, 0.5f, 10));
		CL_propelPlayer pad = Pad("JumpPad", V(0, 0.5f, 10));
		// Parenting the pad under a stand lets a lockActive broadcast on the stand reach the pad
		// as a child.
		pad.transform.parent = stand.transform;
		pad.canBeRotated = true;
		animateUVs scroll = pad.visualRenderer.GetComponent<animateUVs>();
		Host.Frame();

		// Standing on the pad before it is unlocked must neither launch the player nor unlock
		// anything.
		player.position = V(0, 1, 10);
		Host.Run(0.2f);
		Assert.Empty(SteamStatsAndAchievements.unlocked);
		// The player steps off first, so that being placed back on the pad counts as a fresh entry
		// into its trigger.
		player.position = V(0, 1, 0);
		Host.Frame();
		// BroadcastMessage is called directly, and the asserts expect the pad enabled, its UV
		// scroller on and its active material set without waiting a frame.
		stand.BroadcastMessage("lockActive");
		Assert.True(pad.isEnabled && scroll.isOn);
		Assert.Same(pad.activeMat, pad.visualRenderer.material);

		player.position = V(0, 1, 10);
		Host.Run(0.2f);
		// Within 0.2 s the launch must carry the player past z 15 and above y 1.5, unlock
		// jumpPadUsed, play JumpPad2 and scroll the glow texture.
		Assert.True(player.position.z > 15f && player.position.y > 1.5f, player.position.ToString());
		Assert.Contains("jumpPadUsed", SteamStatsAndAchievements.unlocked);
		Assert.True(AudioController.IsPlaying("JumpPad2"));
		Assert.True(pad.visualRenderer.material.GetTextureOffset("_MainTex").x > 0f);

		// After activate, a non-kinematic crate on the pad must receive (50, 10, 0) in one frame,
		// along x rather than the z the player was sent, with canBeRotated set.
		pad.SendMessage("activate");
		Rigidbody crate = Body("Crate", V(0, 0.5f, 10), kinematic: false).rigidbody;
		Host.Frame();
		Near(V(50, 10, 0), crate.velocity);

		Host.Run(1.5f);
		// Rotating -90 about x points the updraft's forward axis straight up: (0, 0, 1) becomes
		// (0, 1, 0).
		CL_Elevator updraft = Scene.Obj<CL_Elevator>("Updraft", at: V(20, 1, 0));
		updraft.transform.rotation = Quaternion.Euler(-90f, 0f, 0f);
		Scene.Box(updraft.gameObject, V(2, 2, 2), true);
		Host.Frame();
		// Inside the 2x2x2 updraft the player must rise above y 3 within 0.1 s.
		player.position = V(20, 1, 0);
		Host.Run(0.1f);
		Assert.True(player.position.y > 3f, player.position.ToString());

		// A kinematic box in a climb trigger at (-20, 1, 0) must end at (-21, 2, 0) after 10.1 s,
		// one unit higher and one unit further along -x.
		GameObject ledge = Zone("Ledge", V(-20, 1, 0), V(2, 2, 2));
		ledge.AddComponent<climbTrigger>();
		GameObject box = Body("Box", V(-20, 1, 0));
		Host.Run(10.1f);
		Near(V(-21, 2, 0), box.transform.position);
		NoErrors();
	}

	/// <summary>
	/// Builds a 2x1x2 trigger pad with a child glow renderer that carries animateUVs, plus two
	/// separate materials, so tests can read pad state by material identity and the scroller's
	/// isOn.
	/// </summary>
	static CL_propelPlayer Pad(string name, Vector3 at)
	{
		CL_propelPlayer pad = Zone(name, at, V(2, 1, 2)).AddComponent<CL_propelPlayer>();
		pad.visualRenderer = Scene.Obj<MeshRenderer>(name + "Glow", parent: pad.transform);
		pad.visualRenderer.gameObject.AddComponent<animateUVs>();
		pad.activeMat = new Material();
		pad.inactiveMat = new Material();
		return pad;
	}

	[Fact]
	public void Z14_JumpPadLockSwitchesAndPlayer2()
	{
		Scene.LevelScene level = Scene.Level();
		// A second character tagged Player2 with its own motor checks that the pad pushes whoever
		// stands on it, not only the level's player.
		GameObject player2 = Scene.Obj("Player2", "Player2", at: V(5, 1, 0));
		player2.AddComponent<CharacterController>();
		CharacterMotor motor2 = player2.AddComponent<CharacterMotor>();
		CL_propelPlayer forced = Pad("ForcedPad", V(0, 0.5f, 10)), locked = Pad("LockedPad", V(10, 0.5f, 10));
		forced.forceAlwaysEnabled = true;
		// forceAlwaysEnabled takes effect after a delay: the pad is not enabled after one frame
		// but is within 0.3 s, while the plain pad stays off.
		Host.Frame();
		Assert.False(forced.isEnabled);
		Host.Run(0.3f);
		Assert.True(forced.isEnabled && forced.visualRendererScroller.isOn && !locked.isEnabled);

		// The forced pad ignores lockInactive; the plain pad, turned on and then off, ends
		// disabled with its scroller stopped and its inactive material.
		forced.BroadcastMessage("lockInactive");
		locked.BroadcastMessage("lockActive");
		locked.BroadcastMessage("lockInactive");
		Assert.True(forced.isEnabled && !locked.isEnabled && !locked.visualRendererScroller.isOn);
		Assert.Same(locked.inactiveMat, locked.visualRenderer.material);

		// On the disabled pad the crate gets no velocity. On the forced pad, player2's motor gets
		// z velocity 50 while the level player's motor stays at zero.
		Rigidbody crate = Body("Crate", V(10, 0.5f, 10), kinematic: false).rigidbody;
		player2.transform.position = V(0, 1, 10);
		Host.Frame();
		Assert.Equal(Vector3.zero, crate.velocity);
		Assert.Equal(50f, motor2.movement.velocity.z, 3);
		Assert.Equal(Vector3.zero, level.player.GetComponent<CharacterMotor>().movement.velocity);
		Assert.True(AudioController.IsPlaying("JumpPad2"));
		NoErrors();
	}

	[Fact]
	public void Z15_TeleporterAndSpawners()
	{
		// Entering the teleporter zone must move a body to the exit and give it the exit's yaw of
		// 90.
		GameObject gate = Zone("Teleporter", V(0, 0, 0), V(2, 2, 2));
		Transform exit = Scene.Obj("Exit", at: V(50, 2, 0)).transform;
		exit.rotation = Quaternion.Euler(0f, 90f, 0f);
		gate.AddComponent<teleporter>().target = exit;
		GameObject crate = Body("Crate", V(0, 0, -5));

		// Tagging the prefabs ball, bomb and shell lets the clones be counted by tag.
		GameObject ball = Prefab("Ball", "ball"), bomb = Prefab("Bomb", "bomb"), shell = Prefab("Shell", "shell");
		shell.AddComponent<randomImpulse>();
		spawnObjectOnActivate dispenser = Scene.Obj<spawnObjectOnActivate>("Dispenser", at: V(0, 0, 20));
		dispenser.objectToSpawn = ball;
		dispenser.spawnRotated = Quaternion.identity;
		spawnOnStart sticks = Scene.Obj<spawnOnStart>("SticksSpawner");
		// With spawnAwayFromOrigin, the vSticks clone must sit at (10, 10, 10) after the first
		// frame and at the origin 1.5 s later.
		sticks.objectToSpawn = Host.CreatePrefab("vSticks");
		sticks.spawnAwayFromOrigin = true;
		spawnRandom hopper = Scene.Obj<spawnRandom>("Hopper", at: V(0, 5, 0));
		hopper.objectList = new[] { ball, bomb };
		hopper.spawnOnStart = true;
		hopper.interval = 1f;
		spawnWithForce cannon = Scene.Obj<spawnWithForce>("Cannon", at: V(0, 0, -20));
		cannon.objectToSpawn = shell;

		Host.Frame();
		GameObject stickClone = GameObject.Find("vSticks(Clone)");
		Near(V(10, 10, 10), stickClone.transform.position);
		crate.transform.position = gate.transform.position;
		// Two activates spawn two balls at the dispenser; with the hopper's spawn, exactly three
		// ball or bomb objects must exist after the run.
		dispenser.SendMessage("activate");
		dispenser.SendMessage("activate");
		cannon.SendMessage("spawn");
		Host.Run(1.5f);

		Near(exit.position, crate.transform.position);
		Assert.Equal(90f, crate.transform.eulerAngles.y, 1);
		Near(Vector3.zero, stickClone.transform.position);
		GameObject[] spawned = GameObject.FindGameObjectsWithTag("ball").Concat(GameObject.FindGameObjectsWithTag("bomb")).ToArray();
		Assert.Equal(3, spawned.Length);
		Assert.Equal(2, spawned.Count(s => s.transform.position == dispenser.transform.position));
		// The one tagged object away from the dispenser comes from the hopper and must carry (0,
		// 0, 0.4); the shell clone must carry (0.4, 0.8, 2).
		Near(V(0, 0, 0.4f), spawned.Single(s => s.transform.position != dispenser.transform.position).rigidbody.velocity, 0.001f);
		Near(V(0.4f, 0.8f, 2), GameObject.Find("Shell(Clone)").rigidbody.velocity, 0.001f);
		NoErrors();
	}

	/// <summary>
	/// Creates a prefab through Host with the given tag and a rigidbody with gravity off, so clones
	/// do not fall before their positions are checked.
	/// </summary>
	static GameObject Prefab(string name, string tag)
	{
		GameObject p = Host.CreatePrefab(name);
		p.tag = tag;
		p.AddComponent<Rigidbody>().useGravity = false;
		return p;
	}

	[Fact]
	public void Z16_RotatingRoom()
	{
		Scene.LevelScene level = Scene.Level();
		rotateRoom room = Scene.Obj<rotateRoom>("Room");
		room.moveSpeed = 90f; // degrees per second: a quarter turn in 1 s
		Host.Frame();

		// Pressing P must start a quarter turn at once: the player is disabled, canRotate is false
		// and the move sound plays.
		Press(KeyCode.P);
		Assert.True(level.player.disablePlayer && !room.canRotate);
		Assert.True(AudioController.IsPlaying("LargePlatformMove"));
		Press(KeyCode.O); // ignored while turning
		Host.Run(1f);
		// After 1 s the turn is done: z reads 90 and the stop sound has replaced the move sound,
		// but the player stays disabled until some time in the next 2 s.
		Assert.Equal(90f, room.transform.eulerAngles.z, 1);
		Assert.True(room.canRotate && AudioController.IsPlaying("LargePlatformStop"));
		Assert.False(AudioController.IsPlaying("LargePlatformMove"));
		Assert.True(level.player.disablePlayer);
		Host.Run(2f);
		Assert.False(level.player.disablePlayer);

		// O turns the room back, and Wrap lets a z reading just under 360 compare with 0.
		Press(KeyCode.O);
		Host.Run(1.1f);
		Assert.Equal(0f, Wrap(room.transform.eulerAngles.z), 1);

		// A room pad showing its colour turns its room forward, waiting for the running turn to end.
		rotateRoomPad pad = Scene.Obj<rotateRoomPad>("RoomPad");
		pad.rotateRoom = room.gameObject;
		pad.colourLookingFor = "red";
		canColour shown = pad.gameObject.AddComponent<canColour>();
		shown.currentColourString = "red";
		// Red shows for 0.5 s and then blue, and the room must end exactly one quarter turn
		// forward, at 90.
		Host.Run(0.5f);
		shown.currentColourString = "blue";
		Host.Run(1f);
		Assert.Equal(90f, room.transform.eulerAngles.z, 1);
		NoErrors();
	}

	[Fact]
	public void Z17_RidePlatforms()
	{
		// The ferry is a 6x1x6 non-kinematic body tagged platform, moving +x at 2 with
		// stickVelocity; its child deck trigger carries the cube and player components.
		GameObject ferry = Body("Ferry", V(0, 0, 0), "platform", false, V(6, 1, 6));
		ferry.rigidbody.velocity = V(2, 0, 0);
		ferry.AddComponent<stickVelocity>();
		GameObject deck = Zone("Deck", V(0, 1.5f, 0), V(6, 2, 6));
		deck.transform.parent = ferry.transform;
		deck.AddComponent<makeCubesChildrenOfObject>();
		deck.AddComponent<platformPlayerStick>().platform = ferry;
		// The player starts at (-2, 1, -2); after 1 s at 2 units per second it must be at (0, 1,
		// -2), parented to the ferry.
		GameObject player = Body("Player", V(-2, 1, -2), "Player");
		player.AddComponent<feetForPlatform>();
		GameObject crate = Body("Crate", V(2, 1, 2), kinematic: false);
		GameObject cube1 = Body("Cube1", V(-2, 2, 2), "pickUp", false), cube2 = Body("Cube2", V(2, 2, -2), "pickUp", false);
		GameObject stone = Body("Stone", V(0, 2, 0), kinematic: false);

		Host.Run(1f);
		Assert.Same(ferry.transform, player.transform.parent);
		Near(V(0, 1, -2), player.transform.position, 0.1f);
		Near(V(2, 0, 0), player.rigidbody.velocity);
		Near(V(2, 0, 0), cube1.rigidbody.velocity);
		Near(V(2, 0, 0), cube2.rigidbody.velocity);
		Near(V(2, 0, 0), crate.rigidbody.velocity);
		// The player, both pickUp cubes and the crate must share the ferry's velocity, while the
		// stone stays still.
		Near(Vector3.zero, stone.rigidbody.velocity);

		// Another body leaving the deck does not stop the player riding.
		stone.transform.position = V(0, 2, 30);
		Host.Run(0.2f);
		Near(V(2, 0, 0), player.rigidbody.velocity);
		Assert.True(deck.GetComponent<platformPlayerStick>().playerInside);

		// Leaving the deck must unparent the player and zero its velocity.
		player.transform.position = V(0, 1, 30);
		Host.Run(0.2f);
		Assert.Null(player.transform.parent);
		Assert.Equal(Vector3.zero, player.rigidbody.velocity);

		// The second rig is a kinematic, platform-tagged lift that rises 5 when the switch
		// activates, with a child platformNull that carries riders.
		active liftSwitch = Scene.Obj<active>("LiftSwitch");
		animateToTarget lift = Mover("Lift", V(20, 0, 0), V(20, 5, 0));
		lift.tag = "platform";
		Scene.Box(lift.gameObject, V(4, 1, 4));
		lift.gameObject.AddComponent<Rigidbody>().isKinematic = true;
		movingPlatform mover = lift.gameObject.AddComponent<movingPlatform>();
		mover.target = lift.gameObject;
		mover.triggerObject = liftSwitch.gameObject;
		mover.platformNull = Scene.Obj("LiftNull", parent: lift.transform, at: V(20, 0, 0));
		// The rider has canMoveOnPlatform and a sideways velocity of 1; the box is a pickUpObject
		// with mass 4.
		GameObject rider = Body("Rider", V(19, 1, 0));
		rider.rigidbody.velocity = V(1, 0, 0);
		rider.AddComponent<canMoveOnPlatform>();
		GameObject box = Body("Box", V(21, 1, 0), kinematic: false);
		box.rigidbody.mass = 4f;
		box.AddComponent<pickUpObject>();
		GameObject hand = Scene.Obj("Hand", at: V(21, 6, 3));

		Host.Frame();
		liftSwitch.Activate();
		Host.Run(1f);
		// After 1 s the rider must hang under platformNull and the box under the lift, both raised
		// 5 with x unchanged, and the rider's x velocity cancelled.
		Assert.Same(mover.platformNull.transform, rider.transform.parent);
		Assert.Same(lift.transform, box.transform.parent);
		Near(V(19, 6, 0), rider.transform.position);
		Near(V(21, 6, 0), box.transform.position);
		Assert.True(rider.rigidbody.velocity.x < 0.1f);
		Assert.False(lift.isMoving);

		// pickedUpToTarget with the hand must unparent the box, halve its mass from 4 to 2, turn
		// gravity off and move it toward the hand's z of 3. drop restores mass 4 and gravity.
		box.SendMessage("pickedUpToTarget", hand);
		Host.Run(1f);
		Assert.Null(box.transform.parent);
		Assert.True(box.rigidbody.mass == 2f && !box.rigidbody.useGravity);
		Assert.True(box.transform.position.z > 1.5f, box.transform.position.ToString());
		box.SendMessage("drop");
		Assert.True(box.rigidbody.mass == 4f && box.rigidbody.useGravity);

		rider.transform.position = V(30, 6, 0);
		Host.Frame();
		Assert.Null(rider.transform.parent);
		NoErrors();
	}

	[Fact]
	public void Z18_KnockAndPhysicsHelpers()
	{
		// The hammer sits at (0, 1, 0); the relic and the rock are moved later to touch it.
		Body("Hammer", V(0, 1, 0)).AddComponent<knockRigidBody>();
		pUp relic = Body("Relic", V(0, 1, 5)).AddComponent<pUp>();
		actionDescribe label = Scene.Obj<actionDescribe>("RelicLabel");
		relic.triggerObj = label.gameObject;
		GameObject rock = Body("Rock", V(0, 1, -5));
		Zone("Glass", V(10, 0, 0), V(4, 1, 4), false, "glass");
		GameObject sinker = Body("Sinker", V(10, 1, 0), kinematic: false);
		sinker.rigidbody.useGravity = true;
		sinker.AddComponent<ignoreCollisionWithTag>().tagLookingFor = "glass";
		// The ball's front face at 20.5 moves at 4 toward the wall's face at 21.5, so contact
		// comes about 0.25 s in, between the 0.1 s and 0.5 s checks.
		GameObject ball = Body("Ball", V(20, 3, 0), kinematic: false);
		ball.rigidbody.velocity = V(4, 0, 0);
		ball.AddComponent<useGravityOnCollision>();
		ball.AddComponent<canBeDampened>();
		Zone("Wall", V(22, 3, 0), Vector3.one, false);
		Transform allCubes = Scene.Obj("allCubes").transform;
		// Two cubes are children of allCubes and the spare is not; all three fall onto the safety
		// net.
		GameObject[] cubes = { Body("Cube1", V(29, 2, 0), kinematic: false), Body("Cube2", V(31, 2, 0), kinematic: false), Body("Spare", V(30, 2, 2), kinematic: false) };
		foreach (GameObject c in cubes) c.rigidbody.useGravity = true;
		cubes[0].transform.parent = cubes[1].transform.parent = allCubes;
		Zone("SafetyNet", V(30, 0, 0), V(6, 1, 6), false).AddComponent<safetyPlatform>();
		GameObject player = Body("Player", V(40, 0, 0), "Player");
		Scene.Obj<grapplingHook>("Hook", at: V(40, 10, 0)).player = player;

		Host.Run(0.1f);
		Assert.False(ball.rigidbody.useGravity);
		Host.Run(0.4f);
		Assert.True(ball.rigidbody.useGravity);
		Assert.Equal(1f, ball.rigidbody.velocity.x, 3);

		// Moving the relic and the rock against the hammer must raise the relic and set its label
		// to opened within one frame; 0.6 s later both revert.
		relic.transform.position = V(0, 1, 0.5f);
		rock.transform.position = V(0, 1, -0.5f);
		Host.Frame();
		Assert.True(relic.isUp);
		Assert.Equal("opened", label.currentAction);
		Host.Run(0.6f);
		Assert.False(relic.isUp);
		Assert.Equal("default", label.currentAction);
		// Here the sinker still rests on the glass at y 1; only at the later check must it be
		// below 0.
		Assert.Equal(1f, sinker.transform.position.y, 2);

		Assert.Equal(V(40, 0, 0), player.transform.position);
		// Holding P for 1 s must pull the player more than 2 up toward the hook at y 10.
		Host.SetKey(KeyCode.P, true);
		Host.Run(1f);
		Host.SetKey(KeyCode.P, false);
		Assert.True(player.transform.position.y > 2f, player.transform.position.ToString());

		Host.Run(1f);
		Assert.True(sinker.transform.position.y < 0f);
		// Only the cubes under allCubes must pass through the net; the spare rests on it at y 1.
		Assert.True(cubes[0].transform.position.y < 0f && cubes[1].transform.position.y < 0f);
		Assert.Equal(1f, cubes[2].transform.position.y, 2);
		NoErrors();
	}
}
