using UnityEngine;

/// <summary>
/// Triggering loads the scene named by levelToLoad.
/// </summary>
public class levelButton : touchText {
	public string levelToLoad = string.Empty;
	public override void Trigger () {
		Application.LoadLevel(levelToLoad);
	}
}
