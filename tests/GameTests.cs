/*
 * xUnit tests that build the scene anew for each test through Load. They play frames with set
 * input and check positions, texts, colors and counts.
 */
using UnityEngine;
using Xunit;
using static Xunit.Assert;
using static Program;
using static UnityEngine.GameObject;

public class GameTests {
	/// <summary>
	/// xUnit makes a new class instance for each test, so each test gets its own fresh scene.
	/// </summary>
	Animal animal = Load ();
	float StarAbove => Find ("Star").transform.position.y - animal.transform.position.y;

	// Away, then onto the animal.
	void Meet (string name, int frames = 1) {
		var thing = Find (name).transform;
		// Moving away first ends any touch, so the return counts as a new entry and calls
		// OnTriggerEnter2D again.
		thing.position = new Vector3 (20, 0, 0);
		Play (frames, 0, 0);
		thing.position = animal.transform.position;
		Play (1, 0, 0);
	}

	[Fact]
	public void StartAndFlight () {
		// Twenty frames of 0.02 s are 0.4 s of play, with level 0.1 and full tilt.
		Play (20, 0.1f, 1);
		NotNull (animal.GetComponent<SpriteRenderer> ().sprite);
		Equal ("(1.31, 1.40, 0.00)", animal.transform.position.ToString ());
		Play (10, 0, 0);
		Equal ("(0.00, 3.30, -10.00)", Find ("Camera").transform.position.ToString ());
	}

	[Fact]
	public void HandsAndGameOver () {
		Meet ("Hand");
		Meet ("Hand");
		Equal (0.5f, animal.GetComponent<SpriteRenderer> ().color.a);
		Equal (3, animal.GetComponentsInChildren<Transform> ().Length);
		Meet ("Hand", 60);
		Meet ("Hand", 60);
		Meet ("Point");
		Play (2, 1, 0);
		Equal (0, Animal.moveSpeed);
		Equal ("Game Over  Score: 0  Best: 0", GameManger.instance.scoreText.text);
		Equal (Color.gray, Find ("BackGround").GetComponent<Renderer> ().material.color);
	}

	[Fact]
	public void StarsAndPoints () {
		Play (26, 0, 0);
		InRange (StarAbove, 30, 60);
		Meet ("Star");
		Meet ("Point");
		InRange (StarAbove, 30, 60);
		Equal ("Stars: 1", GameManger.instance.starText.text);
		Equal ("Score: 1", GameManger.instance.scoreText.text);
	}

	[Fact]
	public void CloudMovesUp () {
		animal.transform.position = new Vector3 (0, 29.1f, 0);
		Play (1, 0, 0);
		Equal (40, Find ("DarkCloud").transform.position.y);
	}
}
