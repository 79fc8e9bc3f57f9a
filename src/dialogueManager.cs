/*
 * When enabled, fades the camera out at Start. After waitBeforeTextBegin seconds it shows each
 * textList entry in dialogueBox's TextMesh for the matching delayList number of seconds.
 */
using UnityEngine;
using System.Collections;

public class dialogueManager : MonoBehaviour {

	public bool isEnabled=true;

	public float waitBeforeTextBegin=5f;

	public GameObject cameraFade;

	public GameObject dialogueBox;

	public string[] textList;
	public int[] delayList;


	// Use this for initialization
	void Start () {

		if(isEnabled){

			cameraFade.GetComponent<fadeInCamera>().fadeOut();

			Invoke("startText",waitBeforeTextBegin);

		}

	}

	void startText(){

		StartCoroutine("beginText");

	}

	IEnumerator beginText(){


		int counter=0;

		// delayList must be at least as long as textList, and entry i sets how many seconds
		// textList[i] stays shown; delays {3, 2} keep the first line up for 3 s and the second for
		// 2 s.
		while(counter<textList.Length){

			dialogueBox.GetComponent<TextMesh>().text=textList[counter];
			yield return new WaitForSeconds(delayList[counter]);
			counter++;
		}


	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
