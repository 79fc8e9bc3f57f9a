/*
 * Drives the game's hazard scripts (colour barriers and gates, laser groups, turrets, kill zones,
 * NPC death and player health) by building small scenes with the Scene helpers, stepping time with
 * Host.Run or Host.Frame, and checking positions, component flags, log lines and AudioController
 * sounds. Deaths are read from sound: OnDie puts a sendMessageOnDie on each victim that plays a
 * sound named after it, so which sound is playing tells which object a hazard killed. Cube, Slab,
 * Laser, Trig and Npc build the recurring fixtures, and each test starts from the empty engine
 * GameTest provides.
 */
using UnityEngine;
using Xunit;

public class HazardTests : GameTest
{
	/// <summary>A solid box, falling under gravity when it has a Rigidbody.</summary>
	static GameObject Cube(string name, string tag, Vector3 at, bool body = true)
	{
		// Scene.Box gives a unit box, half a unit tall, so a cube settled on the floor is expected
		// at y 0.5 and one resting on a slab at that slab's top plus 0.5.
		GameObject c = Scene.Obj(name, tag, at: at);
		Scene.Box(c, Vector3.one);
		if (body) c.AddComponent<Rigidbody>();
		return c;
	}

	/// <summary>A "die" receiver as a scene puts on what hazards kill: it plays the given sound.</summary>
	static void OnDie(GameObject go, string sound) { go.AddComponent<sendMessageOnDie>().sfxToPlay = sound; }

	/// <summary>A thin wide solid slab the players and cubes fall onto, or through when let pass.</summary>
	static GameObject Slab(string name, float y)
	{
		// The slab has no body, so it stays put while cubes and players fall onto it.
		GameObject s = Cube(name, "Untagged", new Vector3(0f, y, 0f), false);
		// At 0.4 thick, the slab's top lies 0.2 above y. A slab at y 3 has its top at 3.2, where a
		// cube rests at 3.7 and a player, whose centre sits 1 above what it stands on, rests at
		// 4.2.
		s.transform.localScale = new Vector3(20f, 0.4f, 4f);
		return s;
	}

	[Fact]
	public void H1_ColourBarrier()
	{
		Scene.LevelScene level = Scene.Level();
		Transform p1 = level.player.transform;
		p1.position = new Vector3(0f, 5f, 0f);
		// Player 1 is red and player 2 starts blue, so the two players and the two cubes test both
		// colours against one red barrier.
		Transform p2 = Player2(new Vector3(3f, 5f, 0f), true).transform;
		GameObject red = Cube("RedCube", "pickUp", new Vector3(-3f, 5f, 0f));
		red.AddComponent<canTransferColour>().colourToTransfer = "red";
		GameObject blue = Cube("BlueCube", "pickUp", new Vector3(-6f, 5f, 0f));
		blue.AddComponent<canTransferColour>().colourToTransfer = "blue";
		GameObject slab = Slab("Barrier", 3f);
		Renderer visual = slab.AddComponent<MeshRenderer>();
		slab.AddComponent<colourBarrier>().isRed = true;
		// The two seconds let everything fall. The red barrier lets red player 1 and the red cube
		// through to the floor (1 and 0.5), while blue player 2 and the blue cube stop on its top
		// at 4.2 and 3.7.
		Host.Run(2f);

		Assert.InRange(p1.position.y, 0.9f, 1.1f);
		Assert.InRange(p2.position.y, 4.1f, 4.3f);
		Assert.InRange(red.transform.position.y, 0.4f, 0.6f);
		Assert.InRange(blue.transform.position.y, 3.6f, 3.8f);

		// After lockInactive the barrier's renderer is off and it stops nothing, so blue player 2
		// and the blue cube now reach the floor too.
		slab.BroadcastMessage("lockInactive");
		Host.Run(1.5f);
		Assert.False(visual.enabled);
		Assert.InRange(p2.position.y, 0.9f, 1.1f);
		Assert.InRange(blue.transform.position.y, 0.4f, 0.6f);

		// lockActive brings back both renderer and collider. The players are lifted to y 5 again
		// to show the colour rule holds once more.
		slab.BroadcastMessage("lockActive");
		p1.position = new Vector3(0f, 5f, 0f);
		p2.position = new Vector3(3f, 5f, 0f);
		Host.Run(2f);
		Assert.True(visual.enabled && slab.collider.enabled);
		Assert.InRange(p1.position.y, 0.9f, 1.1f);
		Assert.InRange(p2.position.y, 4.1f, 4.3f);

		// Stood upright ahead of the red player, the barrier lets it walk through, and stops it once it turns blue.
		slab.transform.localScale = new Vector3(10f, 4f, 0.4f);
		// Upright, 0.4 thick and centred on z 3, the barrier spans z 2.8 to 3.2 across player 1's
		// walk along +z.
		slab.transform.position = new Vector3(0f, 2f, 3f);
		Host.SetAxis("Vertical", 1f);
		Host.Run(1.5f);
		// Red player 1 walks through it and past z 5 in 1.5 s.
		Assert.True(p1.position.z > 5f);
		// PC_Invert turns player 1 blue. Walking back along −z, it then stops against the
		// barrier's far face at z 3.2, with its centre about half a unit short, at 3.6 to 3.8.
		Press("PC_Invert");
		Host.SetAxis("Vertical", -1f);
		Host.Run(1.5f);
		Assert.InRange(p1.position.z, 3.6f, 3.8f);
	}

