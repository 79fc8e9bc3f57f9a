/*
 * Launches players and physics objects that enter the pad's trigger, and shows whether the pad is
 * on through its material and a scrolling UV effect. Players get a velocity through their
 * CharacterMotor; other bodies get their Rigidbody velocity set directly. lockActive and
 * lockInactive switch the pad, and forceAlwaysEnabled turns it on shortly after Start and ignores
 * lockInactive. Each player launch also reports a jump pad use to the Steam stats object when one
 * exists.
 */
using UnityEngine;

public class CL_propelPlayer : MonoBehaviour {

	public float boostAmount = 50.0f;
	public float upAmount = 10.0f;

	public Transform objLoc;

	//Player
	public CharacterMotor playerMotor;
	/// <summary>
	/// Stays null when no object tagged Player2 exists.
	/// </summary>
	public CharacterMotor playerMotor2;

	public bool forceAlwaysEnabled;
	public bool isEnabled;

	//v color
	public Material activeMat;
	public Material inactiveMat;

	public Renderer visualRenderer;
	/// <summary>
	/// Start overwrites this with the component found on visualRenderer.
	/// </summary>
	public animateUVs visualRendererScroller;

	//for objects being fired
	public float objboostAmount = 50.0f;
	public float objupAmount = 10.0f;

	public bool canBeRotated;

	public GameObject Player;
	public GameObject Player2;

	public bool deadEnPlayer;
	/// <summary>
	/// Horizontal speed used in place of boostAmount while deadEnPlayer is set.
	/// </summary>
	public float deadEnValue = 40.0f;

	public SteamStatsAndAchievements m_SteamStatsAndAchievements;


	void Start () {
				
		if(GameObject.FindGameObjectWithTag("steamObj")){
			m_SteamStatsAndAchievements = GameObject.FindGameObjectWithTag("steamObj").GetComponent<SteamStatsAndAchievements>();
		}
				
				if(forceAlwaysEnabled)
				{
						// The short delay turns the pad on after Start has run, so the UV scroller
						// lookup below has completed.
						Invoke("setPadActive",0.25f);
				}

				visualRendererScroller = visualRenderer.GetComponent<animateUVs>();

				Player = GameObject.FindGameObjectWithTag("Player");
				// A Player-tagged object must exist, since the result is used without a check.
				playerMotor = GameObject.FindGameObjectWithTag("Player").GetComponent<CharacterMotor>();

				if(GameObject.FindGameObjectWithTag("Player2"))
				{
						Player2 = GameObject.FindGameObjectWithTag("Player2");
						playerMotor2 = Player2.GetComponent<CharacterMotor>();
				}
		}

		void setPadActive(){

				// The scroller is optional; the material still changes without it.
				if(visualRendererScroller)
				{
			visualRendererScroller.turnOn();
				}

				isEnabled = true;
				visualRenderer.material = activeMat;

		}

		void setPadInactive(){

				if(visualRendererScroller)
				{
			visualRendererScroller.turnOff();
				}
				isEnabled = false;
				visualRenderer.material = inactiveMat;
		}

		public void lockActive(){
				setPadActive();
		}
	
		public void lockInactive(){
				// A forced pad cannot be switched off.
				if(!forceAlwaysEnabled)
				{
			setPadInactive();
				}
		}

		void tellAchievementJumpPad()
		{
				if(m_SteamStatsAndAchievements)
				{
						m_SteamStatsAndAchievements.jumpPadUsed();
				}
		}
		void OnTriggerEnter(Collider col){
				if(isEnabled)
				{
						//handle player

						if(col.gameObject.tag == "Player")
						{
								firePlayerInDirection();
								tellAchievementJumpPad();
						}

						// The else branch below applies to every collider not tagged Player2, so
						// any such one with a Rigidbody is launched by fireObject.
						if(col.gameObject.tag == "Player2")
						{
								firePlayer2InDirection();
							tellAchievementJumpPad();
						}else

						//handle all other objects
								if(col.gameObject.GetComponent<Rigidbody>())
								{
										fireObject(col.gameObject.GetComponent<Rigidbody>());
								}
				}
		}

		//For use in switch to activate
		void activate(){
				// Rotating the parent a quarter turn about the up axis changes transform.forward
				// and so the launch direction.
				if(canBeRotated)
				{
						AudioController.Play("UI GoBack",2f,0,0);
						transform.parent.transform.Rotate(Vector3.up,90);
				}
		}
		void playSoundOnPlayer()
		{
				AudioController.Play("JumpPad2",Player.transform);

		}

		void playSoundOnObject()
		{
				AudioController.Play("JumpPad2",transform);
		}

		void fireObject(Rigidbody a){

				playSoundOnObject();

				//boost amount
				Vector3 f = transform.forward * objboostAmount;
				// Only the horizontal part of forward is kept, and the vertical speed is replaced:
				// forward (0, 0, 1) with objboostAmount 50 and objupAmount 10 gives (0, 10, 50).
				Vector3 myVelocity = new Vector3(f.x,objupAmount,f.z);

				//set the velocity
				a.velocity = myVelocity;
		}
	
		
		void firePlayerInDirection()
		{

				playSoundOnPlayer();


				Vector3 f;

				if(!deadEnPlayer)
				{
						f = transform.forward * boostAmount;
						}else
						{
								Debug.Log("deaddead");
						f = transform.forward * deadEnValue;
						}

				// Same shape as the object launch: forward (1, 0, 0) with boostAmount 50 and
				// upAmount 10 gives (50, 10, 0), or (40, 10, 0) with deadEnPlayer and deadEnValue
				// 40.
				Vector3 myVelocity = new Vector3(f.x,upAmount,f.z);
				


				playerMotor.SetVelocity(myVelocity);
		}

		void firePlayer2InDirection()
		{
				
				AudioController.Play("JumpPad2",Player2.transform);
				
				
				Vector3 f;

				
				if(!deadEnPlayer)
				{
						f = transform.forward * boostAmount;
				}else
				{
						Debug.Log("deaddead");
						f = transform.forward * deadEnValue;
				}

				Vector3 myVelocity = new Vector3(f.x,upAmount,f.z);
				
				
				// Relies on Player2 having been found in Start.
				playerMotor2.SetVelocity(myVelocity);
		}
	
		void Update () {
	
		}
}
