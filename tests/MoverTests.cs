/*
 * Drives movement, fade, text and cutscene components through scripted frames, then checks where
 * objects end up, how far they have faded and what text they show. Each test builds its scene with
 * the helpers below and sets public fields the way the inspector would. It starts components by
 * SendMessage, by moving a walker into a zone or by holding a key, then advances time with
 * Host.Run or Host.Frame before asserting. Runs slightly longer than a trip's length, such as 1.1
 * s for a 1 s move, check that the trip has ended and holds its end value.
 */
using UnityEngine;
using Xunit;

public class MoverTests : GameTest
{

	/// <summary>
	/// Reads the alpha of the material on the component's own GameObject renderer, so a Transform
	/// or any other component of that object gives the same value; an object without a renderer
	/// throws here.
	/// </summary>
	static float A(Component c) { return c.renderer.material.color.a; }

	static GameObject Rend(string name, Transform parent = null, Vector3? at = null)
	{
		// Objects built this way carry a MeshRenderer, which A and the texture checks read through
		// renderer.material.
		return Scene.Obj<MeshRenderer>(name, parent: parent, at: at).gameObject;
	}

	static GameObject Walker(string tag, Vector3 at)
	{
		// The same string is passed twice; a Cube walker and a Player walker differ only by it,
		// which is how the zone tests show that only Player sets zones off.
		GameObject go = Scene.Obj(tag, tag, at: at);
		// CharacterController is a Collider, so the walker can set off trigger zones when it is
		// moved into them.
		go.AddComponent<CharacterController>();
		return go;
	}

	static GameObject Zone(Vector3 at)
	{
		GameObject go = Scene.Obj("Zone", at: at);
		// A 2 by 2 by 2 box: a walker placed at the zone's centre is inside, and one placed 10
		// units off is not.
		Scene.Box(go, V(2f, 2f, 2f), true);
		return go;
	}

	/// <summary>A mover with its public GameObject target, as the inspector sets it.</summary>
	static T Mover<T>(Vector3 at, Vector3 to) where T : Component
	{
		T m = Scene.Obj<T>(typeof(T).Name, at: at);
		// T has no compile-time target field, so reflection sets it; a type without a public
		// instance field named target makes GetField return null and this line throw. The target
		// is a new object at the destination, so each mover tweens from at to to.
		typeof(T).GetField("target").SetValue(m, Scene.Obj(typeof(T).Name + "Target", at: to));
		return m;
	}

	/// <summary>A component whose fields are set before it wakes, as a scene file loads it.</summary>
	static T Loaded<T>(string name, System.Action<T> set) where T : Component
	{
		GameObject go = Scene.Obj(name);
		// Inactive first, so the added component's Awake waits until SetActive(true) and sees the
		// fields the callback set.
		go.SetActive(false);
		T c = go.AddComponent<T>();
		set(c);
		go.SetActive(true);
		return c;
	}

	/// <summary>
	/// A door at moveSpeed 2 over 4 units takes about 2 s: at 1 s it is halfway at z 2, and by 2.1
	/// s the stop sound has replaced the move sound. Its triggerAnimate starts the lift, which
	/// arrives with the others by 3.2 s.
	/// </summary>
	[Fact]
	public void M1_TweenToTargetAndBack()
	{
		animateToTarget door = Mover<animateToTarget>(V(0, 0, 0), V(0, 0, 4));
		door.moveSpeed = 2f;
		door.reverseSpeed = 4f;
		door.playSoundOnThisElement = door.triggerAnimate = true;
		animateToTargetTween lift = Mover<animateToTargetTween>(V(10, 0, 0), V(10, 0, 3));
		door.triggerTarget = lift.gameObject;
		animateToMultipleTargets cam = Mover<animateToMultipleTargets>(V(20, 0, 0), V(20, 0, 2));
		cam.rotateToTarget = true;
		cam.target.transform.eulerAngles = V(0, 90, 0);
		animateOverTime crane = Mover<animateOverTime>(V(30, 0, 0), V(30, 0, 2));
		animateToTargetTracker drone = Mover<animateToTargetTracker>(V(40, 0, 0), V(40, 0, 1));
		drone.moveSpeed = 2f;
		drone.scaleOnTarget = true;
		drone.scaleTo = V(2, 2, 2);
		drone.scaleMultiplier = 0.05f;
		drone.firstTarget = Scene.Obj("DroneHome", at: V(40, 0, 0));
		// The drone's arrival sends the lift back, and the lift's return sends the drone home.
		drone.triggerAnimate = lift.triggerAnimateIfReverse = true;
		drone.triggerTarget = lift.gameObject;
		lift.triggerTarget = drone.gameObject;
		drone.messageToSendTargetOfTrigger = lift.messageToSendTargetOfTrigger = "startReverseAnim";
		animateToTarget hatch = Mover<animateToTarget>(V(50, 0, 0), V(50, 0, 2));
		hatch.moveSpeed = 4f;
		GameObject key = Scene.Obj("Key");
		key.AddComponent<pUp>();
		key.AddComponent<animateOnPickup>().target = hatch.gameObject;
		// Nothing has been started yet, so after half a second the hatch is still at its start.
		Host.Run(0.5f);
		Near(V(50, 0, 0), hatch.transform.position);

		foreach (Component c in new Component[] { door, cam, crane }) c.SendMessage("startAnim");
		// Sending activated to the key makes animateOnPickup start the hatch; at moveSpeed 4 its
		// 2-unit trip is long over by the checks at 3.2 s.
		key.SendMessage("activated");
		Host.Run(1f);
		Assert.True(AudioController.IsPlaying("LargePlatformMove"));
		Near(V(0, 0, 2), door.transform.position, 0.1f);
		Host.Run(1.1f);
		Assert.True(AudioController.IsPlaying("LargePlatformStop") && !AudioController.IsPlaying("LargePlatformMove"));
		Host.Run(1.1f);
		Near(V(0, 0, 4), door.transform.position);
		Near(V(10, 0, 3), lift.transform.position);
		Near(V(20, 0, 2), cam.transform.position);
		Assert.InRange(cam.transform.eulerAngles.y, 89f, 91f);
		Near(V(30, 0, 2), crane.transform.position);
		Near(V(50, 0, 2), hatch.transform.position);
		// At moveSpeed 2 the drone covers its 1-unit trip in 0.5 s, so 0.6 s is enough to arrive
		// and be scaled to scaleTo.
		drone.SendMessage("startAnim");
		Host.Run(0.6f);
		Near(V(40, 0, 1), drone.transform.position);
		Near(V(2, 2, 2), drone.transform.localScale);
		// The drone's arrival sent startReverseAnim to the lift, which is back at its start 1.1 s
		// later; the lift's return then sends the drone home within another 0.6 s.
		Host.Run(1.1f);
		Near(V(10, 0, 0), lift.transform.position);
		Host.Run(0.6f);
		Near(V(40, 0, 0), drone.transform.position);

		GameObject next = Scene.Obj("Next", at: V(22, 0, 2));
		foreach (Component c in new Component[] { door, crane }) c.SendMessage("startReverseAnim");
		// animateToNewTarget takes the new GameObject as its argument; the camera mover reaches
		// Next within the same 1.1 s as the two reversals.
		cam.SendMessage("animateToNewTarget", next);
		Host.Run(1.1f);
		Near(V(0, 0, 0), door.transform.position);
		Near(V(30, 0, 0), crane.transform.position);
		Near(V(22, 0, 2), cam.transform.position);
	}

