using UnityEngine;

public class CameraFallowing : MonoBehaviour {
	
	public GameObject Animal;
	float offset;
	// Use this for initialization
	void Start () {
		// The gap is measured once, so the camera keeps the starting vertical distance.
		offset = Animal.transform.position.y - transform.position.y;

	}
	
	// Update is called once per frame
	void LateUpdate () { // Used LateUpdate to sync with the animal
		// X stays at 0, so tilting never moves the camera sideways.
		transform.position = new Vector3 (0, Animal.transform.position.y - offset, this.transform.position.z);
	}
}
