// Stand-in for the game's variant of the UFPS first-person camera (the UFPS plug-in is not here): the four
// controller flags that CL_FPSController sets, and Refresh, which the real camera uses to re-read them.
using UnityEngine;

public class vp_FPSCamera_polarity : MonoBehaviour
{
	public bool isPlayer1Controller;
	public bool isPlayer2Controller;
	public bool isPCController;
	public bool useController;

	/// <summary>Re-reads the settings after a respawn; the stand-in has no camera state to rebuild.</summary>
	public void Refresh() { }
}