	[Fact]
	public void H1_BlueForcedAndColourlessBarriers()
	{
		Scene.LevelScene level = Scene.Level();
		Transform p1 = level.player.transform, p2 = Player2(new Vector3(3f, 8f, 0f), true).transform;
		p1.position = new Vector3(0f, 8f, 0f);
		// The forced blue barrier's top is at 6.2 and the colourless one's at 3.2, both below the
		// players dropped from y 8.
		colourBarrier blue = Slab("BlueBarrier", 6f).AddComponent<colourBarrier>();
		blue.isBlue = blue.forceActive = true;
		Slab("PlainBarrier", 3f).AddComponent<colourBarrier>();
		GameObject redCube = Cube("RedCube", "pickUp", new Vector3(-8f, 1f, 8f)), blueCube = Cube("BlueCube", "pickUp", new Vector3(8f, 1f, 8f));
		redCube.AddComponent<canTransferColour>().colourToTransfer = "red";
		blueCube.AddComponent<canTransferColour>().colourToTransfer = "blue";
		// One frame runs before lockInactive is sent. The forced blue barrier then stays active
		// with its collider on.
		Host.Frame();
		blue.gameObject.BroadcastMessage("lockInactive");
		Host.Run(2f);
		// A barrier with neither colour set logs this line.
		Assert.Contains("Log: Gate set as no colours!", Host.log);
		Assert.True(blue.isActive && blue.collider.enabled);
		// Red player 1 stops on the blue barrier (6.2 + 1). Blue player 2 passes that barrier but
		// stops on the colourless one (3.2 + 1).
		Assert.InRange(p1.position.y, 7.1f, 7.3f);
		Assert.InRange(p2.position.y, 4.1f, 4.3f);

		// Away from the forced barrier the player keeps what it holds, of either colour, even when it locks again.
		level.drag.holdPos = Scene.Obj("HoldPos", parent: level.drag.transform, at: level.drag.transform.position + Vector3.forward * 2f);
		// The cubes lie on the floor at x ±8, z 8, clear of both barriers. Each in turn is picked
		// up, checked as still held after 0.2 s, and dropped again.
		foreach (GameObject cube in new[] { blueCube, redCube })
		{
			cube.AddComponent<isColliding>();
			level.drag.pickUp(cube);
			Host.Run(0.2f);
			Assert.Same(cube, level.drag.objectHolding);
			level.drag.dropIfHolding();
		}
		// The hold is checked straight after lockActive reaches the forced blue barrier, with no
		// frame in between.
		level.drag.pickUp(blueCube);
		blue.gameObject.BroadcastMessage("lockActive");
		Assert.Same(blueCube, level.drag.objectHolding);
	}

	[Fact]
	public void H2_ColourGate()
	{
		Scene.Floor();
		// With no level loaded, the player is a plain cube tagged Player, carrying
		// playerTransferColour set to red.
		GameObject player = Cube("Player", "Player", new Vector3(0f, 8f, 0f));
		playerTransferColour colour = player.AddComponent<playerTransferColour>();
		colour.playerPolarity = "red";
		foreach (string gate in new[] { "red", "blue" })
		{
			// The red gate's top is at 6.2 and the blue gate's at 3.2.
			Slab(gate + "Gate", gate == "red" ? 6f : 3f).AddComponent<colourGate>().gatePolarity = gate;
		}
		Host.Run(2f);
		// The red cube player passes the red gate and rests on the blue gate, at 3.2 + 0.5.
		Assert.InRange(player.transform.position.y, 3.6f, 3.8f);

		// Once turned blue, it falls through the blue gate to the floor at 0.5.
		colour.playerPolarity = "blue";
		Host.Run(1.5f);
		Assert.InRange(player.transform.position.y, 0.4f, 0.6f);
	}

