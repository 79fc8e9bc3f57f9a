/*
 * Scrolls a material's texture offset each frame while it is switched on by turnOn or held on by
 * forceOn.
 */
using UnityEngine;

public class animateUVs : MonoBehaviour
{
	public int materialIndex=0;
	public Vector2 uvAnimationRate= new Vector2( 1.0f, 0.0f );
	public string textureName = "_MainTex";
	
	Vector2 uvOffset = Vector2.zero;
	
	public bool isOn=false;
	public bool forceOn = false;
	
	public void turnOff()
	{
		isOn=false;
	}
	
	public void turnOn()
	{
		isOn=true;
	}
	
	void LateUpdate() 
	{
		if(isOn || forceOn)
		{
			// The offset builds up over time: a rate of (1, 0) for 2.5 seconds gives (2.5, 0). It
			// keeps growing even while the renderer is hidden.
			uvOffset += (uvAnimationRate * Time.deltaTime);
			if(renderer.enabled )
			{
				renderer.materials[materialIndex].SetTextureOffset( textureName, uvOffset );
			}
		}
	}
}
