/*
 * Sends messageToSend to the Steam stats object each time die is called, at most once per second.
 */
using UnityEngine;

public class achievementRecorder : MonoBehaviour {

	public SteamStatsAndAchievements m_SteamStatsAndAchievements;
	
	public string messageToSend = string.Empty;
	/// <summary>
	/// Cleared during the one-second lockout after a send.
	/// </summary>
	public bool canTrigger = true;

	void Start () {

				if(GameObject.FindGameObjectWithTag("steamObj")){
						m_SteamStatsAndAchievements = GameObject.FindGameObjectWithTag("steamObj").GetComponent<SteamStatsAndAchievements>();
				}
		}

		public void die(){
				if(canTrigger)
				{
						canTrigger = false;
						Invoke("enableCanTrigger",1.0f);


						if(m_SteamStatsAndAchievements)
						{
								// SendMessage here uses the default option, so Unity logs an error
								// when the stats object has no method of that name.
								m_SteamStatsAndAchievements.SendMessage(messageToSend);
						}
				}
		}

		void enableCanTrigger(){
			canTrigger = true;
		}

		// Update is called once per frame
		void Update () {
	
		}
}