	static CL_LaserRay Laser(Transform group, float x, bool red)
	{
		// The ray sits at y 1 on the group's z, so it lines up with anything at the same x and at
		// y 1.
		CL_LaserRay l = Scene.Obj<CL_LaserRay>("Laser", parent: group, at: new Vector3(x, 1f, group.position.z));
		l.isRed = red;
		// Exactly one of the two colours is set.
		l.isBlue = !red;
		l.visual = Scene.Obj("Beam", parent: l.transform);
		return l;
	}

	static GameObject Trig(float x, bool red)
	{
		// The box plays "RedBoxDie" or "BlueBoxDie" on death, which tells which box a laser
		// killed.
		GameObject box = Scene.Obj(red ? "RedBox" : "BlueBox", at: new Vector3(x, 1f, 0f));
		OnDie(box, box.name + "Die");
		// The trigger handle is a child tagged trig at the box's own spot, with a unit box
		// collider and a CL_ColourTrigger of the box's colour.
		GameObject handle = Scene.Obj("Handle", "trig", box.transform, box.transform.position);
		Scene.Box(handle, Vector3.one);
		handle.AddComponent<CL_ColourTrigger>().isRed = red;
		return box;
	}

	[Fact]
	public void H3_Lasers()
	{
		Scene.LevelScene level = Scene.Level();
		// Player 1 at x 0, blue player 2 at x 3, the blue box at x 6 and the red box at x 9 each
		// stand in line with one of the four red lasers placed below.
		OnDie(level.player.gameObject, "P1Die");
		OnDie(Player2(new Vector3(3f, 1f, 0f), true).gameObject, "P2Die");
		Trig(6f, false);
		Trig(9f, true);
		CL_LaserParent group = Scene.Obj<CL_LaserParent>("RedLasers", at: new Vector3(0f, 1f, -5f));
		group.isActive = true;
		group.plane1 = Scene.Obj<MeshRenderer>("Plane1", parent: group.transform);
		group.plane2 = Scene.Obj<MeshRenderer>("Plane2", parent: group.transform);
		// All four rays are red and sit 5 units behind the targets, at z −5.
		foreach (float x in new[] { 0f, 3f, 6f, 9f }) Laser(group.transform, x, true);
		Host.Run(0.5f);

		// After half a second only the blue targets have died: player 2 and the blue box die,
		// while red player 1 and the red box live.
		Assert.True(AudioController.IsPlaying("SamePolarityGate1"));
		Assert.False(AudioController.IsPlaying("P1Die"));
		Assert.True(AudioController.IsPlaying("P2Die"));
		Assert.True(AudioController.IsPlaying("BlueBoxDie"));
		Assert.False(AudioController.IsPlaying("RedBoxDie"));

		// lockInactive turns both planes off. Stopping P2Die and running on then shows that player
		// 2 is not killed again.
		group.BroadcastMessage("lockInactive");
		AudioController.Stop("P2Die");
		Host.Run(0.5f);
		Assert.False(AudioController.IsPlaying("P2Die"));
		Assert.False(group.plane1.enabled || group.plane2.enabled);

		// A blue ray 30 units out along +z, turned to face −z, under a
		// laserParentDistanceToPlayer.
		GameObject far = Scene.Obj("FarLasers", at: new Vector3(0f, 1f, 30f));
		CL_LaserRay blue = Laser(far.transform, 0f, false);
		blue.transform.rotation = Quaternion.LookRotation(Vector3.back);
		far.AddComponent<laserParentDistanceToPlayer>();
		// With player 1 far away, the ray stays off, its beam is hidden and nobody dies.
		Host.Run(0.5f);
		Assert.False(blue.isActive || blue.visual.activeSelf);
		Assert.False(AudioController.IsPlaying("P1Die"));

		// Moving player 1 to z 12, 18 units from the group, turns the ray and its beam on, and the
		// blue ray kills red player 1.
		level.player.transform.position = new Vector3(0f, 1f, 12f);
		Host.Run(0.5f);
		Assert.True(blue.isActive && blue.visual.activeSelf);
		Assert.True(AudioController.IsPlaying("P1Die"));
	}

	[Fact]
	public void H3_GreenAndForcedLasers()
	{
		Scene.LevelScene level = Scene.Level();
		OnDie(level.player.gameObject, "P1Die");
		OnDie(Player2(new Vector3(3f, 1f, 0f), true).gameObject, "P2Die");
		CL_LaserParent group = Scene.Obj<CL_LaserParent>("GreenLasers", at: new Vector3(0f, 1f, -5f));
		// The forced green ray is also red and lines up with player 1 at x 0. The other green ray
		// is blue and lines up with player 2 at x 3.
		CL_LaserRay forced = Laser(group.transform, 0f, true);
		forced.isGreen = forced.forceActive = true;
		Laser(group.transform, 3f, false).isGreen = true;
		// Before any lock message, only the forced ray kills.
		Host.Run(0.5f);
		Assert.True(AudioController.IsPlaying("P1Die"));
		Assert.False(AudioController.IsPlaying("P2Die"));

		// Within one frame of lockActive, the ray at x 3 kills player 2 and "say Die" is logged.
		group.SendMessage("lockActive");
		Host.Frame();
		Assert.True(AudioController.IsPlaying("P2Die"));
		Assert.Contains("Log: say Die", Host.log);
	}

