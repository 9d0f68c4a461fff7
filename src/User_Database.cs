/*
 * Serializable save data holding the chosen animal, the best easy and hard scores, the star total
 * and whether the info was seen.
 */
using System;

[Serializable]
public class User_Database {
	public string AnimalName;
	public int BestScoreEasy;
	public int BestScoreHard;
	public int StarPoints;
	public bool sawInfo;
	// Contructor
	public User_Database(string animalName, int bestScoreEasy, int bestScoreHard, int stars) {
		AnimalName = animalName;
		BestScoreEasy = bestScoreEasy;
		BestScoreHard = bestScoreHard;
		StarPoints = stars;
	}

	//Default
	public User_Database() { // Default User
	AnimalName = "cartoon_sheep";
		BestScoreEasy = 0;
		BestScoreHard = 0;
		StarPoints = 0;
		sawInfo = false;
	}
}
