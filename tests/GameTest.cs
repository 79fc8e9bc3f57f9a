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
}