	[Fact]
	public void H4_LaserArrayOnActiveFlag()
	{
		// The laser system follows the active component on targetCheckActive.
		active power = Scene.Obj<active>("Switch");
		laserSystem system = Scene.Obj<laserSystem>("LaserSystem");
		system.targetCheckActive = power.gameObject;
		system.laserVisuals = Scene.Obj("Visuals").transform;
		system.lightSources = Scene.Obj("Lights").transform;
		for (int i = 0; i < 2; i++)
		{
			Scene.Obj<MeshRenderer>("Laser" + i, parent: system.laserVisuals);
			Scene.Obj<Light>("Light" + i, parent: system.lightSources);
		}
		system.laserCollision = Scene.Obj("Collision");
		BoxCollider col = Scene.Box(system.laserCollision, new Vector3(4f, 2f, 0.2f), true);
		system.laserCollision.AddComponent<colCanBeDisabled>();
		// After the first frame the switch is still inactive, and the collision, both renderers
		// and both lights are off.
		Host.Frame();
		Assert.False(col.enabled);
		Assert.All(system.laserVisuals.GetComponentsInChildren<Renderer>(), r => Assert.False(r.enabled));
		Assert.All(system.lightSources.GetComponentsInChildren<Light>(), l => Assert.False(l.enabled));

		// Activate on the switch turns all of them on by the next frame.
		power.SendMessage("Activate");
		Host.Frame();
		Assert.True(col.enabled);
		Assert.All(system.laserVisuals.GetComponentsInChildren<Renderer>(), r => Assert.True(r.enabled));
		Assert.All(system.lightSources.GetComponentsInChildren<Light>(), l => Assert.True(l.enabled));

		// Once targetCheckActive points at an object with no active component, a Deactivate on the
		// old switch no longer turns the collider off.
		system.targetCheckActive = Scene.Obj("NotALock");
		power.SendMessage("Deactivate");
		Host.Frame();
		Assert.True(col.enabled);
	}

	[Fact]
	public void H5_TurretCycle()
	{
		// Both players start 20 units from the turret and have no bodies, so they stay where they
		// are put.
		GameObject p1 = Cube("Player", "Player", new Vector3(0f, 1f, 20f), false);
		GameObject p2 = Cube("Player2", "Player2", new Vector3(20f, 1f, 0f), false);
		OnDie(p1, "P1Die");
		OnDie(p2, "P2Die");
		// Bullets fly at 10 units per second, and their child ray casts 0.5 ahead.
		GameObject bullet = Host.CreatePrefab("Bullet");
		bullet.AddComponent<cl_rayBullet>().speed = 10f;
		GameObject ray = Host.CreatePrefab("Ray");
		ray.transform.parent = bullet.transform;
		ray.AddComponent<cl_bulletRay>().castDistance = 0.5f;
		cl_turret_2 turret = Scene.Obj<cl_turret_2>("Turret", at: new Vector3(0f, 1f, 0f));
		turret.isActive = true;
		turret.bulletToFire = bullet;
		turret.myRed = Color.red;
		turret.spotLight = Scene.Obj<Light>("Spot", parent: turret.transform);
		turretTrigger range = Scene.Obj<turretTrigger>("Range", at: turret.transform.position);
		// The range object is centred on the turret and scaled up by 13; both players start
		// outside it.
		range.transform.localScale = new Vector3(13f, 13f, 13f);
		range.m_newTurretRotate = turret;
		range.dummyObj = Scene.Obj("Dummy").transform;
		range.target1Tag = "Player";
		range.target2Tag = "Player2";
		// With nobody in range the turret idles, turning away from identity and showing a green
		// light.
		Host.Run(1f);
		Assert.True(turret.isIdle);
		Assert.NotEqual(Quaternion.identity, turret.transform.rotation);
		Assert.Equal(Color.green, turret.spotLight.color);

		// Moving player 2 to 5 units ahead takes the turret out of idle within one frame: the
		// light turns red and a bullet clone is fired.
		p2.transform.position = new Vector3(0f, 1f, 5f);
		Host.Frame();
		Assert.False(turret.isIdle);
		Assert.Equal(Color.red, turret.spotLight.color);
		Assert.NotNull(GameObject.Find("Bullet(Clone)"));
		// At 10 units per second a bullet covers 6 units in 0.6 s, past player 2's 5. By then
		// player 2 is dead and the bullet gone, while player 1, still out of range, lives.
		Host.Run(0.6f);
		Assert.True(AudioController.IsPlaying("P2Die"));
		Assert.False(AudioController.IsPlaying("P1Die"));
		Assert.Null(GameObject.Find("Bullet(Clone)"));

		// Leaving range turns the light yellow at once. After 2.5 s more, the turret is idle, not
		// shooting and green again, with no bullet left.
		p2.transform.position = new Vector3(20f, 1f, 0f);
		Host.Frame();
		Assert.Equal(Color.yellow, turret.spotLight.color);
		Host.Run(2.5f);
		Assert.True(turret.isIdle && !turret.isShooting);
		Assert.Equal(Color.green, turret.spotLight.color);
		Assert.Null(GameObject.Find("Bullet(Clone)"));
		Assert.False(AudioController.IsPlaying("P1Die"));

		// After lockInactive the spot light's object is off, and player 1 walking into range draws
		// no shot.
		turret.gameObject.SendMessage("lockInactive");
		p1.transform.position = new Vector3(0f, 1f, 5f);
		Host.Run(1f);
		Assert.False(turret.spotLight.gameObject.activeSelf);
		Assert.Null(GameObject.Find("Bullet(Clone)"));
		Assert.False(AudioController.IsPlaying("P1Die"));
	}

