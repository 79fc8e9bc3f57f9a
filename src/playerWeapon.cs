using UnityEngine;

/// <summary>
/// Shows or hides the renderers of the weapon's direct children, not deeper descendants.
/// </summary>
public class playerWeapon : MonoBehaviour {
	//makes sure weapon is hidden when level loads
	public bool debugForceVisible;
	public string weaponName = "";
	public int damage = 10;
	// Use this for initialization
	void Start () {
		// The weapon starts hidden unless debugForceVisible is ticked in the inspector.
		if(!debugForceVisible) {
			hideWeaponModel();
		} else {
			showWeaponModel();	
		}
	}
	public void  showWeaponModel() {
		foreach(Transform child in transform)
		{
		
			if(child.renderer) {
			   child.renderer.enabled = true;
			}
		}
	}
	public void  hideWeaponModel() {
		
		foreach(Transform child in transform)
		{
		
			if(child.renderer) {
			   child.renderer.enabled = false;
			}
		}
	}
}
