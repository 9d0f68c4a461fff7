using UnityEngine;
using Xunit;

public class GameTests {
	GameObject animal = Program.Load ();
	float Y => animal.transform.position.y;
	string Text (string name) => GameObject.Find (name).GetComponent<UnityEngine.UI.Text> ().text;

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
		Assert.Equal (1.308f, animal.transform.position.x, 3);
		Assert.Equal (1.4f, Y, 3);
		Program.Play (10, 0, 0);
		Assert.Equal (1.3f, Y, 3);
		Assert.Equal (Y + 2, GameObject.Find ("Camera").transform.position.y);
	}

	[Fact]
	public void HandsAndGameOver () {
		Meet ("Hand");
		Meet ("Hand");
		Assert.True (GameObject.Find ("Hand").GetComponent<AudioSource> ().isPlaying);
		Assert.Equal (0.5f, animal.GetComponent<SpriteRenderer> ().color.a);
		Assert.Equal (3, animal.transform.GetComponentsInChildren<Transform> ().Length);
		for (int i = 0; i < 2; i++) { Program.Play (50, 0, 0); Meet ("Hand"); }
		float y = Y;
		Meet ("Point");
		Assert.Equal (y, Y);
		Assert.Equal ("Game Over  Score: 0  Best: 0", Text ("Score"));
		Assert.Equal (Color.gray, GameObject.Find ("BackGround").GetComponent<Renderer> ().material.color);
	}

	[Fact]
	public void StarsAndPoints () {
		Program.Play (26, 0, 0);
		Assert.InRange (GameObject.Find ("Star").transform.position.y - Y, 30, 60);
		Meet ("Star");
		Assert.Equal ("Stars: 1", Text ("Stars"));
		Assert.InRange (GameObject.Find ("Star").transform.position.y - Y, 30, 60);
		Meet ("Point");
		Assert.Equal ("Score: 1", Text ("Score"));
	}

	[Fact]
	public void CloudMovesUp () {
		Program.Play (1, 0, 0);
		var cloud = GameObject.Find ("DarkCloud").transform;
		float y = cloud.position.y;
		animal.transform.position = new Vector3 (0, y + 9.1f, 0);
		Program.Play (1, 0, 0);
		Assert.Equal (y + 20, cloud.position.y);
	}
}
