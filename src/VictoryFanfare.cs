/*
 * Runs the end-of-round score screen after GameManager raises OnGameEnd. A coroutine waits a
 * second, shows the stored highscore, and starts a tenth-second tick that counts the displayed
 * score up while adding the same steps to the stored TotalKangkungs. Three seconds later it
 * compares the saved count with the stored highscore. On a new record it stores it, shows the
 * banner and particles at the selected character, and raises OnHighscoreAchieved when a
 * GameCenterInitializer object exists. After one more second the restart, character selection and
 * optional share buttons appear.
 */
using UnityEngine;
using System.Collections;

public class VictoryFanfare : MonoBehaviour {
	
	public UILabel scoreThisRoundLabel;
	public UILabel allTimeHighscoreLabel;
	public UILabel newHighscorePointsLabel;
	
	public Transform kangkungVictoryEffect;
	public Transform jibTransform;
	public Transform anwarTransform;
	public Transform limTransform;
	public Transform matTransform;
	
	public GameObject kangkungCounterLabel;
	public GameObject playerScoreThisRound;
	public GameObject newHighscore;
	public GameObject restartButton;
	public GameObject characterSelectionButton;
	public GameObject leaderboardsButton;
	public GameObject shareButton;
	
	public AudioSource _audio;
	
	private int scoreCounter;
	
	//Congratulations! You've achieved a highscore!
	public delegate void HighscoreAchievementHandler (int highscore);
	public static event HighscoreAchievementHandler OnHighscoreAchieved;

	public GameObject totalKangkungsRoot;
	public UILabel totalKangkungsLabel;
	
	void OnEnable () {
		
		GameManager.OnGameEnd += OnGameEnd;
		
	}
	
	void OnDisable () {
		
		GameManager.OnGameEnd -= OnGameEnd;
		
	}
	
	
	void OnGameEnd () {
	
		kangkungCounterLabel.SetActive(false);
		StartCoroutine("ShowScoreThisRound");
		
	}
		
	IEnumerator ShowScoreThisRound () {
		
		yield return new WaitForSeconds (1);
		
		allTimeHighscoreLabel.text = "HIGHSCORE : " + PlayerPrefs.GetInt("Highscore").ToString();
		playerScoreThisRound.SetActive(true);
		totalKangkungsRoot.SetActive(true);
		
		InvokeRepeating("CountUpScore", 0.1f, 0.1f);
					
		yield return new WaitForSeconds (3);
		
		//Check if this is a new highscore
		if (KangkungCounter.kangkungSaved > PlayerPrefs.GetInt("Highscore")) {
			newHighscorePointsLabel.text = KangkungCounter.kangkungSaved.ToString();
			
			
			newHighscore.SetActive(true);
			InstantiateHighscoreParticles();
			
			playerScoreThisRound.SetActive(false);
			//New high score! I'm the king of kangkungs!
			PlayerPrefs.SetInt("Highscore", KangkungCounter.kangkungSaved);	
			
			//I won a ribbon, open GameCenter leaderboards!
			if (GameObject.Find("GameCenterInitializer")) {
				OnHighscoreAchieved(KangkungCounter.kangkungSaved);
			}
	
		}
	
		yield return new WaitForSeconds (1);
		
		restartButton.SetActive(true);
		characterSelectionButton.SetActive(true);
		if (shareButton)
			shareButton.SetActive(true);
		
	}
	
	void InstantiateHighscoreParticles () {
		Vector3 spawnPos = Vector3.zero;
		
		switch (CharacterSelector.selectedCharacter) {
			case PlayableCharacter.jib:
				spawnPos = jibTransform.position;
				break;
			case PlayableCharacter.anwar:
				spawnPos = anwarTransform.position;
				break;
			case PlayableCharacter.lim:
				spawnPos = limTransform.position;
				break;
			case PlayableCharacter.mat:
				spawnPos = matTransform.position;
				break;
			default:
				spawnPos = jibTransform.position;
				break;
		}
		
		Instantiate (kangkungVictoryEffect, spawnPos, kangkungVictoryEffect.rotation);
	}
	
	void CountUpScore () {
		
		// The score steps by a twentieth of the total, rounded up, so it reaches the total in at
		// most 20 ticks; e.g. 45 saved gives steps of 3: 3, 6, ... 45.
		int twentiethOfKangkungSaved = Mathf.CeilToInt((float)KangkungCounter.kangkungSaved / 20);
		
		if (scoreCounter < KangkungCounter.kangkungSaved) {
			int previousScore = scoreCounter;
			scoreCounter = Mathf.CeilToInt(Mathf.Clamp(scoreCounter + twentiethOfKangkungSaved, 0, KangkungCounter.kangkungSaved));
			scoreThisRoundLabel.text = scoreCounter.ToString();
			_audio.Play();
			
			// Only the difference from the previous display is added, so over the whole count-up
			// the stored total grows by exactly this round's count.
			PlayerPrefs.SetInt("TotalKangkungs", 
				PlayerPrefs.GetInt("TotalKangkungs") + (scoreCounter - previousScore));
			totalKangkungsLabel.text = PlayerPrefs.GetInt("TotalKangkungs").ToString();
		}
		else {
			scoreThisRoundLabel.text = KangkungCounter.kangkungSaved.ToString();
		}
		
	}
}
