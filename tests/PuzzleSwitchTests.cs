/*
 * Scenario tests for polarity switches, relay chains, colour sensors, locks, a keypad, pedestals,
 * reset mechanisms and colour pads, built with the shared Scene and Host helpers. Helpers build
 * unit cubes, 2x2x2 trigger zones that carry a component, active objects and movers at speed 4.
 * Use sends activate to components in order, and Move teleports an object and then runs one frame.
 * Each test wires public fields, advances time with Frame or Run, and checks flags, positions,
 * materials, sounds and log lines.
 */
using UnityEngine;
using Xunit;

public class PuzzleSwitchTests : GameTest
{
	/// <summary>A scene's own triggerFromColour script: counts the frames its colour shows.</summary>
	class colourCounter : triggerFromColour
	{
		public int count;
		/// <summary>
		/// Z4 expects 60 calls after a 1 s run with red showing, one per simulated frame, and none
		/// once blue shows.
		/// </summary>
		public override void trigger() { count++; }
	}

	/// <summary>
	/// A unit box with a non-kinematic rigidbody and gravity off, so a moved cube stays where it is
	/// placed and can still raise trigger events.
	/// </summary>
	static GameObject Cube(string name, Vector3 at, string tag = "Untagged")
	{
		GameObject c = Scene.Obj(name, tag, at: at);
		Scene.Box(c, Vector3.one);
		c.AddComponent<Rigidbody>().useGravity = false;
		return c;
	}

	/// <summary>
	/// Creates a 2x2x2 trigger box and returns the component of type T added to it, for sensors,
	/// gates and pads.
	/// </summary>
	static T Zone<T>(string name, Vector3 at) where T : Component
	{
		GameObject z = Scene.Obj(name, at: at);
		Scene.Box(z, new Vector3(2f, 2f, 2f), true);
		return z.AddComponent<T>();
	}

	static active Act(string name) { return Scene.Obj<active>(name); }

	/// <summary>
	/// Equal forward and reverse speeds of 4 make opening and closing take the same time.
	/// </summary>
	static animateToTarget Mover(string name, Vector3 from, Vector3 to)
	{
		animateToTarget m = Scene.Obj<animateToTarget>(name, at: from);
		m.target = Scene.Obj(name + "Open", at: to);
		m.moveSpeed = m.reverseSpeed = 4f;
		return m;
	}

	/// <summary>
	/// Sends activate to each component's object in argument order, with no frame in between; the
	/// keypad depends on this order.
	/// </summary>
	static void Use(params Component[] used) { foreach (Component c in used) c.SendMessage("activate"); }


	/// <summary>
	/// Teleporting by itself raises no trigger events; the frame lets enter and exit callbacks run
	/// before the caller asserts.
	/// </summary>
	static void Move(GameObject go, Vector3 to) { go.transform.position = to; Host.Frame(); }

	[Fact]
	public void Z1_PolaritySwitch()
	{
		Scene.LevelScene level = Scene.Level();
		// A player model tagged playerVis1 under the level player, with a renderer and two
		// materials, shows the player's polarity.
		visualController model = Scene.Obj<visualController>("PlayerModel", "playerVis1", level.player.transform);
		model.gameObject.AddComponent<MeshRenderer>();
		model.redMat = new Material();
		model.blueMat = new Material();
		// A separate polarityManager with an indicator covers the key-and-message path.
		polarityManager legacy = Scene.Obj<polarityManager>("LegacyPolarity");
		polarityIndicator indicator = legacy.gameObject.AddComponent<polarityIndicator>();
		indicator.indicator = Scene.Obj<GUITexture>("IndicatorTexture").gameObject;
		indicator.red = new Texture();
		indicator.blue = new Texture();
		UISprite hud = GameObject.FindGameObjectWithTag("playerPolarityHUD").GetComponent<UISprite>();
		Host.Frame();
		Assert.True(level.player.redPolarity);
		Assert.Same(model.redMat, model.renderer.material);

		// Each PC_Invert press toggles polarity at once: the light, HUD sprite and model material
		// follow, and UI GoBack plays.
		Press("PC_Invert");
		Assert.False(level.player.redPolarity);
		Assert.True(level.player.inverterLight.color == Color.blue && hud.color == Color.blue);
		Assert.Same(model.blueMat, model.renderer.material);
		Assert.True(AudioController.IsPlaying("UI GoBack"));
		Press("PC_Invert");
		Assert.True(level.player.redPolarity && level.player.inverterLight.color == Color.red && hud.color == Color.red);
		Assert.Same(model.redMat, model.renderer.material);

		// The indicator's texture follows the last setBlue or setRed message.
		Press(KeyCode.E);
		Assert.False(legacy.isBlue);
		legacy.SendMessage("setBlue");
		Assert.Same(indicator.blue, indicator.indicator.guiTexture.texture);
		Press(KeyCode.E);
		legacy.SendMessage("setRed");
		Assert.True(legacy.isBlue && indicator.indicator.guiTexture.texture == indicator.red);
	}