	[Fact]
	public void H6_SweepingKillTurret()
	{
		// The player stands at (6, 1, 6), 45 degrees between +x and +z and about 8.5 units away.
		// The wall at (2, 1, 8) is untagged.
		GameObject player = Cube("Player", "Player", new Vector3(6f, 1f, 6f), false);
		OnDie(player, "PlayerDie");
		GameObject wall = Cube("Wall", "Untagged", new Vector3(2f, 1f, 8f), false);
		OnDie(wall, "WallDie");
		turretFire turret = Scene.Obj<turretFire>("Turret", at: new Vector3(0f, 1f, 0f));
		turret.turretTop = Scene.Obj("Top", parent: turret.transform, at: turret.transform.position);
		turret.rayFindManager = turret.turretTop.AddComponent<rayFindManager>();
		turret.rayFindManager.turretFire = turret;
		turret.point1 = Scene.Obj("Point1", at: new Vector3(10f, 1f, 0f)).transform;
		turret.point2 = Scene.Obj("Point2", at: new Vector3(-10f, 1f, 0f)).transform;
		// The top sweeps between points at x +10 and x −10, starting toward +x.
		turret.currentPointRotatingTowards = turret.point1;
		raycastLookFor eye = Scene.Obj<raycastLookFor>("Eye", parent: turret.turretTop.transform, at: turret.transform.position);
		triggerFound zone = Scene.Obj<triggerFound>("Zone", parent: turret.turretTop.transform, at: turret.transform.position);
		Scene.Box(zone.gameObject, new Vector3(4f, 4f, 4f), true);
		// The eye and the zone both look for Player first and pickUp second.
		eye.tagLookingFor = zone.tagLookingFor = "Player";
		eye.tagLookingFor2 = zone.tagLookingFor2 = "pickUp";
		Host.Frame();
		// After one frame the eye's ray reaches 10 units.
		Assert.Equal(10f, eye.rayDistance);

		Host.Run(3f);
		// Within 3 s the turret finds the player, kills it and faces it to within 5 degrees of (1,
		// 0, 1). The untagged wall is not killed.
		Assert.True(turret.foundTarget && eye.tagFound);
		Assert.Same(player, turret.objectSeen);
		Assert.True(AudioController.IsPlaying("PlayerDie"));
		Assert.True(Vector3.Angle(turret.turretTop.transform.forward, new Vector3(1f, 0f, 1f)) < 5f);
		Assert.False(AudioController.IsPlaying("WallDie"));

		// The player leaves. A weightless pickUp cube at z −1.5 sits inside the 4-unit zone, whose
		// half size is 2.
		player.transform.position = new Vector3(50f, 1f, 0f);
		GameObject cube = Cube("Cube", "pickUp", new Vector3(0f, 1f, -1.5f));
		cube.rigidbody.useGravity = false;
		OnDie(cube, "CubeDie");
		Host.Run(4f);
		Assert.Same(cube, turret.objectSeen);
		Assert.True(AudioController.IsPlaying("CubeDie"));
		// The turret turns to face −z toward the cube and kills it, and nothing logs an error.
		Assert.True(Vector3.Angle(turret.turretTop.transform.forward, Vector3.back) < 5f);
		Assert.DoesNotContain(Host.log, l => l.Contains("Error"));
	}

