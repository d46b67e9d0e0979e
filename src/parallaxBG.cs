/*
 * Scrolls this object left; on first reaching x 0 it spawns one awan copy at x 13.29 to follow it,
 * and destroys itself past x -20.
 */
using UnityEngine;

public class parallaxBG : MonoBehaviour {

	public int speed;
	public GameObject awan;
	private bool isSpawned;

	// Update is called once per frame
	void Update () 
	{
		transform.Translate (new Vector2 (-speed *Time.deltaTime, 0f));

		if (transform.position.x <= 0 && isSpawned == false) {
			Instantiate(awan, new Vector3(13.29f, 0f, -1f), Quaternion.identity);
			isSpawned = true;
				}

		if (transform.position.x < -20f)
						Destroy (gameObject);
	}
}
