using System;
using UnityEngine;
using UnityEngine.UI;

// The start: builds the game's scene in code and plays its frames.
public static class Program {

	public static GameObject Load () {
		Scene.objects.Clear ();
		Scene.invokes.Clear ();
		Scene.time = 0;
		var manager = new GameObject ("GameManger", typeof (GameManger)).GetComponent<GameManger> ();
		manager.scoreText = new GameObject ("Score", typeof (Text)).GetComponent<Text> ();
		manager.starText = new GameObject ("Stars", typeof (Text)).GetComponent<Text> ();

		var animal = new GameObject ("Animal", typeof (SpriteRenderer), typeof (AudioSource), typeof (BoxCollider2D), typeof (Animal));
		var script = animal.GetComponent<Animal> ();
		script.micVolume = new GameObject ("Microphone", typeof (MicrophoneInput));
		script.Star = new GameObject ("Star", typeof (BoxCollider2D));
		Scene.objects.Remove (script.Star); // a prefab, kept out of the scene
		for (int i = 0; i < 3; i++) new GameObject ("Balloon").transform.parent = animal.transform;

		var camera = new GameObject ("Camera", typeof (CameraFallowing));
		camera.transform.position = new Vector3 (0, 2, -10);
		camera.GetComponent<CameraFallowing> ().Animal = animal;

		var cloud = new GameObject ("DarkCloud", typeof (DarkCloud));
		cloud.GetComponent<DarkCloud> ().Player = animal;
		new GameObject ("Hand", typeof (AudioSource), typeof (BoxCollider2D)).transform.parent = cloud.transform;
		var point = new GameObject ("Point", typeof (BoxCollider2D));
		point.transform.parent = cloud.transform;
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
		var animal = Load ();
		string line;
		while ((line = Console.ReadLine ()) != null) {
			var input = line.Split (' ');
			Play (int.Parse (input[0]), float.Parse (input[1]), float.Parse (input[2]));
			foreach (var o in Scene.objects) Console.Write (o.name + " " + o.transform.position + " " + o.GetComponent<Text> ()?.text + " ");
			Console.WriteLine ("alpha " + animal.GetComponent<SpriteRenderer> ().color.a);
		}
	}
}
