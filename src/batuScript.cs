using UnityEngine;

public class batuScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Stones below -6 are off screen and no longer needed.
		if (transform.position.y < -6f)
						Destroy(gameObject);
	}
}
