using UnityEngine;

/// <summary>
/// Moves anything that enters this trigger to the target's position and rotation. Other code can
/// call teleportObject directly to do the same.
/// </summary>
public class teleporter : MonoBehaviour {

    public Transform target;

    void OnTriggerEnter(Collider col) {
        teleportObject(col.gameObject);
    }

    public void teleportObject(GameObject a) {
        a.transform.position = target.transform.position;
        a.transform.rotation = target.transform.rotation;
    }

    void Start() {
	
	}
	
	void Update() {
	
	}
}