	[Fact]
	public void Z2_InverterGate()
	{
		Scene.LevelScene level = Scene.Level();
		CL_inverterGate gate = Zone<CL_inverterGate>("Gate", new Vector3(0f, 1f, 4f));
		GameObject player = level.player.gameObject;
		Host.Frame();
		Assert.True(level.player.redPolarity);

		// Entering the gate turns the player blue and clears canInvert; leaving and re-entering
		// while it is false changes nothing.
		Move(player, new Vector3(0f, 1f, 4f));
		Assert.False(level.player.redPolarity);
		Assert.False(gate.canInvert);
		Move(player, new Vector3(0f, 1f, 0f));
		Move(player, new Vector3(0f, 1f, 4f));
		Assert.False(level.player.redPolarity);

		// After 1 s canInvert is back, and the next entry restores red.
		Host.Run(1f);
		Assert.True(gate.canInvert);
		Move(player, new Vector3(0f, 1f, 0f));
		Move(player, new Vector3(0f, 1f, 4f));
		Assert.True(level.player.redPolarity && level.player.inverterLight.color == Color.red);
	}

	[Fact]
	public void Z3_ActivationRelays()
	{
		// Walking into a zone: activeOnEnter -> yellerScript -> two lamps; a one-shot relay opens a door;
		// customLock mirrors the zone onto a panel.
		active zone = Zone<active>("Zone", Vector3.zero);
		activeOnTagEnterTrigger presence = zone.gameObject.AddComponent<activeOnTagEnterTrigger>();
		activeOnEnter onEnter = zone.gameObject.AddComponent<activeOnEnter>();
		sendMessageOnTriggerEnter once = zone.gameObject.AddComponent<sendMessageOnTriggerEnter>();
		// All three relays react only to Player-tagged bodies, so the untagged crate below must
		// leave everything off.
		presence.tagLookingFor = onEnter.tagLookingFor = once.tagLookingFor = "Player";
		yellerScript yeller = Scene.Obj<yellerScript>("Yeller");
		onEnter.targetToSendMessage = yeller.transform;
		onEnter.messageToSend = "trigger";
		active lamp1 = Act("Lamp1"), lamp2 = Act("Lamp2"), door = Act("Door"), panel = Act("Panel");
		yeller.object1 = lamp1.transform;
		yeller.object2 = lamp2.transform;
		yeller.message1 = yeller.message2 = once.messageToSend = "Activate";
		once.target = door.transform;
		customLock mirror = Scene.Obj<customLock>("Mirror");
		mirror.objToCheck = zone;
		mirror.targetToBroadcast = panel.transform;
		mirror.messageToBroadcastWhenOn = "lockActive";
		mirror.messageToBroadcastWhenOff = "lockInactive";
		// The panel starts active, so the first frame shows the mirror turning it off while the
		// zone is inactive.
		panel.isActive = true;
		GameObject crate = Cube("Crate", new Vector3(0f, 0f, 5f));
		GameObject walker = Cube("Walker", new Vector3(0f, 0f, -5f), "Player");
		Host.Frame();
		Assert.False(panel.isActive);

		Move(crate, Vector3.zero);
		Assert.False(zone.isActive || presence.isActive || lamp1.isActive || door.isActive);
		Move(walker, Vector3.zero);
		Assert.True(zone.isActive && presence.isActive && lamp1.isActive && lamp2.isActive && door.isActive && panel.isActive);
		// Leaving clears presence. After the door is deactivated, a second entry brings presence
		// back but not the door, because the relay fires once.
		Move(walker, new Vector3(0f, 0f, -5f));
		Assert.False(presence.isActive);
		door.Deactivate();
		Move(walker, Vector3.zero);
		Assert.True(presence.isActive && !door.isActive);
		// Deactivating the zone directly must reach the panel through the mirror after one frame.
		zone.Deactivate();
		Host.Frame();
		Assert.False(panel.isActive);

		// Using a button: interactSendActivate -> switchActive -> "activate" to a switch relay and a message relay,
		// whose "die" reaches sendMessageOnDie and sendMessageOnMessage.
		interactSendActivate button = Scene.Obj<interactSendActivate>("Button", "interact");
		switchActive flip = Scene.Obj<switchActive>("Switch");
		// The switch starts off, so the first use turns it on.
		flip.isOn = false;
		button.targets = new[] { flip.transform };
		sendMessageOnInteractSwitch relay = Scene.Obj<sendMessageOnInteractSwitch>("Relay");
		relay.gameObject.AddComponent<MeshRenderer>();
		relay.onMat = new Material();
		relay.offMat = new Material();
		active bridge = Act("Bridge"), beacon = Act("Beacon"), gate = Scene.Obj<active>("Gate", "gate");
		relay.target = bridge.transform;
		relay.turnOnMessage = "Activate";
		relay.turnOffMessage = "Deactivate";
		sendMessageOnInteract alarm = Scene.Obj<sendMessageOnInteract>("Alarm");
		flip.objsToSwitch = new[] { relay.gameObject, alarm.gameObject };
		sendMessageOnDie siren = Scene.Obj<sendMessageOnDie>("Siren");
		alarm.target = siren.transform;
		alarm.messageToSend = "die";
		siren.target = beacon.transform;
		siren.messageToSend = "Activate";
		siren.sfxToPlay = "Siren1";
		sendMessageOnMessage forward = siren.gameObject.AddComponent<sendMessageOnMessage>();
		forward.tagLookingFor = "gate";
		forward.messageToSendToTarget = "Activate";
		// 0.2 s gives the relay time to show its off material before use.
		Host.Run(0.2f);
		Assert.Same(relay.offMat, relay.renderer.material);

		// One use must cascade. The switch sends activate to the relay and the alarm; the relay
		// activates the bridge. The alarm sends die to the siren, which activates the beacon,
		// plays Siren1 and, through sendMessageOnMessage, activates the gate-tagged object.
		Use(button);
		Assert.True(flip.isOn && relay.isOn && bridge.isActive && beacon.isActive && gate.isActive);
		Assert.Same(relay.onMat, relay.renderer.material);
		Assert.True(AudioController.IsPlaying("Siren1") && AudioController.IsPlaying("LaserSwitch"));
		// Using the relay directly toggles it off and sends Deactivate to the bridge.
		Use(relay);
		Assert.False(relay.isOn || bridge.isActive);
		gate.Deactivate();
		// A die right after the first must not reach the gate, while one sent after 1 s must.
		siren.SendMessage("die");
		Assert.False(gate.isActive);
		Host.Run(1f);
		siren.SendMessage("die");
		Assert.True(gate.isActive);
		Assert.DoesNotContain(Host.log, l => l.StartsWith("Error") || l.StartsWith("Exception"));
	}

