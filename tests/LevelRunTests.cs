/*
 * Plays whole-level flows on a scene from Scene.LoadLevel: walking and looking, carrying and
 * throwing, reading tablets, collecting fragments and glitches, finishing with saved best times
 * and totals, co-op exits, checkpoints, an in-level purchase and VR start. Tests set input through
 * Host and OuyaHost, send the messages that buttons and pickups send, and check positions,
 * PlayerPrefs, UI label text and Application.loadedLevelName. A level reads PlayerPrefs set before
 * its LoadLevel, and prefs carry over between loads within one test, which lets a test run a level
 * twice. The static helpers at the end build hold points, crates, fragments, the next-level
 * button, checkpoints and a VR rig.
 */
using UnityEngine;
using Xunit;

public class LevelRunTests : GameTest
{
	[Fact]
	public void L3_CollectFragment()
	{
		Scene.LevelScene level = Scene.LoadLevel();
		fragmentPickup tablet = Scene.Obj<fragmentPickup>("Fragment", at: new Vector3(0f, 1f, 5f));
		CL_GlitchCollectible glitch = Scene.Obj<CL_GlitchCollectible>("Glitch", at: new Vector3(3f, 1f, 5f));
		glitch.prefabToSpawnOnDie = Host.CreatePrefab("Burst");
		Host.Frame();

		tablet.gameObject.SendMessage("activate");
		glitch.gameObject.SendMessage("activate");
		Host.Frame();

		// Both pickups count toward totalFragmentsCollected, and the glitch also counts toward
		// glitchesResolved. Both are destroyed, and the glitch leaves a Burst clone.
		Assert.Equal(2, level.game.totalFragmentsCollected);
		Assert.Equal(1, level.game.glitchesResolved);
		Assert.True(tablet == null && glitch == null);
		Assert.NotNull(GameObject.Find("Burst(Clone)"));
	}

	[Fact]
	public void L6_FinishLevelSavesBestTimeAndFragments()
	{
		Scene.LevelScene level = Scene.LoadLevel();
		// Two seconds of play, one fragment and one glitch, then the end.
		Host.Run(2f);
		level.game.fragmentWasCollected();
		level.game.glitchFound();
		level.game.endTheGame();

		float best = PlayerPrefs.GetFloat("Level1bestTime");
		// The best time is the 2 s played, shown as "00:02". The glitch label counts 1 of 3.
		Assert.InRange(best, 1.9f, 2.1f);
		Assert.Equal(1, PlayerPrefs.GetInt("Level1glitches"));
		Assert.Equal("00:02", level.results.timeShowLabel.text);
		Assert.Equal("1/3", level.results.glitchShowPanel.text);
		Assert.True(level.game.gameEnded && level.endCam.enabled);
		Assert.True(AudioController.IsPlaying("WinTrack1"));

		// A second, 4 s run with no glitch leaves the saved best time and glitch count as they
		// were.
		Scene.LevelScene slower = Scene.LoadLevel();
		Host.Run(4f);
		slower.game.endTheGame();
		Assert.Equal(best, PlayerPrefs.GetFloat("Level1bestTime"));
		Assert.Equal(1, PlayerPrefs.GetInt("Level1glitches"));
	}

