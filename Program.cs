using System;
using UnityEngine;
using UnityEngine.UI;

// The start: does the engine's part, building the game's scene in code and playing its frames.
public static class Program {

	public static GameObject Load () {
		Scene.objects.Clear ();
		Scene.invokes.Clear ();
		Scene.time = 0;
		GameManger manager = new GameObject ("GameManger", typeof (GameManger)).GetComponent<GameManger> ();
		manager.scoreText = new GameObject ("Score", typeof (Text)).GetComponent<Text> ();
		manager.starText = new GameObject ("Stars", typeof (Text)).GetComponent<Text> ();

		GameObject animal = new GameObject ("Animal", typeof (SpriteRenderer), typeof (AudioSource), typeof (BoxCollider2D), typeof (Animal));
		Animal script = animal.GetComponent<Animal> ();
		script.micVolume = new GameObject ("Microphone", typeof (MicrophoneInput));
		script.Star = new GameObject ("Star", typeof (BoxCollider2D));
		Scene.objects.Remove (script.Star); // a prefab, kept out of the scene
		for (int i = 0; i < 3; i++) new GameObject ("Balloon").transform.parent = animal.transform;

		GameObject camera = new GameObject ("Camera", typeof (CameraFallowing));
		camera.transform.position = new Vector3 (0, 2, -10);
		camera.GetComponent<CameraFallowing> ().Animal = animal;

		GameObject cloud = new GameObject ("DarkCloud", typeof (DarkCloud));
		cloud.GetComponent<DarkCloud> ().Player = animal;
		GameObject hand = new GameObject ("Hand", typeof (AudioSource), typeof (BoxCollider2D));
		hand.transform.parent = cloud.transform;
		hand.transform.position = new Vector3 (0, -1, 0);
		GameObject point = new GameObject ("Point", typeof (BoxCollider2D));
		point.transform.parent = cloud.transform;
		point.transform.position = new Vector3 (0, 1, 0);
		point.GetComponent<BoxCollider2D> ().size = new Vector3 (10, 1, 0);

		new GameObject ("BackGround", typeof (Renderer)).tag = "BackGround";
		return animal;
	}

	public static void Play (int frames, float level, float tilt) {
		Microphone.level = level;
		Input.acceleration = new Vector3 (tilt, -1, 0);
		for (int i = 0; i < frames; i++) Scene.Step ();
	}

	// Each line "FRAMES LEVEL TILT" plays that many frames and prints the scene.
	static void Main () {
		GameObject animal = Load ();
		string line;
		while ((line = Console.ReadLine ()) != null) {
			string[] input = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
			Play (int.Parse (input[0]), float.Parse (input[1]), float.Parse (input[2]));
			foreach (GameObject o in Scene.objects) Console.Write (o.name + " " + o.transform.position + " " + o.GetComponent<Text> ()?.text + " ");
			Console.WriteLine ("alpha " + animal.GetComponent<SpriteRenderer> ().color.a);
		}
	}
}