	[Fact]
	public void Z4_ColourSensors()
	{
		// The sensor activates the power object only while a red body is inside; the platform
		// switch watches that power and drives the lift.
		activeByColour sensor = Zone<activeByColour>("Sensor", Vector3.zero);
		sensor.colourLookingFor = "red";
		active power = Act("PlatformPower");
		sensor.targetToActivate = power.gameObject;
		Vector3 down = new Vector3(10f, 0f, 0f), up = new Vector3(10f, 4f, 0f);
		animateToTarget lift = Mover("Platform", down, up);
		movingPlatform platform = Scene.Obj<movingPlatform>("PlatformSwitch");
		platform.gameObject.AddComponent<MeshRenderer>();
		platform.triggerObject = power.gameObject;
		platform.target = lift.gameObject;
		platform.useHighLightMat = true;
		platform.activeMat = new Material();
		platform.originalMat = new Material();
		GameObject blue = Cube("BlueCube", new Vector3(0f, 0f, 5f)), red = Cube("RedCube", new Vector3(0f, 0f, -5f));
		blue.AddComponent<canTransferColour>().colourToTransfer = "blue";
		red.AddComponent<canTransferColour>().colourToTransfer = "red";

		GameObject lamp = Scene.Obj("ColourLamp");
		canColour colour = lamp.AddComponent<canColour>();
		colour.currentColourString = "blue";
		// animateTargetsOnColour and colourCounter both watch the lamp's own canColour for red.
		animateTargetsOnColour doors = lamp.AddComponent<animateTargetsOnColour>();
		colourCounter counter = lamp.AddComponent<colourCounter>();
		doors.colourLookingFor = counter.colourLookingFor = "red";
		animateToTarget door1 = Mover("Door1", new Vector3(20f, 0f, 0f), new Vector3(20f, 3f, 0f));
		animateToTarget door2 = Mover("Door2", new Vector3(22f, 0f, 0f), new Vector3(22f, 3f, 0f));
		doors.targets = new[] { door1.gameObject, door2.gameObject };
		Host.Frame();

		// A blue cube in the zone gives no power and no trigger.
		Move(blue, Vector3.zero);
		Host.Run(0.5f);
		Assert.False(power.isActive || platform.hasTriggered);
		// The 1.5 s runs give the 4-unit lift time to reach each end, with the switch's material
		// following the power.
		Move(red, Vector3.zero);
		Host.Run(1.5f);
		Assert.True(power.isActive && platform.hasTriggered);
		Near(up, lift.transform.position);
		Assert.Same(platform.activeMat, platform.renderer.material);
		Move(red, new Vector3(0f, 0f, -5f));
		Host.Run(1.5f);
		Assert.False(power.isActive);
		Near(down, lift.transform.position);
		Assert.Same(platform.originalMat, platform.renderer.material);

		Assert.Equal(0, counter.count);
		// While red shows, the counter rises by 60 in 1 s and both doors open; after switching
		// back to blue the count holds and the doors close.
		colour.currentColourString = "red";
		Host.Run(1f);
		Assert.Equal(60, counter.count);
		Near(door1.target.transform.position, door1.transform.position);
		Near(door2.target.transform.position, door2.transform.position);
		colour.currentColourString = "blue";
		Host.Run(1f);
		Assert.Equal(60, counter.count);
		Near(new Vector3(20f, 0f, 0f), door1.transform.position);
		Near(new Vector3(22f, 0f, 0f), door2.transform.position);
	}

