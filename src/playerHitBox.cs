using UnityEngine;

/// <summary>
/// Passes damage on to the health manager.
/// </summary>
public class playerHitBox : MonoBehaviour {
	public healthManager healthManager;
	
	public void takeDamage(int damage){
		healthManager.wasHitFor(damage);
	}
	
	
	// Update is called once per frame
	void Update () {
	
	}
}
