/*
 * Rotates the player with the scroll wheel, holds it still until the GameManager sets playOn, and
 * caps its speed only while its height is between 0 and 0.3.
 */
using UnityEngine;

public class PlayerScript : MonoBehaviour {

	public float speed;
	public float maxsped;

	private GameManager GM;

	// Use this for initialization
	void Start () 
	{
		GM = GameObject.FindGameObjectWithTag ("GM").GetComponent<GameManager>();
	}
	
	// Update is called once per frame
	void Update () {
		transform.Rotate(new Vector3(0f, 0f, Input.GetAxis("Mouse ScrollWheel") * speed));

		if (GM.playOn == false) {
						GetComponent<Rigidbody2D> ().velocity = GetComponent<Rigidbody2D> ().velocity.normalized * 0;
				}

		if (GetComponent<Rigidbody2D>().velocity.magnitude > maxsped && transform.position.y >=0 && transform.position.y <= 0.3f)
		{
			if(GetComponent<Rigidbody2D>().velocity.magnitude > maxsped)
			{
				GetComponent<Rigidbody2D>().velocity = GetComponent<Rigidbody2D>().velocity.normalized * maxsped;
			}
			
		}

		// Runs every frame while the player is below -6, which lets gameOver keep polling for the
		// restart key.
		if (transform.position.y < -6f) {
						GM.gameOver ();
				}
	}
}