	[Fact]
	public void L1_MoveJumpSprintByKeysAndPad()
	{
		Scene.LevelScene level = Scene.LoadLevel();
		Transform body = level.player.transform;
		// A short settle before walking.
		Host.Run(0.2f);
		Host.SetAxis("Vertical", 1f);
		Host.Run(1f);
		float walked = body.position.z;
		Assert.True(level.player.isMoving && AudioController.IsPlaying("PlayerWalkLoop1"));
		Host.SetKey(KeyCode.LeftShift, true);
		Host.Run(1f);
		Assert.True(level.player.isSprinting && AudioController.IsPlaying("PlayerRunLoop1"));
		// One second of walking covers 5 to 6.5 units along z, and one second of sprint adds 9 to
		// 10.5.
		Assert.InRange(walked, 5f, 6.5f);
		Assert.InRange(body.position.z - walked, 9f, 10.5f);

		Host.SetKey(KeyCode.LeftShift, false);
		Host.SetAxis("Vertical", 0f);
		Host.Run(0.2f);
		// A jump lifts the body above 1.3 within 0.1 s. A second later the body is grounded at y 1
		// again, with the landing sound.
		Press("PC_Jump");
		Host.Run(0.1f);
		Assert.True(body.position.y > 1.3f && AudioController.IsPlaying("PlayerJump1"));
		Host.Run(1f);
		Assert.Equal(1f, body.position.y, 2);
		Assert.True(level.player.isGrounded && AudioController.IsPlaying("PlayerLand1"));

		// On a console (saved by the boot loader) the pad stick drives: a nudge inside the dead zone does not move.
		PlayerPrefs.SetInt("console", 5);
		// The console flag is saved before LoadLevel, which reads it.
		body = Scene.LoadLevel().player.transform;
		Vector3 before = body.position;
		// 0.2 on the left stick's x is inside the dead zone, so the body moves less than 0.01.
		OuyaHost.SetAxis(OuyaSDK.OuyaPlayer.player1, OuyaSDK.KeyEnum.AXIS_LSTICK_X, 0.2f);
		Host.Run(0.5f);
		Assert.True(Vector3.Distance(before, body.position) < 0.01f);
		// −1 on the stick's y walks forward along +z, more than 2 units in 0.5 s.
		OuyaHost.SetAxis(OuyaSDK.OuyaPlayer.player1, OuyaSDK.KeyEnum.AXIS_LSTICK_Y, -1f);
		Host.Run(0.5f);
		Assert.True(body.position.z - before.z > 2f);
	}

	[Fact]
	public void L2_LookTurnsWithMouseClamped()
	{
		Scene.LevelScene level = Scene.LoadLevel();
		// Yaw goes on the body and pitch on the camera, each through its own SmoothMouseLook.
		SmoothMouseLook yaw = level.player.gameObject.AddComponent<SmoothMouseLook>();
		yaw.axes = SmoothMouseLook.RotationAxes.MouseX;
		SmoothMouseLook pitch = level.drag.gameObject.AddComponent<SmoothMouseLook>();
		pitch.axes = SmoothMouseLook.RotationAxes.MouseY;
		Host.Frame();
		Host.SetAxis("Mouse X", 0.2f);
		Host.SetAxis("Mouse Y", 1f);
		// 20 frames at 60 per second.
		Host.Run(20f / 60f);
		Host.SetAxis("Mouse X", 0f);
		Host.SetAxis("Mouse Y", 0f);
		Host.Run(20f / 60f);

		// 20 frames of 3 degrees turn the body 60; the camera's 300 degrees up stop at maximumY 60.
		Assert.Equal(60f, level.player.transform.eulerAngles.y, 1);
		// A local x of 300 is −60, with the camera pitched 60 up.
		Assert.Equal(300f, pitch.transform.localEulerAngles.x, 1);
		// Pushed past the top, the camera turns down as soon as the mouse does.
		Host.SetAxis("Mouse Y", -0.2f);
		Host.Run(20f / 60f);
		Host.SetAxis("Mouse Y", 0f);
		Host.Run(20f / 60f);
		// At the 15 degrees per unit per frame seen above (3 degrees from 0.2), the −0.2 push
		// gives 0.2 × 15 × 20 = 60 degrees down. That takes the camera from 60 up straight back to
		// 0, so nothing past the clamp was kept.
		Assert.Equal(0f, pitch.transform.localEulerAngles.x, 1);

		// With virtual controls the right on-screen stick turns the view; a push inside the dead zone does not.
		SmoothMouseLook touch = Scene.Obj<SmoothMouseLook>("TouchLook");
		touch.axes = SmoothMouseLook.RotationAxes.MouseX;
		touch.virtualControls = true;
		Joystick stick = touch.virtualRightJoystick = Scene.Obj<Joystick>("TouchStick");
		// With only x 0.2 on the stick, the view does not turn.
		stick.position = new Vector2(0.2f, 0f);
		Host.Run(20f / 60f);
		Assert.Equal(0f, touch.transform.eulerAngles.y, 1);
		// With y 0.3 added, the same x 0.2 turns the view 60 degrees over 20 frames, as the mouse
		// did.
		stick.position = new Vector2(0.2f, 0.3f);
		Host.Run(20f / 60f);
		stick.position = Vector2.zero;
		Host.Run(20f / 60f);
		Assert.Equal(60f, touch.transform.eulerAngles.y, 1);
		// The body is still yawed 60 from the mouse, so walking forward moves along (sin 60, 0,
		// cos 60). For a walk from x = z = 0, that gives x/z = tan 60 = √3 ≈ 1.73.
		Host.SetAxis("Vertical", 1f);
		Host.Run(0.5f);
		Vector3 at = level.player.transform.position;
		Assert.Equal(Mathf.Sqrt(3f), at.x / at.z, 1);
	}