	/// <summary>
	/// Tagged zones start, reverse and stop animations. The Cube walker stands in the start zone
	/// from the beginning, yet the gate is unmoved after 0.5 s, so an untagged walker does nothing.
	/// </summary>
	[Fact]
	public void M2_TagTriggeredAnimation()
	{
		animateToTarget gate = Mover<animateToTarget>(V(0, 0, 0), V(0, 3, 0));
		// 3 units at speed 3 in both directions gives 1 s trips, so each 1.1 s run ends with the
		// gate at rest.
		gate.moveSpeed = gate.reverseSpeed = 3f;
		rotateObject fan = Scene.Obj<rotateObject>("Fan");
		fan.target = fan.gameObject;
		fan.rotY = true;
		fan.moveSpeed = 1f;
		bobAnimation lift = Scene.Obj<bobAnimation>("Lift", at: V(0, 0, -20));
		lift.autoStart = true;
		triggerAnimationOnTag start = Zone(V(0, 0, 10)).AddComponent<triggerAnimationOnTag>();
		start.tagLookingFor = "Player";
		start.targets = new[] { gate.gameObject, fan.gameObject };
		triggerReverseAnimationOnTag back = Zone(V(0, 0, 20)).AddComponent<triggerReverseAnimationOnTag>();
		back.tagLookingFor = "Player";
		back.targets = new[] { gate.gameObject };
		// The lift auto-starts bobbing, and walking into this zone is expected to freeze it where
		// it is.
		Zone(V(0, 0, 30)).AddComponent<stopAnimOnPlayer>().target = lift.gameObject;
		Walker("Cube", V(0, 0, 10));
		GameObject player = Walker("Player", V(0, 0, -10));
		Host.Run(0.5f);
		Near(V(0, 0, 0), gate.transform.position);

		player.transform.position = V(0, 0, 10);
		Host.Run(1.1f);
		Near(V(0, 3, 0), gate.transform.position);
		// The same start zone also sets off the fan, which is expected to have turned 90 degrees
		// about y.
		Assert.InRange(fan.transform.eulerAngles.y, 89f, 91f);
		player.transform.position = V(0, 0, 20);
		Host.Run(1.1f);
		Near(V(0, 0, 0), gate.transform.position);

		player.transform.position = V(0, 0, 30);
		// One frame is enough for the stop zone to act: the lift is already above y 0 and must
		// then hold that exact position for 0.5 s.
		Host.Frame();
		Vector3 stopped = lift.transform.position;
		Assert.True(stopped.y > 0f);
		Host.Run(0.5f);
		Assert.Equal(stopped, lift.transform.position);
	}

