/*
 * Builds the game's scene in code and drives it from text input. Load resets the shared Scene
 * state, creates each object and links their fields. Play fixes the microphone level and tilt,
 * then steps the scene. Main runs Play once per input line and prints the scene.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

// The start: builds the scene in code and plays it.
public static class Program {

	/// <summary>
	/// The requested component is added last, after the extra ones, and GetComponent returns the
	/// first component of that type.
	/// </summary>
	static T Make<T> (string name, params Type[] more) => new GameObject (name, [.. more, typeof (T)]).GetComponent<T> ();

	public static Animal Load () {
		// The Scene lists and clock are static, so each Load has to empty them before building
		// again.
		Scene.objects.Clear ();
		Scene.invokes.Clear ();
		Scene.time = 0;
		var game = Make<GameManger> ("GameManger");
		game.scoreText = Make<Text> ("Score");
		game.starText = Make<Text> ("Stars");

		var animal = Make<Animal> ("Animal", typeof (SpriteRenderer), typeof (AudioSource), typeof (BoxCollider2D), typeof (MicrophoneInput));
		animal.micVolume = animal.gameObject;
		animal.Star = Make<BoxCollider2D> ("Star").gameObject;
		// Once removed from the scene, it is neither stepped nor collided and serves only as a
		// source to copy.
		Scene.objects.Remove (animal.Star); // a prefab
		for (int i = 0; i < 3; i++) new GameObject ("Balloon").transform.parent = animal.transform;

		var camera = Make<CameraFallowing> ("Camera");
		camera.transform.position = new Vector3 (0, 2, -10);
		camera.Animal = animal.gameObject;

		var cloud = Make<DarkCloud> ("DarkCloud");
		cloud.Player = animal.gameObject;
		// Setting the parent keeps the local offset, which is zero here, so the child sits on the
		// cloud and moves with it.
		Make<AudioSource> ("Hand", typeof (BoxCollider2D)).transform.parent = cloud.transform;
		var point = Make<BoxCollider2D> ("Point");
		point.transform.parent = cloud.transform;
		point.size = new Vector3 (10, 1, 0);

		Make<Renderer> ("BackGround").gameObject.tag = "BackGround";
		return animal;
	}

	public static void Play (int frames, float level, float tilt) {
		Microphone.level = level;
		Input.acceleration = new Vector3 (tilt, -1, 0);
		for (int i = 0; i < frames; i++) Scene.Step ();
	}

	// Plays each line "FRAMES LEVEL TILT" and prints the scene.
	static void Main () {
		var animal = Load ();
		string line;
		while ((line = Console.ReadLine ()) != null) {
			var input = line.Split (' ');
			Play (int.Parse (input[0]), float.Parse (input[1]), float.Parse (input[2]));
			foreach (var o in Scene.objects) Console.Write ($"{o.name} {o.transform.position} {o.GetComponent<Text> ()?.text} ");
			Console.WriteLine ("alpha " + animal.GetComponent<SpriteRenderer> ().color.a);
		}
	}
}
