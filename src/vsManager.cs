/*
 * Runs a timed two-player versus round. Update drives a start countdown, then a round clock that
 * pauses with the game manager. Scores count only during play, labels track the remaining cubes,
 * and an end step hides the live UI and fills the scoreboard with the winner.
 */
using UnityEngine;

public class vsManager : MonoBehaviour {

	public UILabel timeCounter;

	public UILabel p1ScoreLabel;
	public UILabel p2ScoreLabel;

	public UILabel redCubesRemainingLabel;
	public UILabel blueCubesRemainingLabel;

	public UILabel p1ScoreTitleLabel;
	public UILabel p2ScoreTitleLabel;

	public UILabel p1CubesLabel;
	public UILabel p2CubesLabel;

	public UILabel p1ScoreBoardLabel;
	public UILabel p2ScoreBoardLabel;

	public UILabel startTimer;

	public UILabel winnerLabel;

	public float timeLeft = 60;
	public float startTimerTime = 3;
	
	public int player1Score;
	public int player2Score;
	
	public int redCubesLeft = 10;
	public int blueCubesLeft = 10;

	public m_gameManager m_gameManager;

	public bool gameInPlay;
	public bool hasProperStarted;
	
	// Use this for initialization
	void Start () {
		if (GameObject.FindGameObjectWithTag("gameManager")){
		m_gameManager = GameObject.FindGameObjectWithTag("gameManager").GetComponent<m_gameManager>();}
		updateRemainingCubeLabels();
	}
	
	void updateTime () {
		timeCounter.text = (Mathf.RoundToInt(timeLeft) + "").ToString();
	}
	
	public void updateScores () {
		p1ScoreLabel.text = player1Score.ToString();
		p2ScoreLabel.text = player2Score.ToString();
	}
	
	public void player1Scored(int score){
		if (gameInPlay == true){
			player1Score += score;
			updateScores();
		}

	}
	
	public void player2Scored(int score){
		if (gameInPlay == true){
			player2Score += score;
			updateScores();
		}
	}
	
	// Update is called once per frame
	void Update () {



	
		// hasProperStarted stays true after the round, so the countdown runs once and does not
		// restart when gameInPlay turns false again.
		if (gameInPlay == false && hasProperStarted == false){
			startTimerTime -= Time.deltaTime;
			if (startTimerTime > 0.1f){
				// RoundToInt rounds to nearest, with halves going to even. Starting from 3, the
				// label reads 3 until below 2.5, then 2, then 1. In the frame it drops to 0.5 or
				// below, any 0 written here is overwritten by GO! before it shows.
				startTimer.text = (Mathf.RoundToInt(startTimerTime) + "").ToString();
			}
			if (startTimerTime <= 0.5f){
				startTimer.text = "GO!";
				Invoke("hideStartTimer", 1);
				gameInPlay = true;
				hasProperStarted = true;
			}
			
		}
		
		if (gameInPlay == true){
			if (m_gameManager.isPaused == false){
				timeLeft -= Time.deltaTime;
				// The clock label updates while timeLeft is at or above zero. The first frame it
				// drops below zero ends the game, and clearing gameInPlay stops further countdown.
				if (timeLeft >= 0f){
					updateTime();
				} else {
					endTheGame();
				}
			}
		}
		
		//show start timer until gameInPlay == true
		
		
	}

	void hideStartTimer(){
		startTimer.gameObject.SetActive(false);
	}

	void hideTimerAndScores(){
		if(p1ScoreLabel){p1ScoreLabel.gameObject.SetActive(false);}
		if(p2ScoreLabel){p2ScoreLabel.gameObject.SetActive(false);}
		if(timeCounter){timeCounter.gameObject.SetActive(false);}
	}

	public void redCubeReset(){
		redCubesLeft--;
		updateRemainingCubeLabels();
	}

	public void blueCubeReset(){
		blueCubesLeft--;
		updateRemainingCubeLabels();

	}

	void hideCubeUI(){
		blueCubesRemainingLabel.gameObject.SetActive(false);
		redCubesRemainingLabel.gameObject.SetActive(false);
		p1ScoreTitleLabel.gameObject.SetActive(false);
		p2ScoreTitleLabel.gameObject.SetActive(false);
		p1CubesLabel.gameObject.SetActive(false);
		p2CubesLabel.gameObject.SetActive(false);
	}

	void updateRemainingCubeLabels(){
		// The denominator is fixed at 10, so 9 cubes left shows "9/10" whatever the starting count
		// was.
		if (redCubesRemainingLabel){redCubesRemainingLabel.text = (redCubesLeft + "/10");}
		if (blueCubesRemainingLabel){ blueCubesRemainingLabel.text = (blueCubesLeft + "/10");}
	}

	void updateScoreBoard(){
		p1ScoreBoardLabel.text = player1Score.ToString();
		p2ScoreBoardLabel.text = player2Score.ToString();
		if (player1Score > player2Score){
			winnerLabel.text = "PLAYER 1 WINS!";
		} else if (player2Score > player1Score){
			winnerLabel.text = "PLAYER 2 WINS!";
		} else if (player2Score == player1Score){
			winnerLabel.text = "IT'S A TIE! EVERYONES A WINNER!";
		}
	}

	/// <summary>
	/// Hides the live UI first, then stops play before notifying the game manager and writing the
	/// final scores and winner.
	/// </summary>
	void endTheGame(){
		//hide timer display
		hideTimerAndScores();
		hideCubeUI();
		gameInPlay = false;
		m_gameManager.endTheGame();
		updateScoreBoard();
	}
}
