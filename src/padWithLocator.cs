/*
 * A scoring pad. setActivate plays the spawn effect and sounds, activates the active component and
 * turns on the effect plane; setDeactivate stops the hum and reverses these steps. Versus pads
 * deactivate at once, send the activating object a resetPosition message and credit player one or
 * two through vsManager.
 */
using UnityEngine;

public class padWithLocator : MonoBehaviour {
	
	public bool isVsPad, isP1Pad;
	public GameObject effectToPlay;
	public bool playParticleEffect;
	public string activeColour;
	public bool activated;
	public int pointValue = 1;
	public bool canScore = true;
	public GameObject locator, razors;
	public GameObject[] rings;
	public GameObject origModel;
	public Color origModelColor;
	public Color inactiveModelColor;
	public bool movingPad;
	public Renderer effectPlane;
	public Transform PlayerTransform;
	
	/// <summary>
	/// Holds the looping hum so setDeactivate can stop it. It is replaced on each activation.
	/// </summary>
	private PoolableReference<AudioObject> soundFX1;
	
	
	public GameObject objThatActivatedMe;
	public vsManager m_vsManager;
	
	public void Start(){
		// Gives soundFX1 an initial reference so Get in setDeactivate has something to call.
		soundFX1 = new PoolableReference<AudioObject>(AudioController.Play(string.Empty, transform));
		setInActiveColour();
		if(isVsPad == true && GameObject.FindGameObjectWithTag("vsManager") != null){
			m_vsManager = GameObject.FindGameObjectWithTag("vsManager").GetComponent<vsManager>();
		}
	}
	
	void enableScore(){
		canScore = true;
	}
	
	public void dealWithVs(){
		// BroadcastMessage requires a receiver by default, so it logs an error unless something in
		// the activating object's hierarchy handles resetPosition.
		objThatActivatedMe.BroadcastMessage("resetPosition");
		setDeactivate();
		if(isP1Pad == true){
			if(m_vsManager != null && canScore == true){
				// canScore blocks another score for 0.2 s. Activations in that window still reset
				// and deactivate the pad but add no points.
				canScore = false;
				m_vsManager.player1Scored(pointValue);
				Invoke("enableScore", .2f);
			}
		}
		else{
			if(m_vsManager != null && canScore == true){
				canScore = false;
				m_vsManager.player2Scored(pointValue);
				Invoke("enableScore", .2f);
			}
		}
	}
	
	public void setActivate(GameObject objThatAct){
		objThatActivatedMe = objThatAct;
		if(playParticleEffect == true){
			if(effectToPlay != null){
				Instantiate(effectToPlay, locator.transform.position, Quaternion.identity);
			}
		}
		
		AudioController.Play("PadActivate");
		soundFX1 = new PoolableReference<AudioObject>(AudioController.Play("PadHum2", transform));
		GetComponent<active>().Activate();
		
		setActiveColour();
		turnOnEffect();
		activated = true;
		if(isVsPad == true){
			// Runs after the activation visuals, so a versus pad turns on and off within the same
			// call.
			dealWithVs();
		}
	}
	
	public void setDeactivate(){
		AudioObject sfx1 = soundFX1.Get();
		if(sfx1 != null){            
			sfx1.Stop();
		}
		GetComponent<active>().Deactivate();
		setInActiveColour();
		turnOffEffect();
		activated = false;
	}
	
	public void turnOnEffect(){
		if(effectPlane != null){
			effectPlane.enabled = true;
		}
	}
	
	public void turnOffEffect(){
		if(effectPlane != null){
			effectPlane.enabled = false;
		}
	}
	
	public void setActiveColour(){
	}
	
	/// <summary>
	/// Only hides the effect plane; setActiveColour does nothing.
	/// </summary>
	public void setInActiveColour(){
		turnOffEffect();
	}
}