	[Fact]
	public void L4_PickUpCarryThrowDropAndActivate()
	{
		Scene.LevelScene level = Scene.LoadLevel();
		Transform cam = level.drag.transform;
		Transform hold = HoldPos(level.drag);
		GUIText describe = Scene.Obj<GUIText>("actionDescribe");
		GameObject sign = Scene.Obj("Sign", "interact", at: new Vector3(-3f, 1.6f, 4f));
		Scene.Box(sign, Vector3.one);
		sign.AddComponent<TextMesh>();
		sign.AddComponent<changeTextOnInteract>().textToChangeTo = "OPEN";
		sign.AddComponent<actionDescribe>().defaultStateAction = "PRESS";
		MeshRenderer glow = Scene.Obj<MeshRenderer>("Glow", parent: sign.transform);
		sign.AddComponent<hasHighLight>().highlight = glow;
		// The crate is 0.5 tall, so it rests at y 0.25. Its child trig is a 0.8 trigger box.
		GameObject crate = Crate(new Vector3(3f, 0.25f, 4f));
		GameObject trig = Scene.Obj("Trig", "trig", crate.transform, crate.transform.position);
		Scene.Box(trig, new Vector3(0.8f, 0.8f, 0.8f), true);
		pUp up = crate.AddComponent<pUp>();
		Rigidbody body = crate.rigidbody;
		Host.Run(0.5f);

		// Looking at the sign selects it, shows the cursor and highlight, and puts its PRESS text
		// in actionDescribe. A pickup press on it changes its text to OPEN.
		cam.LookAt(sign.transform);
		Host.Frame();
		Assert.Same(sign, level.drag.objectLookingAt);
		Assert.True(level.hud.cursor.activeSelf && glow.enabled);
		Assert.Equal("PRESS", describe.text);
		Press("PC_Pickup");
		Assert.Equal("OPEN", sign.GetComponent<TextMesh>().text);

		// Looking at nothing: no cursor, nothing picked up, nothing to drop.
		cam.LookAt(new Vector3(0f, 1.6f, -20f));
		Press("PC_Pickup");
		Press("PC_Drop");
		Assert.False(level.drag.amHolding || level.hud.cursor.activeSelf || glow.enabled);
		Assert.Equal("", describe.text);

		cam.LookAt(crate.transform);
		Host.Frame();
		// Picking up the crate turns its gravity off, marks pUp as up and moves the crate to layer
		// 21. After 1.5 s the crate sits at the hold point.
		Press("PC_Pickup");
		Assert.True(level.drag.amHolding && up.isUp && !body.useGravity);
		Assert.Equal(21, crate.layer);
		Host.Run(1.5f);
		Assert.True(Vector3.Distance(hold.position, crate.transform.position) < 0.05f);
		// Dropping puts the crate back on layer 0, and it falls to rest at 0.25.
		Press("PC_Drop");
		Assert.False(level.drag.amHolding || up.isUp);
		Assert.Equal(0, crate.layer);
		Host.Run(1f);
		Assert.Equal(0.25f, crate.transform.position.y, 2);

		cam.LookAt(crate.transform);
		Host.Frame();
		Press("PC_Pickup");
		// When the camera turns to face +z while holding, the crate follows the hold point to 2
		// units ahead.
		cam.LookAt(cam.position + Vector3.forward);
		Host.Run(1f);
		Assert.True(Vector3.Distance(cam.position + Vector3.forward * 2f, crate.transform.position) < 0.05f);
		// A second pickup press while holding throws the crate: the drag lets go and the crate's
		// layer goes back to 0.
		Press("PC_Pickup");
		Assert.False(level.drag.amHolding || up.isUp);
		Assert.Equal(0, crate.layer);
		// The default throwForce 100 acts for one 0.02 s physics step on the 1 kg crate.
		Assert.True(body.useGravity);
		Assert.Equal(2f, Vector3.Dot(body.velocity, hold.forward), 1);
		// This scene has no displayText, which the look-away clearing must bear.
		Assert.DoesNotContain(Host.log, l => l.StartsWith("Exception"));
	}