	[Fact]
	public void M3_WaypointsAndPaths()
	{
		followWaypoints guard = Scene.Obj<followWaypoints>("Guard");
		// With minDistance 0.2, the guard is expected within 0.3 of W1 once currentWaypoint has
		// moved on to 1.
		guard.waypointList = new[] { Scene.Obj("W1", at: V(0, 0, 5)).transform, Scene.Obj("W2", at: V(5, 0, 5)).transform };
		guard.minDistance = 0.2f;
		active power = Scene.Obj<active>("Power");
		enemyBehaviour drone = Scene.Obj<enemyBehaviour>("Drone", at: V(20, 0, 0));
		drone.gameObject.AddComponent<Rigidbody>().isKinematic = true;
		drone.waypointList = new[] { Scene.Obj("W3", at: V(20, 0, 5)).transform };
		// The drone holds still until Power is sent Activate, and it uses gravity while waiting;
		// once released it moves with gravity off.
		drone.targetForActive = power.gameObject;
		drone.isActive = true;
		// Built with Loaded so each path's name and nodes are set before it wakes; playPath
		// searches for tour, and the transport is expected to end on goprison's only node.
		Loaded<iTweenPath>("Tour", p => { p.pathName = "tour"; p.nodes.Add(V(30, 0, 4)); p.nodes.Add(V(34, 0, 4)); });
		Loaded<iTweenPath>("Prison", p => { p.pathName = "goprison"; p.nodes.Add(V(40, 0, 6)); });
		playPath train = Scene.Obj<playPath>("Train", at: V(30, 0, 0));
		train.pathSearchingFor = "tour";
		// The asserts match 4 units per second over an 8-unit route that starts at the train's own
		// position. After 1.5 s it has gone 6 units, to (32,0,4) facing +x. It respawns at 2 s,
		// and 0.5 s later it has gone 2 units, to (30,0,2).
		train.timeToTravel = 2f;
		train.startOnAwake = train.respawnAndRepeat = train.orientToPath = true;
		Scene.Obj<transportAnimate>("Transport", at: V(40, 0, 0)).timeToTravel = 1f;
		// Two of the default six slots set: the empty ones are passed over and the patrol loops back.
		followWaypoints patrol = Scene.Obj<followWaypoints>("Patrol", at: V(-10, 0, 0));
		patrol.waypointList[0] = Scene.Obj("P1", at: V(-10, 0, 0)).transform;
		patrol.waypointList[1] = Scene.Obj("P2", at: V(-10, 0, 5)).transform;
		patrol.minDistance = 0.2f;
		patrol.rotateToFaceDirection = patrol.isActive = true;
		// The guard and the drone are not active yet, so after 0.5 s both are still at their
		// starts.
		Host.Run(0.5f);
		Near(V(0, 0, 0), guard.transform.position);
		Near(V(20, 0, 0), drone.transform.position);
		Assert.True(drone.rigidbody.useGravity);

		// After lockActive the guard walks its list; Activate on Power releases the drone through
		// targetForActive.
		guard.SendMessage("lockActive");
		power.SendMessage("Activate");
		Host.Run(1f);
		// currentWaypoint back at 0 with z between 1 and 4 means the patrol reached P2 and is
		// heading back to P1; NoErrors checks that the empty slots raised nothing.
		Assert.Equal(0, patrol.currentWaypoint);
		Assert.InRange(patrol.transform.position.z, 1f, 4f);
		NoErrors();
		Assert.Equal(1, guard.currentWaypoint);
		Near(V(0, 0, 5), guard.transform.position, 0.3f);
		Near(V(20, 0, 5), drone.transform.position, 0.3f);
		Assert.False(drone.rigidbody.useGravity);
		Near(V(32, 0, 4), train.transform.position, 0.1f);
		Assert.InRange(train.transform.eulerAngles.y, 89f, 91f);
		Near(V(40, 0, 6), GameObject.Find("Transport").transform.position);
		Host.Run(1f);
		Near(V(30, 0, 2), train.transform.position, 0.2f);

		// resetPosition acts within the call, with no frame run, putting the guard back at its
		// start and first waypoint.
		guard.SendMessage("resetPosition");
		Assert.Equal(V(0, 0, 0), guard.transform.position);
		Assert.Equal(0, guard.currentWaypoint);
	}

