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

		Assert.Equal(2, level.game.totalFragmentsCollected);
		Assert.Equal(1, level.game.glitchesResolved);
		Assert.True(tablet == null && glitch == null);
		Assert.NotNull(GameObject.Find("Burst(Clone)"));
	}

	[Fact]
	public void L6_FinishLevelSavesBestTimeAndFragments()
	{
		Scene.LevelScene level = Scene.LoadLevel();
		Host.Run(2f);
		level.game.fragmentWasCollected();
		level.game.glitchFound();
		level.game.endTheGame();

		float best = PlayerPrefs.GetFloat("Level1bestTime");
		Assert.InRange(best, 1.9f, 2.1f);
		Assert.Equal(1, PlayerPrefs.GetInt("Level1glitches"));
		Assert.Equal("00:02", level.results.timeShowLabel.text);
		Assert.Equal("1/3", level.results.glitchShowPanel.text);
		Assert.True(level.game.gameEnded && level.endCam.enabled);
		Assert.True(AudioController.IsPlaying("WinTrack1"));

		Scene.LevelScene slower = Scene.LoadLevel();
		Host.Run(4f);
		slower.game.endTheGame();
		Assert.Equal(best, PlayerPrefs.GetFloat("Level1bestTime"));
		Assert.Equal(1, PlayerPrefs.GetInt("Level1glitches"));
	}
}
