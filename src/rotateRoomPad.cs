using UnityEngine;

public class rotateRoomPad : triggerFromColour {
	public GameObject rotateRoom;
	/// <summary>
	/// Empty override, so the pad triggers nothing.
	/// </summary>
	public override void trigger () {
		
	}
}