	/// <summary>
	/// Looping and one-shot decorative motion, checked 0.5 s and 1.2 s after the first frame, along
	/// with texture scrolling and tiling, the effect switch and crouching.
	/// </summary>
	[Fact]
	public void M4_DecorativeMotion()
	{
		bobAnimation bob = Scene.Obj<bobAnimation>("Bob");
		bob.autoStart = true;
		bob.floatOffset = 1f;
		basicAnimation poke = Scene.Obj<basicAnimation>("Poke", at: V(10, 0, 0));
		// Poke goes out toward a target one unit away and comes back: x is 10.5 to 10.8 at 0.5 s
		// and 10.1 to 10.35 at 1.2 s. The gun recoil is checked against the same ranges, offset by
		// 20.
		poke.createOwnOrigin = true;
		poke.target = Scene.Obj("PokeTarget", at: V(11, 0, 0)).transform;
		recoilAnimation gun = Scene.Obj<recoilAnimation>("Gun", at: V(20, 0, 0));
		gun.origin = Scene.Obj("GunOrigin", at: V(20, 0, 0)).transform;
		gun.target = Scene.Obj("GunTarget", at: V(21, 0, 0)).transform;
		basicSwingAnimation swing = Scene.Obj<basicSwingAnimation>("Swing");
		swing.canAnimate = true;
		swing.angleToRotateBackwardTo = -20f;
		// At stepSpeed 100 the swing reaches both ends within the first half second; -20 degrees
		// reads back as 340 in localEulerAngles, and after canAnimate is cleared it is unchanged
		// at 1.2 s.
		swing.stepSpeed = 100f;
		rotate spin = Scene.Obj<rotate>("Spin");
		spin.y = spin.autoStart = true;
		// At rotateSpeed 1 the spin is expected at 30 to 31.5 degrees of yaw after 0.5 s and a
		// frame.
		spin.rotateSpeed = 1f;
		rotator sway = Scene.Obj<rotator>("Sway");
		sway._Angle = 30f;
		// With _Angle 30 and _Period 1, the sway reads 14 to 15 degrees of yaw at 0.5 s.
		sway._Period = 1f;
		rotateObject turn = Scene.Obj<rotateObject>("Turn");
		turn.target = turn.gameObject;
		turn.autoStart = turn.rotZ = true;
		// At moveSpeed 1 the turn is expected at about 45 degrees about z at 0.5 s and 90 at 1.2
		// s.
		turn.moveSpeed = 1f;
		animateToTargetLoose prop = Mover<animateToTargetLoose>(V(30, 0, 0), V(30, 0, 3));
		// The prop covers its 3 units, reaching about z 1.5 at 0.5 s and the end by 1.2 s; with
		// waitTime 1.5 it is on its way back, at z 0.3 to 1, by 1.7 s.
		prop.gameObject.AddComponent<animateInverter>().waitTime = 1.5f;
		animateUVs belt = Rend("Belt").AddComponent<animateUVs>();
		GameObject wall = Rend("Wall");
		wall.transform.localScale = V(1, 2, 4);
		// A wall scaled (1,2,4) with modifier 2 and offset_x 0.5 is expected to get texture scale
		// (2,1) and offset (0.5,1).
		tileAndOffset tile = wall.AddComponent<tileAndOffset>();
		tile.modifier = 2f;
		tile.offset_x = 0.5f;
		fancyEffect fx = Scene.Obj<fancyEffect>("Fx");
		// Starts at y 1 with height scale 2. Holding C brings the scale to 1, and releasing C
		// restores 2 and raises it to y 3.
		crouchScript crouch = Scene.Obj<crouchScript>("Crouch", at: V(40, 1, 0));
		crouch.transform.localScale = V(1, 2, 1);
		crouch.isEnabled = true;
		// A player on the floor that crouches with no lift grows back into the floor and stands on it again.
		Scene.Floor();
		GameObject stander = Walker("Player", V(50, 1, 0));
		stander.AddComponent<CharacterMotor>();
		crouchScript low = stander.AddComponent<crouchScript>();
		low.isEnabled = true;
		low.bumpAmt = 0f;
		// The first frame runs Start on every component before the one-shot calls below.
		Host.Frame();
		poke.playAnim();
		gun.shootAnim();
		belt.SendMessage("turnOn");
		Host.SetKey(KeyCode.C, true);
		Host.Run(0.5f);
		Assert.InRange(bob.transform.position.y, 0.45f, 0.55f);
		Assert.InRange(poke.transform.position.x, 10.5f, 10.8f);
		Assert.InRange(gun.transform.position.x, 20.5f, 20.8f);
		// The swing went forward to 20 degrees, then back to its -20 target after stepTime.
		Assert.Equal(340f, swing.transform.localEulerAngles.x, 1);
		swing.canAnimate = false;
		Assert.InRange(spin.transform.eulerAngles.y, 30f, 31.5f);
		Assert.InRange(sway.transform.localEulerAngles.y, 14f, 15f);
		Assert.InRange(turn.transform.eulerAngles.z, 43f, 47f);
		Assert.InRange(prop.transform.position.z, 1.4f, 1.6f);
		// After 0.5 s the belt's texture offset is (0.5,0); after turnOff, a further frame leaves
		// it unchanged.
		Near(V(0.5f, 0, 0), belt.renderer.material.GetTextureOffset("_MainTex"));
		Near(V(1, 1, 1), crouch.transform.localScale);

		Host.SetKey(KeyCode.C, false);
		Host.Run(0.7f);
		Assert.InRange(poke.transform.position.x, 10.1f, 10.35f);
		Assert.InRange(gun.transform.position.x, 20.1f, 20.35f);
		Assert.InRange(turn.transform.eulerAngles.z, 89f, 91f);
		Assert.Equal(340f, swing.transform.localEulerAngles.x, 1);
		Near(V(1, 2, 1), crouch.transform.localScale);
		Near(V(30, 0, 3), prop.transform.position);
		Host.Run(0.5f);
		Assert.InRange(prop.transform.position.z, 0.3f, 1f);
		// Standing up lifts the player by bumpAmt over unCrouchSpeed.
		Assert.Equal(3f, crouch.transform.position.y, 2);
		Assert.Equal(1f, stander.transform.position.y, 2);

		belt.SendMessage("turnOff");
		fx.SendMessage("turnOffFancy");
		Vector2 offset = belt.renderer.material.GetTextureOffset("_MainTex");
		Host.Frame();
		Assert.Equal(offset, belt.renderer.material.GetTextureOffset("_MainTex"));
		// turnOffFancy deactivates the whole Fx object, not just one component.
		Assert.False(fx.gameObject.activeSelf);
		Near(V(2, 1, 0), wall.renderer.material.mainTextureScale);
		Near(V(0.5f, 1, 0), wall.renderer.material.mainTextureOffset);
	}

