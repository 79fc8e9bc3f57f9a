/*
 * Registers one level whose build closure makes the standard level scene plus an interact-tagged
 * fragment box and a trigger exit, then loads it and runs frames by hand through Host. Input is
 * set before each stretch of frames, and the handles the closure stored are read at the end to
 * print the results.
 */
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start: builds one small level, walks the player through it by keyboard and mouse input, picks up the
/// fragment it looks at, walks into the exit and prints what happened.
/// </summary>
public static class Program
{
	public static void Main()
	{
		// Filled in by the build closure when the level loads, and null before that.
		Scene.LevelScene level = null;
		Host.RegisterLevel(1, "Level1", () =>
		{
			level = Scene.Level(nextLevelRequirement: 1);
			GameObject fragment = Scene.Obj("Fragment", "interact", at: new Vector3(0f, 1.6f, 6f));
			Scene.Box(fragment, new Vector3(0.5f, 0.5f, 0.5f));
			fragment.AddComponent<fragmentPickup>();
			GameObject exit = Scene.Obj("Exit", at: new Vector3(0f, 1f, 12f));
			Scene.Box(exit, new Vector3(4f, 3f, 1f), true);
			exit.AddComponent<CL_EndOfLevel>();
		});
		Application.LoadLevel("Level1");
		Host.Run(1.6f);

		Console.WriteLine("Walking towards the fragment...");
		Host.SetAxis("Vertical", 1f);
		while (level.player.transform.position.z < 4f) Host.Frame();
		Host.SetAxis("Vertical", 0f);
		Host.Run(0.2f);
		// The button is pressed for one frame and then released, so it reads as down in exactly
		// one Frame.
		Host.SetButton("PC_Pickup", true); Host.Frame(); Host.SetButton("PC_Pickup", false); Host.Frame();
		Console.WriteLine("Fragments collected: " + level.game.totalFragmentsCollected);

		Console.WriteLine("Walking to the exit...");
		Host.SetAxis("Vertical", 1f);
		// Capped at 600 frames, which is ten seconds at 1/60 s, in case the exit is never reached.
		for (int i = 0; i < 600 && !level.game.gameEnded; i++) Host.Frame();
		Host.SetAxis("Vertical", 0f);

		Console.WriteLine("Level finished: " + level.game.gameEnded);
		Console.WriteLine("Time: " + level.game.timeCountDisplay + " (" + level.game.timeTaken.ToString("F2") + " s)");
		Console.WriteLine("Saved best time: " + PlayerPrefs.GetFloat("Level1bestTime").ToString("F2") + " s");
		Console.WriteLine("Saved fragment total: " + PlayerPrefs.GetInt("currentTotalGlitches") + ", glitches resolved here: " + PlayerPrefs.GetInt("Level1glitches"));
		Console.WriteLine("Next level button: " + level.nextLevelLabel.text);
		Console.WriteLine("Script errors: " + Host.log.Count(l => l.StartsWith("Exception") || l.StartsWith("Error")));
	}
}
