/*
 * Samples the microphone each frame and stores the mean absolute level of its newest 128 samples
 * in loudness.
 */
using UnityEngine;
using System;
using System.Linq;

public class MicrophoneInput : MonoBehaviour {

	public float loudness;
	AudioClip clip;
	float[] samples = new float[128];

	void Start () {
		clip = Microphone.Start (null, true, 1, 44100);
	}

	void Update () {
		// The newest samples, once recorded.
		int position = Microphone.GetPosition (null) - samples.Length;
		if (position < 0) return;
		clip.GetData (samples, position);
		loudness = samples.Average (Math.Abs);
	}
}
