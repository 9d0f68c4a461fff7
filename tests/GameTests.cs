using UnityEngine;
using Xunit;

public class GameTests {
	GameObject animal = Program.Load ();
	float Y => animal.transform.position.y;
	float StarAbove => GameObject.Find ("Star").transform.position.y - Y;

	// Off the animal for a frame, then on it.
	void Meet (string name) {
		var thing = GameObject.Find (name).transform;
		thing.position = new Vector3 (20, 0, 0);
		Program.Play (1, 0, 0);
		thing.position = animal.transform.position;
		Program.Play (1, 0, 0);
	}

	[Fact]
	public void StartAndFlight () {
		Program.Play (20, 0.1f, 1);
		Assert.Equal ("Sprites/cartoon_sheep", animal.GetComponent<SpriteRenderer> ().sprite.name);
		Assert.Equal ("(1.31, 1.40, 0.00)", animal.transform.position.ToString ());
		Program.Play (10, 0, 0);
		Assert.Equal ("(0.00, 3.30, -10.00)", GameObject.Find ("Camera").transform.position.ToString ());
	}

	[Fact]
	public void HandsAndGameOver () {
		Meet ("Hand");
		Meet ("Hand");
		Assert.Equal (0.5f, animal.GetComponent<SpriteRenderer> ().color.a);
		Assert.Equal (3, animal.transform.GetComponentsInChildren<Transform> ().Length);
		for (int i = 0; i < 2; i++) { Program.Play (50, 0, 0); Meet ("Hand"); }
		Meet ("Point");
		Assert.Equal ("Game Over  Score: 0  Best: 0", GameManger.instance.scoreText.text);
		Assert.Equal (Color.gray, GameObject.Find ("BackGround").GetComponent<Renderer> ().material.color);
	}

	[Fact]
	public void StarsAndPoints () {
		Program.Play (26, 0, 0);
		Assert.InRange (StarAbove, 30, 60);
		Meet ("Star");
		Meet ("Point");
		Assert.InRange (StarAbove, 30, 60);
		Assert.Equal ("Stars: 1", GameManger.instance.starText.text);
		Assert.Equal ("Score: 1", GameManger.instance.scoreText.text);
	}

	[Fact]
	public void CloudMovesUp () {
		var cloud = GameObject.Find ("DarkCloud").transform;
		Program.Play (1, 0, 0);
		animal.transform.position = cloud.position + new Vector3 (0, 9.1f, 0);
		Program.Play (1, 0, 0);
		Assert.Equal (10.92f, cloud.position.y - Y, 3);
	}
}
