/*
 * Represents one level on the node map: it loads the level's best time and glitch count from
 * PlayerPrefs under keys made of myLevel plus a suffix, reports the count to the levelNodeManager
 * two parents up, and turns its box green once three glitches are found. Start first stores the
 * target time, then loads saved data, then applies the finished look.
 */
using UnityEngine;

public class levelNode : MonoBehaviour {
	public string myName = "NODE: 01";
	public string myLevel;
	public bool debugReportCompleted;
	public float bestTime = 500;
	public int glitchesResolved;
	public float targetTime = 180;
	public Transform rightOfMe, leftOfMe,upFromMe,downFromMe;
	public Renderer box;
	public string levelName = "NODE 01";
	public int ID;
	private levelNodeManager nodeManager;
	private string glitchSaveTag = "glitches";
	private string timeSaveTag = "bestTime";
	private string targetTimeTag = "targetTime";
	public Material greenMat;
	public Material origMat;
	public int dataReq;
	public string storyText = "STORY";
	public bool isFree;
	public bool isStoryNode;
	public bool isDLC1Node;
	public bool isCoopNode;
	public bool coopNodeIsUnlocked;
	public int levelNumberCompleteToUnlock;
	
	// Use this for initialization
	void Start () {
		// Must be set before getSavedData, which reports to this manager.
		nodeManager = transform.parent.transform.parent.GetComponent<levelNodeManager>();	
		saveTargetTimeOnFirst();
		getSavedData();
		
		if(glitchesResolved == 3){
			foundAllGlitches();
		}
		
		// Reports 3 on top of the saved count already sent by getSavedData.
		if(debugReportCompleted){
			foundAllGlitches();
			
			if(isCoopNode){
				nodeManager.iHaveCoopData(3);
			}else{
				nodeManager.IHaveData(3);
			}
		}
	}

	
	void resetSavedData(){
		
		Debug.Log(name + "I've been called");
		coopNodeIsUnlocked = false;
		
		if(box && !isFree){
			box.material = origMat;
		}
		
		PlayerPrefs.SetFloat(myLevel + timeSaveTag, 0);
		PlayerPrefs.SetInt(myLevel + glitchSaveTag, 0);
		PlayerPrefs.Save();
		
		// Reloads so fields and the manager see the zeroed values.
		getSavedData();
	}
	
	void foundAllGlitches(){
		
		if(box){
			box.material = greenMat;
		}
	}
	
	public void vsModePressed(){
		Debug.Log("hello");
		Application.LoadLevel("vsMode01");
	}
	
	void getSavedData(){
		bestTime = PlayerPrefs.GetFloat(myLevel + timeSaveTag);
		glitchesResolved = PlayerPrefs.GetInt(myLevel + glitchSaveTag);
		
		if(isCoopNode){
			nodeManager.iHaveCoopData(glitchesResolved);
		}else{
			nodeManager.IHaveData(glitchesResolved);
		}
	}
	
	
	void saveTargetTimeOnFirst(){
		// GetFloat gives 0 for a missing key, so the target is written only when absent or stored
		// as 0.
		if(PlayerPrefs.GetFloat(myLevel + targetTimeTag) == 0){
			PlayerPrefs.SetFloat(myLevel + targetTimeTag, targetTime);
		}
	}
	
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	
}