	/// <summary>
	/// Alpha fades on command, on start, after a delay and in a loop.
	/// </summary>
	[Fact]
	public void M5_Fades()
	{
		fadeInAndOutOnCommand sign = Rend("Sign").AddComponent<fadeInAndOutOnCommand>();
		fadeInAndOutOnCommand lamp = Rend("Lamp").AddComponent<fadeInAndOutOnCommand>();
		// forceFadeInvalue makes the lamp ignore setFadeInValue: asked for 0.3, it still fades to
		// 0.8, while the sign reaches the 0.6 it was given.
		lamp.forceFadeInvalue = true;
		lamp.fadeInToValue = 0.8f;
		GameObject cover = Rend("Cover");
		cover.renderer.enabled = false;
		fadeInCamera cam = Scene.Obj<fadeInCamera>("Cam");
		cam.fadeBox = cover;
		// fadeOutOnStart turns the hidden cover's renderer on in the first frame. With a 1 s delay
		// and a 1 s fade, its alpha is 0.5 at 1.5 s and 0 by 2.6 s.
		cam.fadeOutOnStart = true;
		cam.delay = cam.fadeOverHowLong = 1f;
		fadeOverTime smoke = Rend("Smoke").AddComponent<fadeOverTime>();
		smoke.autoFadeIn = false;
		// autoFadeOut without loop: the smoke is expected at alpha 0 at 1.5 s.
		smoke.autoFadeOut = true;
		chapterFade title = Rend("Title").AddComponent<chapterFade>();
		// The title has the same 1 s delay and 1 s fade. It reaches 0.5 at 1.5 s and 0 by 2.6 s
		// without any command, and fadeIn brings it back to 0.5 in 0.5 s.
		title.delay = title.fadeSpeed = 1f;
		Host.Frame();
		Assert.Equal(0f, A(sign));
		Assert.True(cover.renderer.enabled);

		sign.SendMessage("setFadeInValue", 0.6f);
		lamp.SendMessage("setFadeInValue", 0.3f);
		sign.SendMessage("fadeIn");
		lamp.SendMessage("fadeIn");
		Host.Run(1.5f);
		Assert.Equal(0.6f, A(sign), 3);
		Assert.Equal(0.8f, A(lamp), 3);
		Assert.InRange(A(cover.transform), 0.45f, 0.55f);
		Assert.InRange(A(title), 0.45f, 0.55f);
		Assert.Equal(0f, A(smoke));

		sign.SendMessage("fadeOut");
		Host.Run(1.1f);
		Assert.Equal(0f, A(sign));
		Assert.Equal(0f, A(cover.transform));
		Assert.Equal(0f, A(title));
		title.SendMessage("fadeIn");
		Host.Run(0.5f);
		Assert.InRange(A(title), 0.45f, 0.55f);

		fadeOverTime steam = Rend("Steam").AddComponent<fadeOverTime>();
		steam.autoFadeIn = false;
		steam.autoFadeOut = steam.loop = true;
		float highest = 0f;
		// Only frames after the 71st count, so the start of the fade is left out; the loop's peak
		// alpha is expected to be exactly 0.5.
		for (int i = 0; i < 150; i++) { Host.Frame(); if (i > 70) highest = Mathf.Max(highest, A(steam)); }
		Assert.Equal(0.5f, highest);
	}

	/// <summary>
	/// Objects that follow, steer toward, look at or jump to targets.
	/// </summary>
	[Fact]
	public void M6_FollowAndLook()
	{
		GameObject player = Walker("Player", V(30, 0, 0));
		followTarget shadow = Scene.Obj<followTarget>("Shadow");
		shadow.target = player.transform;
		trackTarget seeker = Scene.Obj<trackTarget>("Seeker", at: V(30, 0, -10));
		seeker.posToTrack = player.transform;
		// With gravity off, the velocity check sees the first frame's push alone, with no downward
		// part.
		seeker.gameObject.AddComponent<Rigidbody>().useGravity = false;
		GameObject turretBase = Scene.Obj("TurretBase");
		lookAtOnAxis turret = Scene.Obj<lookAtOnAxis>("Turret", parent: turretBase.transform);
		turret.tagLookingFor = "Player";
		turret.triggerBoxObject = Zone(V(0, 0, 0));
		turret.triggerBoxObject.transform.localScale = V(10, 1, 10);
		// The zone is scaled to 20 by 20, spanning -10 to 10, so the player is inside at (5,0,0)
		// and outside at (30,0,0).
		turret.triggerBoxObject.AddComponent<activeOnTagEnterTrigger>().tagLookingFor = "Player";
		frontEndCameraFollow cam = Scene.Obj<frontEndCameraFollow>("MapCam", at: V(0, 10, 0));
		cam.moveSpeed = 1f;
		CL_AppearAtTarget ghost = Scene.Obj<CL_AppearAtTarget>("Ghost", at: V(-5, 0, 0));
		ghost.target = Scene.Obj("Spot", at: V(-5, 0, 5)).transform;
		Host.Frame();
		Near(V(0, 0, 1), seeker.transform.forward);
		// 10 units away, forceToAdd 100 pushes with 1000 for one 0.02 s physics step.
		Near(V(0, 0, 20), seeker.rigidbody.velocity);

		player.transform.position = V(5, 0, 0);
		player.transform.eulerAngles = V(0, 45, 0);
		// The map camera keeps its height of 10. The asserts expect (5,10,5) after NodeA at
		// (10,0,10), then (15,10,5) after NodeB at (20,0,10).
		cam.SendMessage("setNewTarget", Scene.Obj("NodeA", at: V(10, 0, 10)).transform);
		ghost.SendMessage("appearAtTarget");
		Host.Run(1.1f);
		Near(player.transform.position, shadow.transform.position);
		Assert.InRange(shadow.transform.eulerAngles.y, 44f, 46f);
		// The turret at the origin facing the player at (5,0,0) has yaw 90, and the decoy at
		// (-5,0,0) gives 270. Once the player is outside the zone, the turret goes back to
		// identity.
		Assert.InRange(turret.transform.eulerAngles.y, 89f, 91f);
		Near(V(5, 10, 5), cam.transform.position);
		Near(V(-5, 0, 5), ghost.transform.position);
		// Released from an override, it faces the tagged player again.
		turret.overrideLookAt(Scene.Obj("Decoy", at: V(-5, 0, 0)));
		Host.Run(1.1f);
		Assert.InRange(turret.transform.eulerAngles.y, 269f, 271f);
		turret.releaseOverride();
		Host.Run(1.1f);
		Assert.InRange(turret.transform.eulerAngles.y, 89f, 91f);

		player.transform.position = V(30, 0, 0);
		cam.SendMessage("setNewTarget", Scene.Obj("NodeB", at: V(20, 0, 10)).transform);
		ghost.SendMessage("appearAtOrigin");
		Host.Run(1.1f);
		Assert.True(Quaternion.Angle(Quaternion.identity, turret.transform.rotation) < 1f);
		Near(V(15, 10, 5), cam.transform.position);
		Near(V(-5, 0, 0), ghost.transform.position);
	}