	[Fact]
	public void Z5_LockAndPoweredVisuals()
	{
		// Both keys must be active before the lock fires. The panel carries an active component
		// and two children, a power line and a wall, whose visuals follow it.
		active key1 = Act("Key1"), key2 = Act("Key2");
		animateToTarget gate = Mover("Gate", Vector3.zero, new Vector3(0f, 5f, 0f));
		GameObject panel = Scene.Obj("Panel");
		active panelActive = panel.AddComponent<active>();
		CL_powerLine line = Scene.Obj<CL_powerLine>("PowerLine", parent: panel.transform);
		line.plane1 = Scene.Obj<MeshRenderer>("Glow", parent: line.transform);
		line.plane2 = Scene.Obj<MeshRenderer>("Cable", parent: line.transform);
		line.origMat = new Material();
		line.inactiveMat = new Material();
		CL_SwapProBuilderMat wall = Scene.Obj<CL_SwapProBuilderMat>("Wall", parent: panel.transform);
		Renderer wallLook = wall.gameObject.AddComponent<MeshRenderer>();
		wall.origMat = new Material();
		wall.newMat = new Material();
		wall.isActive = true;
		lockSystem lockSys = Scene.Obj<lockSystem>("Lock");
		lockSys.objectsToCheck = new[] { key1.gameObject, key2.gameObject };
		lockSys.targetsToAnimate = new[] { gate.gameObject };
		// Left empty in the scene, as its comment asks.
		lockSys.debug_animateOffComponents = new animateToTarget[0];
		lockSys.objectsToActivate = new[] { panel };
		lockSys.useActivate = true;
		// After one frame with the lock unmet, the line's glow is off with the inactive material,
		// and the wall's isActive, set true above, is cleared with its original material restored.
		Host.Frame();
		Assert.False(line.plane1.enabled || wall.isActive);
		Assert.Same(line.inactiveMat, line.plane2.material);
		Assert.Same(wall.origMat, wallLook.material);

		// One key is not enough: nothing changes within 0.5 s.
		key1.SendMessage("Activate");
		Host.Run(0.5f);
		Assert.False(lockSys.objectivesFulfilled || panelActive.isActive || line.plane1.enabled);
		Near(Vector3.zero, gate.transform.position);
		key2.SendMessage("Activate");
		Host.Run(1.5f);
		Assert.True(lockSys.objectivesFulfilled && panelActive.isActive && line.plane1.enabled && wall.isActive);
		Assert.Same(line.origMat, line.plane2.material);
		Assert.Same(wall.newMat, wallLook.material);
		Near(new Vector3(0f, 5f, 0f), gate.transform.position);

		// Losing one key reverses everything, with the gate back at zero within 1.5 s.
		key1.SendMessage("Deactivate");
		Host.Run(1.5f);
		Assert.False(panelActive.isActive || line.plane1.enabled || wall.isActive);
		Assert.Same(line.inactiveMat, line.plane2.material);
		Assert.Same(wall.origMat, wallLook.material);
		Near(Vector3.zero, gate.transform.position);
	}

