/*
 * Moves the player sprite up by microphone loudness and sideways by device tilt, and sinks it by a
 * fixed step each physics tick. Touching a hand costs one of three balloons and gives one second
 * of dimmed, slowed invulnerability through EnableCollision. The third hit ends the game. Each
 * collected star spawns the next one higher up.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class Animal : MonoBehaviour {

	public GameObject micVolume;
	public GameObject Star;
	public static float moveSpeed;
	Vector3 gravity = new Vector3 (0, 0.02f, 0);
	float movementBonus = 1;
	byte balloons = 3;
	// Use this for initialization
	void Start () {
		// Set animal
		SpriteRenderer renderer = gameObject.GetComponent<SpriteRenderer>();
		renderer.sprite = Resources.Load<Sprite>("Sprites/"+GameManger.instance.getAnimalName());

		Invoke("GenerateNewStar", 0.5f);
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		if (!GameManger.instance.getPlayState())
		{
			// The volume is multiplied by 1 normally, or by 0.6 during the recovery second after a
			// hit.
			moveSpeed = micVolume.GetComponent<MicrophoneInput>().loudness * movementBonus;

			// Horizontal position is set outright rather than added to, so x stays between -1.85
			// and 1.85.
			transform.position = new Vector3(Input.acceleration.normalized.x * 1.85f, this.transform.position.y + moveSpeed, 0);

			transform.position -= gravity;	
			}

	}

	void OnTriggerEnter2D(Collider2D other) {
		if (other.name == "Hand"){
			 // Full alpha marks the sprite as hittable. While it is at 0.5 alpha, further hands
			 // are ignored until EnableCollision restores it.
			 if (this.transform.GetComponent<SpriteRenderer>().color.a == 1) {
				other.GetComponent<AudioSource>().Play();

				movementBonus = 0.6f;

				this.transform.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0.5f);


				
				Invoke ("EnableCollision", 1);
				Destroy (GameObject.Find ("Balloon"));
				balloons--;

				if (balloons == 0) { // Game Over
					GameManger.instance.GameOverScoreOverview();
					gravity.y = 0;
					GameManger.instance.ChangePlayState();
					GameObject[] backgrounds = GameObject.FindGameObjectsWithTag("BackGround");
					foreach (GameObject background in backgrounds) {
						background.GetComponent<Renderer>().material.color = Color.gray;
					}
				}
			}

		}
		if (other.name == "Star"){
			GetComponent<AudioSource>().Play();
			GameManger.instance.StarUpdatePositive ();
			Destroy (other.gameObject);
			GenerateNewStar ();
		}
		// Points passed after the third hit are not scored.
		if (other.name == "Point" && balloons > 0){
			GameManger.instance.ScoreUpdate ();
		}
	}

	void EnableCollision() {
		this.transform.GetComponent<SpriteRenderer>().color = new Color (1, 1, 1, 1);
		movementBonus = 1;
	}

	void GenerateNewStar() {

		// With integer arguments the upper bound is excluded, so the star appears 30 to 59 units
		// above the animal.
		int higher = UnityEngine.Random.Range (30, 60);
		var star = Instantiate (Star, new Vector3 (0, this.transform.position.y + higher, 0), Quaternion.identity);
		star.name = "Star";
		if (star.transform.position.y <= this.transform.position.y) {
			Destroy (star);
			GenerateNewStar ();
		}
	}

}   
