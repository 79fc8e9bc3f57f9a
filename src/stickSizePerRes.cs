using UnityEngine;

public class stickSizePerRes : MonoBehaviour {

	GUITexture myTexture;
	public Transform stickPos;
	
	float largeSize = 1000;
	float medSize = 300;
	
	// Use this for initialization
	void Start ()
	{
		checkPerDevice();
	}
	
	void checkPerDevice()
	{
		myTexture = GetComponent<GUITexture>();
		// Centres the inset on the anchor by offsetting half the size each way; 1000 gives (-500,
		// -500, 1000, 1000).
		myTexture.pixelInset = new Rect(-(largeSize / 2), -(largeSize / 2), largeSize, largeSize);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