	[Fact]
	public void Z5_LockRulesAlwaysOnAndUnwatchedObjects()
	{
		active lamp = Act("Lamp"), light = Act("Light"), key = Act("Key");
		lockSystem always = Scene.Obj<lockSystem>("AlwaysOn"), partial = Scene.Obj<lockSystem>("Partial");
		foreach (lockSystem l in new[] { always, partial })
		{
			l.useActivate = true;
			l.targetsToAnimate = new GameObject[0];
			l.debug_animateOffComponents = new animateToTarget[0];
		}
		// alwaysOn keeps the lamp active even though its only key is off.
		always.alwaysOn = true;
		always.objectsToCheck = new[] { key.gameObject };
		always.objectsToActivate = new[] { lamp.gameObject };
		// The partial lock's list holds a null, an object with no active component, and the key.
		// The test expects a missing-object log line, and the light must follow the key alone.
		partial.objectsToCheck = new[] { null, Scene.Obj("Unwatched"), key.gameObject };
		partial.objectsToActivate = new[] { light.gameObject };
		Host.Frame();
		Assert.True(lamp.isActive);
		Assert.False(light.isActive);
		Assert.Contains("Log: Partial: this lock is missing an object to check", Host.log);

		key.Activate();
		Host.Frame();
		Assert.True(light.isActive && lamp.isActive);
	}