	[Fact]
	public void H7_BulletTurretZone()
	{
		// The bullet prefab has no gravity, so a shot keeps the velocity it leaves with.
		GameObject bullet = Host.CreatePrefab("Bullet");
		bullet.tag = "bullet";
		bullet.AddComponent<Rigidbody>().useGravity = false;
		shootPlayerOnEnter zone = Scene.Obj<shootPlayerOnEnter>("Zone");
		Scene.Box(zone.gameObject, new Vector3(4f, 4f, 4f), true);
		zone.tagLookingFor = "Player";
		// The third slot holds a plain lamp with no shooter.
		zone.turrets = new GameObject[3];
		for (int i = 0; i < 2; i++)
		{
			// The guns stand at x 0 and x 5, 3 up and 10 behind the zone, each firing the bullet
			// prefab with force 20.
			shooter gun = Scene.Obj<shooter>("Gun" + i, at: new Vector3(i * 5f, 3f, -10f));
			gun.bullet = bullet;
			gun.fireForce = 20f;
			zone.turrets[i] = gun.gameObject;
		}
		zone.turrets[2] = Scene.Obj("Lamp");
		GameObject player = Cube("Player", "Player", new Vector3(0f, 0f, 10f));
		player.rigidbody.isKinematic = true;
		GameObject crate = Cube("Crate", "pickUp", new Vector3(0f, 0f, 0f));
		crate.rigidbody.isKinematic = true;
		Host.Run(1f);
		// The pickUp crate already inside the zone draws no fire while the player is outside.
		Assert.Empty(GameObject.FindGameObjectsWithTag("bullet"));

		player.transform.position = Vector3.zero;
		// After the player has been inside for 1.5 s, four bullets exist.
		Host.Run(1.5f);
		GameObject[] shots = GameObject.FindGameObjectsWithTag("bullet");
		Assert.Equal(4, shots.Length);
		// Force 20 for one 0.02 s physics step on a 1 kg body gives a speed of 0.4. Every shot
		// moves along +z, the guns' facing, including the shot from the gun at x 5.
		Assert.All(shots, b => Near(new Vector3(0f, 0f, 0.4f), b.rigidbody.velocity, 0.001f));

		// Back outside, the count is still four after 2 s: firing has stopped and the shots that
		// were fired remain.
		player.transform.position = new Vector3(0f, 0f, 10f);
		Host.Run(2f);
		Assert.Equal(4, GameObject.FindGameObjectsWithTag("bullet").Length);
	}

	[Fact]
	public void H8_KillZones()
	{
		Scene.LevelScene level = Scene.Level();
		GameObject player = level.player.gameObject;
		OnDie(player, "PlayerDie");
		// The pit is a 2-unit trigger that sends Activate to the alarm and lockInactive to the
		// open door.
		dieOnTriggerEnter pit = Scene.Obj<dieOnTriggerEnter>("Pit", at: new Vector3(0f, 1f, 10f));
		Scene.Box(pit.gameObject, new Vector3(2f, 2f, 2f), true);
		active alarm = Scene.Obj<active>("Alarm"), door = Scene.Obj<active>("Door");
		door.isActive = true;
		pit.target1 = alarm.transform;
		pit.message1 = "Activate";
		pit.target2 = door.transform;
		pit.message2 = "lockInactive";

		// The bin at x 10 spans x 8 to 12 and y 0 to 2, so both cubes dropped over it fall in.
		destroyObjectWithTag bin = Scene.Obj<destroyObjectWithTag>("Bin", at: new Vector3(10f, 1f, 0f));
		Scene.Box(bin.gameObject, new Vector3(4f, 2f, 2f), true);
		bin.tagLookingFor = "pickUp";
		GameObject tagged = Cube("Tagged", "pickUp", new Vector3(9f, 4f, 0f));
		GameObject plain = Cube("Plain", "Untagged", new Vector3(11f, 4f, 0f));

		// The death laser is the same size at x 20, and catches a red cube and a blue cube.
		deathLaser laser = Scene.Obj<deathLaser>("DeathLaser", at: new Vector3(20f, 1f, 0f));
		Scene.Box(laser.gameObject, new Vector3(4f, 2f, 2f), true);
		GameObject redCube = Cube("RedCube", "pickUp", new Vector3(19f, 4f, 0f));
		redCube.AddComponent<canColour>().currentColourString = "red";
		GameObject blueCube = Cube("BlueCube", "pickUp", new Vector3(21f, 4f, 0f));
		blueCube.AddComponent<canColour>().currentColourString = "blue";

		GameObject spark = Scene.Obj("Spark");
		spark.AddComponent<dieAfterSeconds>().secondsToDie = 1.5f;
		Host.Run(1f);
		Assert.False(AudioController.IsPlaying("PlayerDie"));
		// After 1 s the spark still exists. The bin has destroyed only the pickUp cube, the laser
		// only the red cube, and the player, away from the pit, lives.
		Assert.True(spark && !tagged && plain && !redCube && blueCube);
		Host.Run(1f);
		// The spark's 1.5 s are up by 2 s.
		Assert.False(spark);

		// In the pit the player dies within a frame, the alarm turns on and the door turns off.
		player.transform.position = pit.transform.position;
		Host.Frame();
		Assert.True(AudioController.IsPlaying("PlayerDie"));
		Assert.True(alarm.isActive && !door.isActive);

		player.transform.position = new Vector3(0f, 1f, -10f);
		AudioController.Stop("PlayerDie");
		turretFire turret = Scene.Obj<turretFire>("Turret");
		turret.turretTop = Scene.Obj("Top", parent: turret.transform);
		// The turret's points and current target are all its own transform, so it has nowhere to
		// sweep.
		turret.currentPointRotatingTowards = turret.point1 = turret.point2 = turret.transform;
		// The shot cube starts close enough to touch the player at z −10 at once, and with gravity
		// off it does not drop away.
		dieOnCollision shot = Cube("Shot", "Untagged", new Vector3(0f, 1f, -9.4f)).AddComponent<dieOnCollision>();
		shot.source = turret.transform;
		shot.sendMessageBeforeDestroy = true;
		shot.rigidbody.useGravity = false;
		Host.Frame();
		// After one frame the shot is destroyed, the turret's allowMove is off and the player has
		// died.
		Assert.False(shot);
		Assert.False(turret.allowMove);
		Assert.True(AudioController.IsPlaying("PlayerDie"));
		Host.Run(0.5f);
		// Half a second later the turret may move again.
		Assert.True(turret.allowMove);
	}