	[Fact]
	public void L5_ReadTextTablet()
	{
		Scene.LevelScene level = Scene.LoadLevel();
		Transform cam = level.drag.transform;
		// The GUIText tagged displayText, where tablet text appears.
		GUIText display = Scene.Obj<GUIText>("DisplayText", "displayText");
		GameObject[] tablets = new GameObject[3];
		string[] texts = { "RED PASSES RED", "BLUE PASSES BLUE", null };
		for (int i = 0; i < 3; i++)
		{
			tablets[i] = Scene.Obj("Tablet", "textTablet", at: new Vector3(i * 3f - 3f, 1.6f, 5f));
			Scene.Box(tablets[i], Vector3.one);
			// The third tablet has no containsTextToBeRead.
			if (texts[i] != null) tablets[i].AddComponent<containsTextToBeRead>().textToDisplay = texts[i];
		}
		Host.Frame();

		for (int i = 0; i < 2; i++)
		{
			// Looking at each of the first two tablets shows its text within a frame.
			cam.LookAt(tablets[i].transform);
			Host.Frame();
			Assert.Equal(texts[i], display.text);
		}
		// A tablet with no text shows nothing; looking away from a text clears it.
		cam.LookAt(tablets[2].transform);
		Host.Frame();
		Assert.Equal("", display.text);
		// Looking at a text tablet and then at empty sky clears the display.
		cam.LookAt(tablets[0].transform);
		Host.Frame();
		cam.LookAt(new Vector3(0f, 20f, 5f));
		Host.Frame();
		Assert.Equal("", display.text);
	}

	[Fact]
	public void L7_FragmentTotalsObjectiveAndNextLevel()
	{
		// Registers a level 2 so that there is a next level to load.
		Host.RegisterLevel(2, "Level2", null);
		// One fragment is already saved, so with 4 required, 3 are left.
		PlayerPrefs.SetInt("currentTotalGlitches", 1);
		Scene.LevelScene level = Scene.LoadLevel(nextLevelRequirement: 4);
		Host.Run(1.6f);
		// The objective is showing by 1.6 s and hidden by 5.6 s.
		Assert.Equal("COLLECT 3 MORE FRAGMENTS TO UNLOCK THE NEXT LEVEL", level.objectiveLabel.text);
		Host.Run(4f);
		Assert.False(level.objectiveLabel.gameObject.activeSelf);
		// Two more make 3 saved at the end, one short of 4, so the button is locked and clicking
		// it stays on Level1.
		Collect(2);
		level.game.endTheGame();
		Assert.Equal(3, PlayerPrefs.GetInt("currentTotalGlitches"));
		Assert.Equal("LOCKED - 1 MORE FRAGMENTS REQUIRED", level.nextLevelLabel.text);
		NextButton(level).SendMessage("OnClick");
		Assert.Equal("Level1", Application.loadedLevelName);

		level = Scene.LoadLevel(nextLevelRequirement: 4);
		Host.Run(1.6f);
		// Now at 3 of 4, the single fragment left is written in the singular.
		Assert.Equal("COLLECT 1 MORE FRAGMENT TO UNLOCK THE NEXT LEVEL", level.objectiveLabel.text);
		// One more reaches 4, and the click loads Level2.
		Collect(1);
		level.game.endTheGame();
		Assert.Equal(4, PlayerPrefs.GetInt("currentTotalGlitches"));
		Assert.Equal("NEXT LEVEL", level.nextLevelLabel.text);
		NextButton(level).SendMessage("OnClick");
		Assert.Equal("Level2", Application.loadedLevelName);

		// Short of fragments with no next-level label in the scene, the level still ends and saves.
		level = Scene.LoadLevel(nextLevelRequirement: 9);
		level.nextLevelLabel.gameObject.tag = "Untagged";
		Host.Run(0.5f);
		level.game.endTheGame();
		Assert.True(level.game.gameEnded && level.endCam.enabled);
		// 0.5 s beats this test's earlier runs of about 5.6 s and 1.6 s, so it is saved as the
		// best time.
		Assert.InRange(PlayerPrefs.GetFloat("Level1bestTime"), 0.4f, 0.6f);
	}