	[Fact]
	public void Z6_KeypadLock()
	{
		// The keypad's own active component and a door show the unlock; displayNo seeds four
		// dashes and initString holds four null slots.
		numberLockPanel keypad = Scene.Obj<numberLockPanel>("Keypad");
		active open = keypad.gameObject.AddComponent<active>();
		keypad.displayText = Scene.Obj<TextMesh>("Display", parent: keypad.transform);
		keypad.displayNo = new[] { "-", "-", "-", "-" };
		keypad.initString = new string[4];
		keypad.validCode = "3599";
		active door = Act("Door");
		keypad.target = door.transform;
		keypad.messageToSendOnUnlock = "Activate";
		sendNumOnInteract[] keys = new sendNumOnInteract[10];
		// Only keys 3, 5 and 9 are created; the other slots in the array stay null.
		foreach (int n in new[] { 3, 5, 9 })
		{
			keys[n] = Scene.Obj<sendNumOnInteract>("Key" + n, "interact", keypad.transform);
			keys[n].numToSend = n;
			keys[n].lockPanel = keypad.transform;
		}
		Host.Frame();
		Assert.Equal("----", keypad.displayText.text);

		// The default arrayCap of 3 takes four digits before the code is checked.
		Use(keys[3], keys[9], keys[5]);
		Assert.True(keypad.acceptingNums && keypad.displayText.text == "395-");
		// The fourth digit fills the display with 3953 and logs it. The wrong code stays on screen
		// for 1 to 1.6 s before the display resets, and a key pressed in that time is not added.
		Use(keys[3]);
		Assert.Equal("3953", keypad.displayText.text);
		Assert.Contains("Log: 3953", Host.log);
		Use(keys[5]);
		Host.Run(1f);
		Assert.Equal("3953", keypad.displayText.text);
		Host.Run(0.6f);
		Assert.Equal("----", keypad.displayText.text);
		Assert.False(keypad.isOpen || open.isActive || door.isActive);

		// The right code 3599 opens between 0.6 and 0.9 s later: the display reads OPEN, and both
		// the keypad's active component and the door are on.
		Use(keys[3], keys[5], keys[9], keys[9]);
		Assert.Equal("3599", keypad.displayText.text);
		Host.Run(0.6f);
		Assert.False(keypad.isOpen);
		Host.Run(0.3f);
		Assert.Equal("OPEN", keypad.displayText.text);
		Assert.True(keypad.isOpen && open.isActive && door.isActive);
	}

	[Fact]
	public void Z7_Pedestal()
	{
		Scene.LevelScene level = Scene.Level();
		// hidden is where the hidePosition object sits; onTop and onForced are the two pedestals'
		// cube positions.
		Vector3 hidden = new Vector3(0f, -50f, 0f), onTop = new Vector3(3f, 1f, 3f), onForced = new Vector3(-3f, 1f, 3f);
		Scene.Obj("Hide", "hidePosition", at: hidden);
		GameObject cube = Cube("Cube", new Vector3(3f, 1f, 6f)), spare = Cube("Spare", new Vector3(-3f, 1f, 6f));
		cube.AddComponent<isColliding>();
		CL_Pedestal pedestal = Scene.Obj<CL_Pedestal>("Pedestal"), forced = Scene.Obj<CL_Pedestal>("ForcedPedestal");
		active power = pedestal.gameObject.AddComponent<active>();
		forced.gameObject.AddComponent<active>();
		pedestal.myCube = cube;
		pedestal.cubePos = Scene.Obj("CubePos", at: onTop).transform;
		forced.myCube = spare;
		forced.cubePos = Scene.Obj("SparePos", at: onForced).transform;
		forced.forcedPower = true;
		level.drag.holdPos = Scene.Obj("HoldPos", parent: level.drag.transform, at: new Vector3(0f, 2f, 1.5f));
		// Unpowered, the pedestal must hide its cube at hidden and make it kinematic; forcedPower
		// shows the spare at once, non-kinematic.
		Host.Frame();
		Near(hidden, cube.transform.position);
		Assert.True(cube.rigidbody.isKinematic);
		Near(onForced, spare.transform.position);
		Assert.False(spare.rigidbody.isKinematic);

		pedestal.SendMessage("lockActive");
		Host.Frame();
		Near(onTop, cube.transform.position);
		Assert.False(cube.rigidbody.isKinematic);

		// While the level's drag object holds the cube, lockInactive makes it kinematic.
		// lockActive must take it from the hand and place it on top with zero velocity, and the
		// forced pedestal's spare must not move.
		level.drag.pickUp(cube);
		Host.Frame();
		pedestal.SendMessage("lockInactive");
		Host.Frame();
		Assert.True(cube.rigidbody.isKinematic);
		pedestal.SendMessage("lockActive");
		Host.Frame();
		Assert.False(level.drag.amHolding || cube.rigidbody.isKinematic);
		Near(onTop, cube.transform.position);
		Assert.Equal(Vector3.zero, cube.rigidbody.velocity);
		Near(onForced, spare.transform.position);
	}

