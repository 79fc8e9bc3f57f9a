using UnityEngine;

/// <summary>
/// Marks an object that carries a colour to colour sensors, barriers and pads.
/// </summary>
public class canTransferColour : MonoBehaviour {

	public string colourToTransfer = string.Empty;
}