	/// <summary>
	/// The grenade arc preview, the aim marker and the landing marker for a thrown object.
	/// </summary>
	[Fact]
	public void M7_TrajectoryPreviews()
	{
		// The box is 1 high and centred at y -0.6, so its top, where the landing points sit, is at
		// y -0.1.
		Scene.Box(Scene.Obj("Ground", at: V(0, -0.6f, 0)), V(200, 1, 200));
		GameObject cam = Scene.Obj("Cam", at: V(0, 1, 0));
		GameObject blast = Scene.Obj("Blast");
		GameObject unit = Host.CreatePrefab("Unit");
		PrevUnitRaycast info = unit.AddComponent<PrevUnitRaycast>();
		info.unitInfo = new UnitInfo();
		info.explosion = blast;
		GrenPrevAlt arc = Scene.Obj<GrenPrevAlt>("Arc", at: V(0, 1, 0));
		arc.cam = cam.transform;
		arc.prevUnit = unit.transform;
		predictTrajectoryCL aim = Scene.Obj<predictTrajectoryCL>("Aim", at: V(10, 1, 0));
		aim.transform.LookAt(V(10, 0, 1));
		aim.targetObj = Scene.Obj("Marker");
		// The aim ray drops one unit per unit forward from (10,1,0). It passes the cube's centre
		// at z 0.5 and meets the ground top at z 1.1, so the expected marker shows that this
		// layer-8 cube does not stop it.
		Scene.Box(Scene.Obj("HeldCube", at: V(10, 0.5f, 0.5f)), V(0.2f, 0.2f, 0.2f)).gameObject.layer = 8;
		trajectoryManager traj = Scene.Obj<trajectoryManager>("Traj", "trajectoryManager");
		traj.displayObject = Scene.Obj("LandingMark", at: V(0, -50, 0));
		Walker("Player", V(-10, 1, 0));
		GameObject probe = Host.CreatePrefab("Probe");
		probe.AddComponent<SphereCollider>();
		probe.AddComponent<Rigidbody>();
		probe.AddComponent<targetSphere>();
		// An instance of a prefab holding targetSphere; once the camera pitches up it is expected
		// destroyed, and the landing mark is expected at (-10,0.4,0).
		GameObject thrown = (GameObject)Object.Instantiate(probe, V(-10, 1, 0), Quaternion.identity);
		Host.Frame();
		Host.Frame();
		// After two frames the arc holds 300 child objects, and the blast marker sits on the
		// ground top 11 to 12.5 units ahead.
		Assert.Equal(300, arc.transform.childCount);
		Assert.InRange(blast.transform.position.z, 11f, 12.5f);
		Assert.Equal(-0.1f, blast.transform.position.y, 3);
		Near(V(10, -0.1f, 1.1f), aim.targetObj.transform.position);
		// A destroyed Unity object converts to false, so this checks that the thrown object still
		// exists.
		Assert.True(thrown);

		// Pitch 330 tilts the camera up 30 degrees, which pushes the predicted blast past z 50.
		cam.transform.eulerAngles = V(330, 0, 0);
		Host.Run(0.6f, 0.2f);
		Assert.True(blast.transform.position.z > 50f);
		Assert.False(thrown);
		Near(V(-10, 0.4f, 0), traj.displayObject.transform.position);
	}

	/// <summary>
	/// The intro text cutscene: lines take their slot positions and fade in, Space moves through
	/// them, and Space on the last line loads the next level.
	/// </summary>
	[Fact]
	public void M8_IntroTextCutscene()
	{
		CL_Introscene intro = Scene.Obj<CL_Introscene>("Intro");
		intro.highLine = Scene.Obj("High", at: V(0, 2, 0)).transform;
		intro.medLine = Scene.Obj("Med", at: V(0, 1, 0)).transform;
		intro.lowLine = Scene.Obj("Low", at: V(0, 0, 0)).transform;
		intro.loadingPanel = Scene.Obj("Loading", at: V(0, -5, 0));
		intro.linesOfText = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			GameObject line = Scene.Obj("Line" + i, at: V(0, -9, 0));
			line.AddComponent<UILabel>().alpha = 0f;
			TweenAlpha tween = line.AddComponent<TweenAlpha>();
			tween.from = 0f;
			tween.enabled = false;
			line.AddComponent<CL_CutsceneLine>();
			intro.linesOfText[i] = line;
		}
		CL_CutsceneLine first = intro.linesOfText[0].GetComponent<CL_CutsceneLine>();
		first.HighLine = true;
		first.mySprite = Rend("Sprite");
		intro.linesOfText[1].GetComponent<CL_CutsceneLine>().lowLine = true;
		Host.Run(1.1f);
		Near(V(0, 2, 0), intro.linesOfText[0].transform.position);
		Assert.Equal(1f, intro.linesOfText[0].GetComponent<UILabel>().alpha);