	[Fact]
	public void Z8_ResetCubes()
	{
		// The pit resets only pickUp-tagged cubes to their start; the untagged junk cube placed
		// there stays in it.
		Vector3 startA = new Vector3(2f, 0f, 0f), startB = new Vector3(-2f, 0f, 0f), pitAt = new Vector3(0f, -10f, 0f);
		GameObject a = Cube("CubeA", startA, "pickUp"), b = Cube("CubeB", startB, "pickUp"), junk = Cube("Junk", new Vector3(0f, 5f, 0f));
		a.AddComponent<canBeReset>();
		b.AddComponent<canBeReset>();
		resetObjectOnEnter pit = Zone<resetObjectOnEnter>("Pit", pitAt);
		pit.tagToReset = "pickUp";
		resetButton button = Scene.Obj<resetButton>("ResetButton", "interact");
		animateToTargetTween press = button.gameObject.AddComponent<animateToTargetTween>();
		press.target = Scene.Obj("Pressed", at: new Vector3(0f, -0.2f, 0f));
		press.moveSpeed = 0.5f;
		Host.Frame();

		junk.transform.position = pitAt;
		a.transform.position = pitAt;
		// The reset must also clear this downward velocity.
		a.rigidbody.velocity = new Vector3(0f, -3f, 0f);
		Host.Run(0.05f);
		Near(startA, a.transform.position);
		Assert.Equal(Vector3.zero, a.rigidbody.velocity);
		Assert.True(junk.transform.position.y < -9f);

		// After the cubes are moved and B is turned 90, the button must bring both back to their
		// starts with identity rotation within 0.4 s.
		a.transform.position = new Vector3(5f, 0f, 5f);
		b.transform.position = new Vector3(5f, 0f, -5f);
		b.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
		Use(button);
		Host.Run(0.4f);
		Near(startA, a.transform.position);
		Near(startB, b.transform.position);
		Assert.True(Quaternion.Angle(Quaternion.identity, b.transform.rotation) < 0.1f);
		// The button's tween presses it below -0.15 toward the -0.2 target, then brings it back to
		// zero within another 0.7 s.
		Assert.True(button.transform.position.y < -0.15f);
		Host.Run(0.7f);
		Near(Vector3.zero, button.transform.position);
		Assert.DoesNotContain(Host.log, l => l.StartsWith("Error") || l.StartsWith("Exception"));
	}

	/// <summary>
	/// Builds a coloured 2x2x2 pad with an active component, a locator one unit above the pad where
	/// items dock, and a glow renderer shown while the pad is on.
	/// </summary>
	static padWithLocator Pad(string name, string colour, Vector3 at)
	{
		padWithLocator pad = Zone<padWithLocator>(name, at);
		pad.gameObject.AddComponent<active>();
		pad.activeColour = colour;
		pad.locator = Scene.Obj(name + "Locator", parent: pad.transform, at: at + Vector3.up);
		pad.effectPlane = Scene.Obj<MeshRenderer>(name + "Glow", parent: pad.transform);
		return pad;
	}

	/// <summary>
	/// A unit cube carrying a colour plus pUp and animateMeToPosOnTag, so it can dock on a pad of
	/// its colour.
	/// </summary>
	static GameObject Item(string name, string colour, Vector3 at)
	{
		GameObject item = Cube(name, at);
		item.AddComponent<canTransferColour>().colourToTransfer = colour;
		item.AddComponent<pUp>();
		item.AddComponent<animateMeToPosOnTag>();
		return item;
	}