	static characterManager Npc(string name, float x)
	{
		characterManager npc = Scene.Obj<characterManager>(name, "enemy", at: new Vector3(x, 1f, 0f));
		npc.gameObject.AddComponent<actionDescribe>();
		// The ragdoll hips and both legs start kinematic.
		npc.ragDollParent = Scene.Obj<Rigidbody>("Hips", parent: npc.transform).transform;
		npc.ragDollParent.rigidbody.isKinematic = true;
		for (int i = 0; i < 2; i++) Scene.Obj<Rigidbody>("Leg" + i, parent: npc.ragDollParent).isKinematic = true;
		Scene.Obj<lookAtOnAxis>("Head", parent: npc.transform).tagLookingFor = "Player";
		// The Body part disables its collider on death, the Handle becomes a pickup trigger and
		// the Gun is destroyed with the character. The death test checks each part.
		Scene.Box(Scene.Obj("Body", parent: npc.transform), Vector3.one).gameObject.AddComponent<disableColliderOnKnockOutOrDead>();
		Scene.Box(Scene.Obj("Handle", parent: npc.transform), Vector3.one).gameObject.AddComponent<deathPickupTrigger>();
		Scene.Obj<destroyOnCharDie>("Gun", parent: npc.transform);
		return npc;
	}

	[Fact]
	public void H9_NpcDamageAndDeath()
	{
		// The heads' lookAtOnAxis looks for this Player.
		Scene.Obj("Player", "Player");
		characterManager guard = Npc("Guard", 0f), drone = Npc("Drone", 5f);
		CL_CreateParticleOnDie burst = drone.gameObject.AddComponent<CL_CreateParticleOnDie>();
		burst.particlePrefab = Host.CreatePrefab("Sparks");
		// On death the drone sends enableRagdoll to both Arm and Tail. The Arm starts as a
		// kinematic trigger body.
		sendMessageOnDie ragdoll = drone.gameObject.AddComponent<sendMessageOnDie>();
		ragdoll.target = Scene.Obj<ragDollElement>("Arm", parent: drone.transform).transform;
		Scene.Box(ragdoll.target.gameObject, Vector3.one, true);
		ragdoll.target.gameObject.AddComponent<Rigidbody>().isKinematic = true;
		ragdoll.messageToSend = ragdoll.messageToSend2 = "enableRagdoll";
		ragdoll.target2 = Scene.Obj<ragDollElement>("Tail", parent: drone.transform).transform;
		Host.Frame();
		// While the NPC is alive, its legs stay kinematic and its handle's collider is off.
		Assert.True(guard.transform.Find("Hips/Leg1").rigidbody.isKinematic);
		Assert.False(guard.transform.Find("Handle").collider.enabled);

		// 60 damage leaves 40 health, and the logged line runs the NPC's name into the text.
		guard.SendMessage("tookDamage", 60);
		Host.Frame();
		Assert.True(guard.isAlive);
		Assert.Equal(40, guard.health);
		Assert.Contains("Log: Guardtook 60 damage", Host.log);
		// A second hit of 60 exceeds the 40 left, and the drone gets die twice within one frame.
		guard.SendMessage("tookDamage", 60);
		drone.BroadcastMessage("die");
		drone.BroadcastMessage("die");
		Host.Frame();

		// Both NPCs now share the same dead state: tag pickUp, loose ragdoll, empty action text,
		// head no longer alive, body collider off, handle collider on and tagged trig, and gun
		// gone.
		foreach (characterManager npc in new[] { guard, drone })
		{
			Assert.False(npc.isAlive);
			Assert.Equal("pickUp", npc.tag);
			Assert.False(npc.transform.Find("Hips/Leg1").rigidbody.isKinematic);
			Assert.Equal("", npc.GetComponent<actionDescribe>().defaultStateAction);
			Assert.False(npc.transform.Find("Head").GetComponent<lookAtOnAxis>().alive);
			Assert.False(npc.transform.Find("Body").collider.enabled);
			Transform handle = npc.transform.Find("Handle");
			Assert.True(handle.collider.enabled && handle.tag == "trig");
			Assert.Null(npc.transform.Find("Gun"));
		}
		// Only one didspawn line is logged, and the Sparks clone appears at the drone's position.
		// The arm becomes a plain physics body.
		Assert.Single(Host.log, "Log: didspawn");
		Assert.Equal(drone.transform.position, GameObject.Find("Sparks(Clone)").transform.position);
		Assert.False(ragdoll.target.collider.isTrigger || ragdoll.target.rigidbody.isKinematic);
		// A die a second later logs a second didspawn.
		Host.Run(1f);
		drone.SendMessage("die");
		Assert.Equal(2, Host.log.FindAll(l => l == "Log: didspawn").Count);
	}

