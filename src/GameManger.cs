/*
 * Keeps the run's score and star count and writes them to the two text fields. It also tracks a
 * game-over flag, and Awake publishes the object as the static instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManger : MonoBehaviour {

	public static GameManger instance;
	public Text scoreText;
	public Text starText;
	User_Database user = new User_Database ();
	int score;
	bool gameOver;

	void Awake () {
		instance = this;
	}

	public string getAnimalName () {
		return user.AnimalName;
	}

	public bool getPlayState () {
		return gameOver;
	}

	public void ChangePlayState () {
		gameOver = !gameOver;
	}

	public void ScoreUpdate () {
		score++;
		scoreText.text = "Score: " + score;
	}

	public void StarUpdatePositive () {
		user.StarPoints++;
		starText.text = "Stars: " + user.StarPoints;
	}

	public void GameOverScoreOverview () {
		// Best moves only on a strictly higher score, so a score of 0 against a best of 0 keeps 0.
		if (score > user.BestScoreEasy) user.BestScoreEasy = score;
		scoreText.text = "Game Over  Score: " + score + "  Best: " + user.BestScoreEasy;
	}
}