	[Fact]
	public void Z9_ColourPads()
	{
		padWithLocator redPad = Pad("RedPad", "red", Vector3.zero), bluePad = Pad("BluePad", "blue", new Vector3(10f, 0f, 0f));
		GameObject red = Item("RedCube", "red", new Vector3(0f, 0f, 5f)), blue = Item("BlueCube", "blue", new Vector3(0f, 0f, -5f));
		playerTransferColour player = Scene.Obj<playerTransferColour>("Player", "Player", at: new Vector3(10f, 0f, 8f));
		player.gameObject.AddComponent<CharacterController>();
		player.playerPolarity = "blue";
		animateToPosOnEnter slot = Zone<animateToPosOnEnter>("Slot", new Vector3(20f, 0f, 0f));
		slot.tagLookingFor = "red";
		slot.lockPos = Scene.Obj("SlotLock", at: new Vector3(20f, 1f, 0f));
		slot.timeToAnim = 0.5f;
		Host.Run(0.2f);

		// The blue cube crossing the red pad turns nothing on.
		Move(blue, new Vector3(0f, 0f, 0.5f));
		Assert.False(redPad.activated || redPad.GetComponent<active>().isActive);
		Move(blue, new Vector3(0f, 0f, -5f));
		Move(red, new Vector3(0f, 0f, 0.5f));
		// The red cube docks within 1.2 s: the pad is on, the hum plays, and the cube sits at the
		// locator with gravity off. Pulling it away reverses all of this at once.
		Host.Run(1.2f);
		Assert.True(redPad.activated && redPad.GetComponent<active>().isActive && redPad.effectPlane.enabled);
		Assert.True(AudioController.IsPlaying("PadHum2"));
		Near(redPad.locator.transform.position, red.transform.position);
		Assert.False(red.rigidbody.useGravity);
		Move(red, new Vector3(0f, 0f, 5f));
		Assert.False(redPad.activated || redPad.GetComponent<active>().isActive || redPad.effectPlane.enabled);
		Assert.False(AudioController.IsPlaying("PadHum2"));
		Assert.True(red.rigidbody.useGravity);

		// The blue player on the blue pad turns it on; switching polarity while standing there
		// turns it off and back on, and leaving turns it off.
		Move(player.gameObject, new Vector3(10f, 0f, 0f));
		Assert.True(bluePad.activated && bluePad.GetComponent<active>().isActive);
		player.playerPolarity = "red";
		Host.Frame();
		Assert.False(bluePad.activated || bluePad.GetComponent<active>().isActive);
		player.playerPolarity = "blue";
		Host.Frame();
		Assert.True(bluePad.activated);
		Move(player.gameObject, new Vector3(10f, 0f, 8f));
		Assert.False(bluePad.activated || bluePad.GetComponent<active>().isActive);

		// The blue player crossing the red pad leaves it alone, so the red cube docked later keeps it on.
		Move(player.gameObject, Vector3.zero);
		Move(player.gameObject, new Vector3(10f, 0f, 8f));
		Move(red, new Vector3(0f, 0f, 0.5f));
		Host.Run(1.2f);
		Assert.True(redPad.activated && redPad.GetComponent<active>().isActive);
		Move(red, new Vector3(0f, 0f, 5f));
		// Stepping back off a red pad never turned on, while on the blue pad, turns it off without a fault.
		padWithLocator sidePad = Pad("SidePad", "red", new Vector3(10f, 0f, 2.5f));
		Move(player.gameObject, new Vector3(10f, 0f, 0f));
		Move(player.gameObject, new Vector3(10f, 0f, 1.2f));
		Move(player.gameObject, new Vector3(10f, 0f, 0f));
		Assert.False(sidePad.activated);
		NoErrors();

		// The slot takes only red items: blue leaves currentObj null, red reaches the lock point
		// with gravity off within 0.6 s, and pulling it out turns gravity back on.
		Move(blue, new Vector3(20f, 0f, 0f));
		Assert.Null(slot.currentObj);
		Move(blue, new Vector3(20f, 0f, -5f));
		Move(red, new Vector3(20f, 0f, 0f));
		Host.Run(0.6f);
		Assert.False(red.rigidbody.useGravity);
		Near(slot.lockPos.transform.position, red.transform.position);
		Move(red, new Vector3(20f, 0f, 5f));
		Assert.True(red.rigidbody.useGravity);

		// Stopped on its way to the lock, the cube stays where it is.
		Move(red, new Vector3(20f, 0f, 0f));
		// stopAnim comes 0.2 s into the 0.5 s timeToAnim, so the cube is still below the lock
		// point's y of 1.
		Host.Run(0.2f);
		slot.SendMessage("stopAnim");
		Vector3 stopped = red.transform.position;
		Host.Run(0.5f);
		Assert.Equal(stopped, red.transform.position);
		Assert.True(stopped.y < 0.9f);
	}
}
