/*
 * Stores the previous level's result values and writes the finishing time and glitch count into UI
 * labels. The result panel is looked up by tag in Awake.
 */
using UnityEngine;

public class resultManager : MonoBehaviour {

	public int previousLevelNo;
	public float previousTimeCompleted;
	public float previousTimeTarget;
	public int previousDataCollected;
	public int previousDataTarget;
	public TextMesh timeDisplay;
	public TextMesh dataDisplay;
	public TextMesh ratingDisplay;

	public GameObject resultPanel;

	public UILabel timeShowLabel;
	public UILabel glitchShowPanel;
	public GameObject ratingShowPanel;



	void Awake () {
		// When no object carries the tag, the field keeps whatever was assigned in the inspector.
		if (GameObject.FindGameObjectWithTag("resultPanel")){
			resultPanel = GameObject.FindGameObjectWithTag("resultPanel");
		}
	}

	public void showResults(){

	}

	public void updateCompletedTime(string time){
		setTimeDisplay(time);
	}

	public void updateGlitchResults(int glitches){
		// For example, 2 glitches shows "2/3"; the denominator is fixed text.
		glitchShowPanel.text = "" + glitches + "/3";
	}

	public void setTimeDisplay(string a){
		timeShowLabel.text = a;
	}

	void showItem(GameObject a){

	}

	void updateDisplays(){
	}
	

	// Update is called once per frame
	void Update () {
	
	}
}
