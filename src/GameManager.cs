/*
 * Spawns the player, a batu and an awan object, then after a short delay counts play time as the
 * score and drops random batu prefabs into one of two lanes, spawning faster as the score grows.
 * PlayerScript reads playOn and calls gameOver. OnLevelWasLoaded resets this state after a reload.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour {

	public int Scoring;
	/// <summary>
	/// Elapsed play seconds; Scoring is its truncated integer, so 7.9 seconds shows as 7.
	/// </summary>
	private float scoreFloat;

	public int highScore;


	public static GameManager instance;

	public GameObject[] batu;
	public GameObject playerInstance, batuInstance, awanInstance, GGJSplash;

	private Text scoreText;

	private float spawnTime;
	private int numStone;

	private bool isEnd;

	public bool playOn;

	void Awake()
	{
		playOn = false;
		scoreText = GameObject.Find ("Score").GetComponent<Text>();
		GGJSplash = GameObject.Find ("GGJSplash");

		// The integer overload of Random.Range excludes the maximum, so the first delay is 3 to 6
		// whole seconds.
		spawnTime = Random.Range (3, 7);

		if (instance==null) {
						instance = this;
		}

		if (instance != this) {
			Destroy(gameObject);
		}

		DontDestroyOnLoad (gameObject);

		Instantiate (playerInstance, Vector2.zero, Quaternion.identity);
		Instantiate (batuInstance, Vector2.zero, Quaternion.identity);
		Instantiate (awanInstance, new Vector3(0f,0f,-2.0f), Quaternion.identity);


		// Keeps the splash visible for a second; Update hides it once playOn turns true.
		Invoke ("playON", 1f);

	}

	public void OnLevelWasLoaded(int level)
	{
		GGJSplash = GameObject.Find ("GGJSplash");
		GGJSplash.gameObject.SetActive (true);
		playOn = false;
		spawnTime = Random.Range (3, 7);
		scoreFloat = 0f;
		isEnd = false;

		scoreText = GameObject.Find ("Score").GetComponent<Text>();

		Instantiate (playerInstance, Vector2.zero, Quaternion.identity);
		Instantiate (batuInstance, Vector2.zero, Quaternion.identity);
		Instantiate (awanInstance, new Vector3(0f,0f,-2.0f), Quaternion.identity);
		Invoke ("playON", 2f);
	}

	// Update is called once per frame
	void Update () {

		if (isEnd == false && playOn == true) {
			GGJSplash.gameObject.SetActive (false);
			spawnTime -= Time.deltaTime;
			scoreFloat += Time.deltaTime;

			if (spawnTime <= 0) {

				// Later bands give shorter delays, e.g. at 12 seconds the next delay is 2 or 3
				// seconds.
				if(scoreFloat < 5f)
					spawnTime = Random.Range (3, 7);
				else if(scoreFloat < 10f)
					spawnTime = Random.Range (3, 5);
				else if(scoreFloat < 15f)
					spawnTime = Random.Range (2, 4);
				else if(scoreFloat < 20f)
					spawnTime = Random.Range (1, 3);
				else
					spawnTime = Random.Range (1f, 2f);


				// After 20 seconds, only prefabs from index 3 onward are chosen.
				if(scoreFloat < 20f)
					numStone = Random.Range (0, batu.Length);
				else
					numStone = Random.Range (3, batu.Length);

				int posX = Random.Range (1, 3);


				if(posX == 1)
					Instantiate (batu[numStone], new Vector2(-1f,5.2f), Quaternion.identity);
				if(posX == 2)
					Instantiate (batu[numStone], new Vector2(1f,5.2f), Quaternion.identity);
			}





		}

		Scoring = (int)scoreFloat;
		scoreText.text = "Score : " + Scoring;



	}

	public void gameOver()
	{
		isEnd = true;
		Scoring = (int)scoreFloat;
		scoreText.color = Color.red;
		scoreText.transform.localPosition = new Vector2 (0, 60);

		// Checked on each gameOver call, and the player calls gameOver every frame while it stays
		// below -6.
		if (Input.anyKey)
						Application.LoadLevel (Application.loadedLevel);
	}

	void playON()
	{
		playOn = true;
	}
}