	[Fact]
	public void H10_PlayerHealth()
	{
		Scene.Obj<Camera>("Main Camera", "MainCamera");
		healthManager health = Scene.Obj<healthManager>("PlayerManager");
		health.deathScreenBG = Scene.Obj("HitScreen");
		Renderer screen = health.deathScreenBG.AddComponent<MeshRenderer>();
		// The hit screen fades through fadeInAndOutOnCommand, and its alpha starts at 0.
		health.deathScreenBG.AddComponent<fadeInAndOutOnCommand>();
		health.deathScreenText = Scene.Obj("DeathText");
		GUIText text = health.deathScreenText.AddComponent<GUIText>();
		GameObject player = Scene.Obj("Player", "Player");
		Scene.Box(player, Vector3.one);
		playerHitBox head = Scene.Obj<playerHitBox>("Head", parent: player.transform);
		playerHitBox body = Scene.Obj<playerHitBox>("Body", parent: player.transform);
		// Both hit boxes report to the same healthManager.
		head.healthManager = body.healthManager = health;
		Host.Frame();
		Assert.Equal(0f, screen.material.color.a);

		// Two darts hit the player: each hands its damage to the player's hit box.
		GameObject[] darts = { Cube("Dart", "Untagged", new Vector3(-0.6f, 0f, 0f)), Cube("Dart", "Untagged", new Vector3(0.6f, 0f, 0f)) };
		// The unit darts at x ±0.6 overlap the unit player box (x −0.5 to 0.5) from the start, and
		// with gravity off they stay there.
		foreach (GameObject dart in darts)
		{
			dart.AddComponent<damagePlayer>().damage = 1;
			dart.rigidbody.useGravity = false;
		}
		Host.Run(0.1f);
		// Each dart does 1 damage and is destroyed, leaving HP at 3, and the hit screen shows.
		Assert.Equal(3, health.HP);
		Assert.True(!darts[0] && !darts[1]);
		Assert.True(screen.material.color.a > 0f);
		// After 1.1 s more the flash has faded back to alpha 0 and no text is shown.
		Host.Run(1.1f);
		Assert.Equal(0f, screen.material.color.a);
		Assert.Equal("", text.text);

		// 3 damage on the body takes HP from 3 to 0, and the player dies.
		body.SendMessage("takeDamage", 3);
		Host.Frame();
		Assert.Equal(0, health.HP);
		Assert.False(health.isAlive);
		// Two seconds later the death text shows and the screen is fully opaque.
		Host.Run(2f);
		Assert.Equal("YOU ARE DEAD", text.text);
		Assert.Equal(1f, screen.material.color.a);
		// Damage after death leaves HP at 0 instead of going below it.
		head.SendMessage("takeDamage", 2);
		Assert.Equal(0, health.HP);
	}
}