	[Fact]
	public void L8_CoopFinishNeedsBothExits()
	{
		Scene.LevelScene level = Scene.LoadLevel();
		// The co-op flag is set on the loaded game.
		level.game.isCoopLevel = true;
		CL_FPSController p2 = Player2(new Vector3(6f, 1f, 0f));
		UIPanel wait1 = Scene.Obj<UIPanel>("Waiting1", "waitingForPlayer"), wait2 = Scene.Obj<UIPanel>("Waiting2", "waitingForPlayer2");
		wait1.enabled = wait2.enabled = false;
		Vector3 exit1 = new Vector3(0f, 1f, 10f), exit2 = new Vector3(6f, 1f, 10f);
		// Each exit is a 2 by 3 by 1 trigger, and Exit2 is marked as player 2's.
		Scene.Box(Scene.Obj("Exit1", at: exit1), new Vector3(2f, 3f, 1f), true).gameObject.AddComponent<CL_EndOfLevel>();
		Scene.Box(Scene.Obj("Exit2", at: exit2), new Vector3(2f, 3f, 1f), true).gameObject.AddComponent<CL_EndOfLevel>().isP2entrance = true;
		Host.Frame();

		// Player 2 in player 1's exit counts for nobody.
		p2.transform.position = exit1;
		Host.Frame();
		Assert.False(level.game.p1fin || level.game.p2fin);
		level.player.transform.position = exit1;
		Host.Frame();
		// Player 1 in its exit sets p1fin and shows waiting1, but the game does not end yet.
		Assert.True(level.game.p1fin && wait1.enabled && wait1.gameObject.activeSelf);
		Assert.False(level.game.gameEnded);
		p2.transform.position = exit2;
		Host.Frame();
		// Player 2 in its exit ends the game, and both waiting panels are moved off to x −2000.
		Assert.True(level.game.p2fin && wait2.enabled && level.game.gameEnded);
		Assert.Equal(-2000f, wait1.transform.position.x);
		Assert.Equal(-2000f, wait2.transform.position.x);
		Assert.True(AudioController.IsPlaying("WinTrack1"));
	}

