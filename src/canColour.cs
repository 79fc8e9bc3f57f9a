using UnityEngine;

/// <summary>
/// Marks an object by its current colour, read by colour triggers and deadly lasers.
/// </summary>
public class canColour : MonoBehaviour {

	public string currentColourString = string.Empty;
}
