/*
 * Creates the GameManager prefab only when no GameManager instance exists yet.
 */
using UnityEngine;

public class Loader : MonoBehaviour {

	public GameObject gameManager;
	void Awake () 
	{
		if (GameManager.instance == null) {
						print ("start");
						Instantiate (gameManager);
				}
	}

}
