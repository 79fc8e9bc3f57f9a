using UnityEngine;

public class rotateRoomPad : triggerFromColour {
	public GameObject rotateRoom;
	/// <summary>
	/// Turns the pad's room forward; the room waits for a running turn to end.
	/// </summary>
	public override void trigger () {
		rotateRoom.GetComponent<rotateRoom>().goForward();
	}
}
