/*
 * Recycles a cloud once the player has climbed more than 9 units above it. It moves the cloud 20
 * units up, to a random x on the left or right, and re-enables the box colliders on its children.
 */
using UnityEngine;

public class DarkCloud : MonoBehaviour {
	float currentPos;
	public GameObject Player;
	float RandomLeft;
	float RandomRight;

	// Use this for initialization
	void Start () {
		RandomMovment();
	}

	void RandomMovment() {
		// Unity accepts reversed bounds, so this yields a value between -3 and -1.
		RandomLeft = UnityEngine.Random.Range(-1f, -3f);
		RandomRight = UnityEngine.Random.Range(2f, 3f);
		// Picks the right or left side with roughly equal chance.
		if (UnityEngine.Random.Range(0f, 10f) > 5f) {
			this.transform.position = new Vector3(RandomRight, this.transform.position.y + 20, this.transform.position.z);
		} else {
            this.transform.position = new Vector3(RandomLeft, this.transform.position.y + 20, this.transform.position.z);
	    }
	}

	
	// Update is called once per frame
	void Update () {
        if (!GameManger.instance.getPlayState())
        {
            // Only the y coordinates are compared, so sideways offsets do not count.
            float distance = Vector3.Distance(new Vector3(0f, this.transform.position.y, 0f), new Vector3(0f, Player.transform.position.y, 0f));
            if (distance > 9f) {
                if (this.transform.position.y < Player.transform.position.y) {
                    RandomMovment();
                    BoxCollider2D[] colliders = this.GetComponentsInChildren<BoxCollider2D>();
                    foreach (BoxCollider2D col in colliders) {
                       col.GetComponent<Collider2D> ().enabled = true;
                    }
                }
            }
        }
	}
}