		for (int i = 1; i < 5; i++)
		{
			// Two presses per step: after each pair, currentText has moved on by one.
			Press(KeyCode.Space);
			Press(KeyCode.Space);
			Assert.Equal(i, intro.currentText);
			// After 2.6 s, the previous line and the first line's sprite have faded to 0 and the
			// new line is fully shown.
			Host.Run(2.6f);
			if (i > 1) continue;
			Assert.Equal(0f, intro.linesOfText[0].GetComponent<UILabel>().alpha);
			Assert.Equal(0f, A(first.mySprite.transform));
			Near(V(0, 0, 0), intro.linesOfText[1].transform.position);
			Assert.Equal(1f, intro.linesOfText[1].GetComponent<UILabel>().alpha);
		}
		Near(V(0, 1, 0), intro.linesOfText[4].transform.position);
		Press(KeyCode.Space);
		Assert.Equal("01_jumpAndCube", Application.loadedLevelName);
	}

	/// <summary>
	/// Slides in a registered level: slide 0 fades in, each Space shows the next slide, and Space
	/// on the last one loads Chapter1.
	/// </summary>
	[Fact]
	public void M9_SlideCutscene()
	{
		fadeInAndOutOnCommand[] slides = new fadeInAndOutOnCommand[3];
		// The slides and the manager are built in the level callback, so they exist only once
		// Cutscene loads; the captured array is filled there for the asserts.
		Host.RegisterLevel(3, "Cutscene", () =>
		{
			for (int i = 0; i < 3; i++) slides[i] = Rend("Slide" + i).AddComponent<fadeInAndOutOnCommand>();
			Loaded<cutsceneManager>("Cutscenes", c => c.slides = System.Array.ConvertAll(slides, s => s.transform));
		});
		Host.RegisterLevel(4, "Chapter1", null);
		Application.LoadLevel("Cutscene");
		Host.Run(1.1f);
		Assert.Equal(1f, A(slides[0]));
		Assert.Equal(0f, A(slides[1]));

		Press(KeyCode.Space);
		Host.Run(1.1f);
		Assert.Equal(1f, A(slides[1]));
		Assert.Equal(0f, A(slides[2]));
		Press(KeyCode.Space);
		Host.Run(1.1f);
		Assert.Equal(1f, A(slides[2]));
		// The level is still Cutscene after the last slide shows; only the next press loads
		// Chapter1.
		Assert.Equal("Cutscene", Application.loadedLevelName);
		Press(KeyCode.Space);
		Assert.Equal("Chapter1", Application.loadedLevelName);
	}

	/// <summary>
	/// Timed captions together with the camera fade.
	/// </summary>
	[Fact]
	public void M10_CaptionSequence()
	{
		GameObject cover = Rend("Cover");
		fadeInCamera fade = Scene.Obj<fadeInCamera>("CameraFade");
		fade.fadeBox = cover;
		fade.delay = fade.fadeOverHowLong = 1f;
		dialogueManager talk = Scene.Obj<dialogueManager>("Dialogue");
		talk.cameraFade = fade.gameObject;
		TextMesh caption = Scene.Obj<TextMesh>("Caption");
		talk.dialogueBox = caption.gameObject;
		// At 0.9 s there is no text and the cover is opaque, and at 1.1 s the first line shows.
		// After its delay of 1 the second line replaces it, and by 2.1 s the fade, 1 s delay plus
		// 1 s, has cleared the cover.
		talk.waitBeforeTextBegin = 1f;
		talk.textList = new[] { "Wake up.", "Find the exit." };
		talk.delayList = new[] { 1, 1 };
		Host.Run(0.9f);
		Assert.Equal("", caption.text);
		Assert.Equal(1f, A(cover.transform));
		Host.Run(0.2f);
		Assert.Equal("Wake up.", caption.text);
		Host.Run(1f);
		Assert.Equal("Find the exit.", caption.text);
		Assert.Equal(0f, A(cover.transform));
	}

	/// <summary>
	/// Chat lines shown by trigger zones, with their word wrap and timing, and a zone that does not
	/// replay its line.
	/// </summary>
	[Fact]
	public void M11_ChatLines()
	{
		Cl_ChatManager chat = Scene.Obj<Cl_ChatManager>("Chat", "chatManager");
		chat.lines = new[] { "Hello there friend", "Bye" };
		chat.onScreenLength = new[] { 2f, 1f };
		chat.chatParent = Scene.Obj("ChatParent").transform;
		fadeInAndOutOnCommand box = Rend("ChatBox", chat.chatParent).AddComponent<fadeInAndOutOnCommand>();
		TextMesh mesh = Scene.Obj<TextMesh>("ChatText");
		chat.displayText = mesh.gameObject.AddComponent<CL_wordWrap>();
		chat.displayText.text = "";
		Zone(V(0, 0, 10)).AddComponent<triggerNextCutscene>();
		Zone(V(0, 0, 20)).AddComponent<triggerNextCutscene>().forceLine = true;
		Zone(V(0, 0, 30)).AddComponent<debugShowNextChat>();
		GameObject player = Walker("Player", V(0, 0, -10));
		Host.Frame();
		Assert.Equal(0f, A(box));

		player.transform.position = V(0, 0, 10);
		Host.Frame();
		// CL_wordWrap is expected to put each word of the line on its own line.
		Assert.Equal("Hello\nthere\nfriend", mesh.text);
		Assert.Equal(1f, A(box));
		// The first line's onScreenLength is 2, so the box is gone by 2.1 s.
		Host.Run(2.1f);
		Assert.Equal(0f, A(box));
		player.transform.position = V(0, 0, -10);
		Host.Frame();
		player.transform.position = V(0, 0, 10);
		// Leaving and re-entering the first zone does not show the box again.
		Host.Frame();
		Assert.Equal(0f, A(box));

		player.transform.position = V(0, 0, 30);
		// The debug zone shows the next line, Bye, within one frame.
		Host.Frame();
		Assert.Equal("Bye", mesh.text);
		player.transform.position = V(0, 0, 20);
		Host.Run(1.1f);
		// The forceLine zone brings back the first line and shows the box, which is hidden again a
		// second later.
		Assert.Equal("Hello\nthere\nfriend", mesh.text);
		Assert.Equal(1f, A(box));
		Host.Run(1f);
		Assert.Equal(0f, A(box));
		Assert.DoesNotContain(Host.log, l => l.StartsWith("Exception"));
	}

	/// <summary>
	/// Zone text, timed text, a sign changed on interaction, GUI prompts, and removal on the next
	/// level of the GUI manager kept across loads.
	/// </summary>
	[Fact]
	public void M12_ZoneTextAndSigns()
	{
		playerTextManager texts = Scene.Obj<playerTextManager>("Texts", "pTextManager");
		GUITexture back = Scene.Obj<GUITexture>("Back");
		back.enabled = false;
		GUIText line = Scene.Obj<GUIText>("Buffer");
		texts.background = back.gameObject;
		texts.textBuffer = line.gameObject;
		talkOnTrigger talk = Zone(V(0, 0, 10)).AddComponent<talkOnTrigger>();
		talk.tagLookingFor = "Player";
		talk.whatToSay = "Mind the gap";
		Walker("Cube", V(0, 0, 10));
		GameObject player = Walker("Player", V(0, 0, -10));
		GameObject sign = Rend("Sign");
		Scene.Box(sign, V(1, 1, 1));
		sign.AddComponent<TextMesh>().text = "LOCKED";
		changeTextOnInteract change = sign.AddComponent<changeTextOnInteract>();
		change.startHidden = true;
		change.textToChangeTo = "OPEN";
		change.messageToSend = "hide";
		GameObject bars = Rend("Bars");
		bars.AddComponent<hideRenderer>();
		change.targetToSendMessage = bars.transform;
		GameObject gui = Scene.Obj("GUIManager");
		guiManager prompt = gui.AddComponent<guiManager>();
		GUIText objectText = Scene.Obj<GUIText>("objectText", parent: gui.transform);
		Object.DontDestroyOnLoad(gui);
		Host.Frame();
		// The Cube walker in the talk zone shows nothing, and the sign starts hidden with both its
		// renderer and its collider off.
		Assert.Equal("", line.text);
		Assert.False(sign.renderer.enabled || sign.collider.enabled);

		player.transform.position = V(0, 0, 10);
		Host.Frame();
		Assert.Equal("Mind the gap", line.text);
		Assert.True(back.enabled);
		// Leaving the zone clears the text and hides the background.
		player.transform.position = V(0, 0, -10);
		Host.Frame();
		Assert.Equal("", line.text);
		Assert.False(back.enabled);
		// A text shown while a timed one waits stays after the timer.
		texts.showTextForTime("Hurry", 1f);
		texts.showText("Stay");
		Host.Run(1.5f);
		Assert.Equal("Stay", line.text);

		sign.SendMessage("showRenderer");
		// After showRenderer and then activate, the sign is visible and solid, reads OPEN, and has
		// sent hide to the bars.
		sign.SendMessage("activate");
		Assert.True(sign.renderer.enabled && sign.collider.enabled);
		Assert.Equal("OPEN", sign.GetComponent<TextMesh>().text);
		Assert.False(bars.renderer.enabled);

		prompt.objectIsFound();
		Assert.Equal("Press E to pick up", objectText.text);
		prompt.objectHeld();
		Assert.Equal("Press E to drop", objectText.text);
		Host.RegisterLevel(5, "Level2", () => Scene.Obj<killGuiManager>("Killer"));
		Application.LoadLevel("Level2");
		// The GUI manager survives the load through DontDestroyOnLoad; its removal by
		// killGuiManager in Level2 shows only after the next frame.
		Assert.NotNull(GameObject.Find("GUIManager"));
		Host.Frame();
		Assert.Null(GameObject.Find("GUIManager"));
	}

	/// <summary>
	/// Helpers that show and hide renderers.
	/// </summary>
	[Fact]
	public void M13_VisibilityHelpers()
	{
		GameObject mark = Rend("Mark");
		mark.AddComponent<hideOnStart>();
		GameObject menu = Scene.Obj("Menu");
		GameObject item = Rend("Item", menu.transform);
		item.AddComponent<hideRenderer>();
		playerWeapon gun = Scene.Obj<playerWeapon>("Gun");
		// playerWeapon hides the barrel, its direct child, while the sight one level deeper stays
		// visible.
		GameObject barrel = Rend("Barrel", gun.transform);
		GameObject sight = Rend("Sight", barrel.transform);
		fadeInAndOutOnCommand flat = Rend("Flat").AddComponent<fadeInAndOutOnCommand>();
		// With noAlpha, the flat object starts with its renderer off, and fadeInInstant turns it
		// on.
		flat.noAlpha = true;
		fadeInAndOutOnCommand glow = Rend("Glow").AddComponent<fadeInAndOutOnCommand>();
		glow.forceFadeInvalue = true;
		glow.fadeInToValue = 0.7f;
		Host.Frame();
		Assert.False(mark.renderer.enabled);
		Assert.False(barrel.renderer.enabled);
		Assert.True(sight.renderer.enabled);
		Assert.False(flat.renderer.enabled);
		Assert.Equal(0f, A(glow));

		// BroadcastMessage reaches the child Item, whose hideRenderer answers hide and unHide.
		menu.BroadcastMessage("hide");
		Assert.False(item.renderer.enabled);
		menu.BroadcastMessage("unHide");
		Assert.True(item.renderer.enabled);
		gun.SendMessage("showWeaponModel");
		Assert.True(barrel.renderer.enabled);
		flat.SendMessage("fadeInInstant");
		Assert.True(flat.renderer.enabled);

		glow.SendMessage("fadeInInstant");
		Assert.Equal(0.7f, A(glow));
		glow.SendMessage("fadeOut");
		Host.Run(0.5f);
		// fadeInInstant partway through a fade-out ends it: a further second leaves alpha at the
		// forced 0.7.
		glow.SendMessage("fadeInInstant");
		Host.Run(1f);
		Assert.Equal(0.7f, A(glow));
		glow.SendMessage("fadeOutInstant");
		Assert.Equal(0f, A(glow));
	}
}