	[Fact]
	public void L9_CheckpointsAndRespawnPerPlayer()
	{
		Scene.LevelScene level = Scene.LoadLevel();
		Transform p1 = level.player.transform;
		p1.gameObject.AddComponent<resetToCheckpoint>();
		CL_FPSController p2 = Player2(new Vector3(20f, 1f, 0f));
		dragObjectCL drag2 = p2.dragObject_CL;
		// Both drags get hold points so that each player can carry a crate.
		HoldPos(level.drag);
		HoldPos(drag2);
		checkPointManager manager = Scene.Obj<checkPointManager>("CheckPoints", "checkPointManager");
		checkPointManager manager2 = Scene.Obj<checkPointManager>("CheckPoints2", "checkPointManager2");
		// manager2 handles player 2's checkpoints, with useSpawnPoint off.
		manager2.isPlayer2CP = true;
		manager2.useSpawnPoint = false;
		manager.spawnPoint = Scene.Obj("SpawnPoint", at: new Vector3(-5f, 1f, -5f));
		manager2.spawnPoint = Scene.Obj("SpawnPoint2", at: new Vector3(25f, 1f, -5f));
		// Two player-1 checkpoints lie 10 apart along z, and a co-op checkpoint sits on player 2's
		// side.
		GameObject cp1 = CheckPoint(new Vector3(0f, 1f, 10f), false), cp2 = CheckPoint(new Vector3(0f, 1f, 20f), false);
		GameObject coop = CheckPoint(new Vector3(20f, 1f, 10f), true);
		GameObject crate1 = Crate(new Vector3(-8f, 0.25f, 0f)), crate2 = Crate(new Vector3(25f, 0.25f, 0f));
		Host.Frame();
		// After the first frame, player 1 stands at its manager's spawn point.
		Assert.True(Vector3.Distance(new Vector3(-5f, 1f, -5f), p1.position) < 0.05f);
		// Before any checkpoint, a respawn goes to the spawn point, which has no checkPoint.
		p1.position = new Vector3(0f, 1f, 5f);
		// Both respawn messages go to player 1's object, and the second one moves player 2.
		p1.gameObject.SendMessage("respawnOnLatestCheckpoint");
		p1.gameObject.SendMessage("respawnP2OnLatestCheckpoint");
		Near(new Vector3(-5f, 1f, -5f), p1.position);
		Near(new Vector3(25f, 1f, -5f), p2.transform.position);

		p1.position = cp1.transform.position;
		Host.Frame();
		// Walking into a checkpoint makes it current.
		Assert.Same(cp1, manager.currentCheckpoint);
		p1.position = cp2.transform.position;
		Host.Frame();
		// Back through the first checkpoint: it counts once only.
		p1.position = cp1.transform.position;
		Host.Frame();
		// cp2 stays current after player 1 passes cp1 again.
		Assert.Same(cp2, manager.currentCheckpoint);
		p2.transform.position = coop.transform.position;
		Host.Frame();
		// The co-op checkpoint, reached by player 2, becomes current on manager2.
		Assert.Same(coop, manager2.currentCheckpoint);

		level.drag.pickUp(crate1);
		drag2.pickUp(crate2);
		Host.Frame();
		// Player 2's respawn takes it to the co-op checkpoint's respawn point and drops its crate,
		// while player 1 keeps holding.
		p1.gameObject.SendMessage("respawnP2OnLatestCheckpoint");
		Assert.True(Vector3.Distance(coop.GetComponent<checkPoint>().respawnPosition.position, p2.transform.position) < 0.01f);
		Assert.False(drag2.amHolding);
		Assert.True(level.drag.amHolding);
		// Player 1's respawn takes it to cp2's respawn point and drops its crate.
		p1.gameObject.SendMessage("respawnOnLatestCheckpoint");
		Assert.True(Vector3.Distance(cp2.GetComponent<checkPoint>().respawnPosition.position, p1.position) < 0.01f);
		Assert.False(level.drag.amHolding);
		Host.Run(1.1f);
		// For the next 1.1 s no log line names resetToCheckpoint.
		Assert.DoesNotContain(Host.log, l => l.Contains("resetToCheckpoint"));
	}

	[Fact]
	public void L10_InLevelPurchaseGate()
	{
		Host.RegisterLevel(2, "Level2", null);
		Scene.LevelScene level = Scene.LoadLevel();
		IAP_Level iap = Scene.Obj<IAP_Level>("IAP", "IAPLevel");
		GameObject next = NextButton(level);
		Host.Run(0.5f);
		level.game.endTheGame();
		// Level 2 exists but the game is not owned, so the end screen offers the purchase.
		Assert.Equal("BUY THE FULL GAME", level.nextLevelLabel.text);

		// The button asks the store, which answers unpaid; a receipt for another product does not count.
		next.SendMessage("OnClick");
		OuyaHost.DeliverReceipts("polarityExpansion1Purchase");
		Assert.False(iap.gameIsOwned);
		Assert.Equal("BUY THE FULL GAME", level.nextLevelLabel.text);
		Assert.Equal("Level1", Application.loadedLevelName);

		// A bought game: the success makes it ask for the receipts again, and the store lists the product.
		OuyaHost.DeliverPurchaseSuccess("polarityFullPurchase");
		OuyaHost.DeliverReceipts("polarityFullPurchase");
		Assert.True(iap.gameIsOwned);
		// Ownership is saved under the component's ownedID key.
		Assert.Equal(1, PlayerPrefs.GetInt(iap.ownedID));
		Assert.Equal("NEXT LEVEL", level.nextLevelLabel.text);
		next.SendMessage("OnClick");
		Assert.Equal("Level2", Application.loadedLevelName);
	}

