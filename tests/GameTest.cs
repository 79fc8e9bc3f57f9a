using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty engine: scene, time, input, prefs, levels and platform flags.</summary>
public abstract class GameTest : IDisposable
{
	protected GameTest() { Clear(); }

	public void Dispose() { Clear(); }

	static void Clear()
	{
		Host.Reset();
		platformData.isTouchStatic = platformData.isConsoleStatic = platformData.isPCStatic = platformData.isControllerModeStatic = false;
	}

	/// <summary>Presses a button for one frame, then releases it in the next.</summary>
	protected static void Press(string button) { Host.SetButton(button, true); Host.Frame(); Host.SetButton(button, false); Host.Frame(); }

	protected static void Press(KeyCode key) { Host.SetKey(key, true); Host.Frame(); Host.SetKey(key, false); Host.Frame(); }

	protected static Vector3 V(float x, float y, float z) { return new Vector3(x, y, z); }

	protected static void Near(Vector3 want, Vector3 got, float tolerance = 0.05f)
	{
		Assert.True(Vector3.Distance(want, got) < tolerance, want + " != " + got);
	}

	/// <summary>Nothing the scripts ran logged an error or threw.</summary>
	protected static void NoErrors() { Assert.DoesNotContain(Host.log, l => l.StartsWith("Exception") || l.StartsWith("Error")); }

	/// <summary>Player 2 as a co-op scene holds it: pad 2 controls and its own camera (tag mainCam2) with dragObjectCL.</summary>
	protected static CL_FPSController Player2(Vector3 at, bool startBlue = false)
	{
		GameObject p = Scene.Obj("Player2", "Player2", at: at);
		p.AddComponent<CharacterController>();
		p.AddComponent<CharacterMotor>();
		CL_FPSController c = p.AddComponent<CL_FPSController>();
		c.player1 = false;
		c.player2 = c.player2Controller = true;
		c.startBlue = startBlue;
		c.inverterLight = Scene.Obj<Light>("InverterLight2", parent: p.transform);
		GameObject cam = Scene.Obj("Main Camera", "mainCam2", p.transform, at + new Vector3(0f, 0.6f, 0f));
		cam.AddComponent<Camera>();
		cam.AddComponent<vp_FPSCamera_polarity>();
		c.dragObject_CL = cam.AddComponent<dragObjectCL>();
		Scene.Obj<UISprite>("PolarityHUD2", "playerPolarityHUD2");
		return c;
	}
}
