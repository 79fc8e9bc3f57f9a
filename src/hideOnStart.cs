using UnityEngine;

/// <summary>
/// Hides this renderer when the scene starts.
/// </summary>
public class hideOnStart : MonoBehaviour {
	// Use this for initialization
	void Start () {
		this.renderer.enabled = false;
	}
}