	[Fact]
	public void L11_VRModeAtLevelStart()
	{
		// The VR option is saved before load.
		PlayerPrefs.SetInt("VRMode", 5);
		Scene.LevelScene level = Scene.LoadLevel();
		GameObject rig = VRRig(level);
		Host.Run(0.6f);
		// By 0.6 s VR mode is on: the rig is active, and the drag uses the headset hold point as
		// its holdPos.
		Assert.True(level.player.VRmode && rig.activeSelf && level.drag.oculusMode);
		Assert.Same(level.drag.oculusHoldPos, level.drag.holdPos);
		// Movement follows the headset's facing.
		level.player.VRObject.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
		Host.SetAxis("Vertical", 1f);
		Host.Run(0.5f);
		Assert.True(level.player.transform.position.x > 2f);
		Host.SetAxis("Vertical", 0f);

		// A co-op level ignores the VR option.
		Scene.LevelScene coop = Scene.LoadLevel();
		// The co-op flag here is set through nextLevel.
		coop.nextLevel.isCoopLevel = true;
		rig = VRRig(coop);
		Host.Run(0.6f);
		Assert.False(coop.player.VRmode || rig.activeSelf || coop.drag.oculusMode);
	}

	static Transform HoldPos(dragObjectCL drag)
	{
		Transform cam = drag.transform;
		// The hold point sits 2 units ahead of the drag's camera and is parented to it, so it
		// turns with the view.
		drag.holdPos = Scene.Obj("HoldPos", parent: cam, at: cam.position + cam.forward * 2f);
		return drag.holdPos.transform;
	}

	static GameObject Crate(Vector3 at)
	{
		GameObject crate = Scene.Obj("Crate", at: at);
		// A 0.5 box with a body and isColliding. When settled, its centre is at y 0.25.
		Scene.Box(crate, new Vector3(0.5f, 0.5f, 0.5f));
		crate.AddComponent<Rigidbody>();
		crate.AddComponent<isColliding>();
		return crate;
	}

	static void Collect(int count)
	{
		for (int i = 0; i < count; i++)
		{
			// Each fragment is tagged interact and gets one frame before activate is sent.
			fragmentPickup fragment = Scene.Obj<fragmentPickup>("Fragment", "interact");
			Host.Frame();
			fragment.SendMessage("activate");
		}
	}

	static GameObject NextButton(Scene.LevelScene level)
	{
		// The UIButtonMessage sits on the label's parent and calls nextLevelButtonPressed on the
		// game object when that parent gets OnClick.
		UIButtonMessage button = level.nextLevelLabel.transform.parent.gameObject.AddComponent<UIButtonMessage>();
		button.target = level.game.gameObject;
		button.functionName = "nextLevelButtonPressed";
		return button.gameObject;
	}

	static GameObject CheckPoint(Vector3 at, bool coop)
	{
		checkPoint cp = Scene.Obj<checkPoint>("CheckPoint", at: at);
		// A 2 by 3 by 2 trigger whose respawn point lies 3 units further along +z.
		Scene.Box(cp.gameObject, new Vector3(2f, 3f, 2f), true);
		cp.coopCheckpoint = coop;
		cp.respawnPosition = Scene.Obj("Respawn", parent: cp.transform, at: at + new Vector3(0f, 0f, 3f)).transform;
		return cp.gameObject;
	}

	static GameObject VRRig(Scene.LevelScene level)
	{
		Transform body = level.player.transform;
		GameObject rig = Scene.Obj("VRController", parent: body);
		// The rig starts inactive, so the VR test can see level start turn it on.
		rig.SetActive(false);
		level.player.VRController = rig;
		Vector3 eye = level.drag.transform.position;
		// The head sits at the camera's eye, and the VR hold point lies 2 units ahead of it, as
		// HoldPos does for the camera.
		level.player.VRObject = Scene.Obj("VRHead", parent: body, at: eye);
		level.drag.oculusPos = level.player.VRObject.transform;
		level.drag.oculusHoldPos = Scene.Obj("VRHoldPos", parent: level.drag.oculusPos, at: eye + Vector3.forward * 2f);
		return rig;
	}
}
