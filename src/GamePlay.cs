/*
 * Runs one round of a timed alien game. Each spawn raises Time.timeScale by a step that depends on
 * the mode. FixedUpdate counts down ticks to decide when to spawn a second alien or reload the
 * level. GameLost either takes a life and schedules a restart, or sends the score and stops the
 * countdown. Score, lives and GameType are static, so they keep their values across the level
 * reload done by Restart.
 */
using UnityEngine;

public enum gameType {
	gameOne,
	gameTwo
}

public class GamePlay : MonoBehaviour {

	private static GamePlay instance;
	public Transform AlienT;
	public static int lives = 3;
	public bool GameOver;
	public float gameSpeed = 0.025f;
	private int SpawnDelay;
	private bool second = false;
	public tk2dSpriteAnimator[] digits;
	public static int _score;
	private int Counter = 0;
	public AudioClip tickSound;
	public AudioClip lostLifeSound;
	public AudioClip gameOverSound;
	private float defaultGameSpeed;
	private float gameSpeedIncreasing;
	public static gameType GameType;

	/// <summary>
	/// Only one to three digit strings match a branch; a longer value leaves the display unchanged
	/// but is still stored in _score.
	/// </summary>
	public int Score {
		get {
			return _score;
		}
		set {

			string str = value.ToString();
			if(str.Length == 3) {
				digits[1].GetComponent<Renderer>().enabled = true;
				digits[2].GetComponent<Renderer>().enabled = true;
				// Digits are chars, so frame = character - '0'; for a score of 42, digits[0]
				// gets frame 2. digits[0] is always the ones place.
				digits[0].SetFrame(str[2]-'0');
				digits[1].SetFrame(str[1]-'0');
				digits[2].SetFrame(str[0]-'0');
			}
			if(str.Length == 2) {
				digits[1].GetComponent<Renderer>().enabled = true;
				digits[2].GetComponent<Renderer>().enabled = false;
				digits[0].SetFrame(str[1]-'0');
				digits[1].SetFrame(str[0]-'0');
			}
			if(str.Length == 1) {
				digits[1].GetComponent<Renderer>().enabled = false;
				digits[2].GetComponent<Renderer>().enabled = false;
				digits[0].SetFrame(str[0]-'0');
			}

			// Start assigns the same value back to redraw the digits, which does not count as an
			// increase.
			if(value > _score) {
				PlayManager.Instance.addAchivement();
			}
			_score = value;
		}

	}

	public static GamePlay Instance {
		get { return instance;}
	}

	public void IncreaseScore() {
		Score++; 
	}

	void Awake () {
		instance = this;
	}

	void Start () {
		Time.timeScale = gameSpeed;
		defaultGameSpeed = gameSpeed;
		Score = _score;
		// In gameOne, second starts true, so FixedUpdate never spawns and only Start's alien
		// appears; in gameTwo, a second alien follows after 9 fixed steps.
		if(GameType == gameType.gameOne)
		{
			second = true;
			gameSpeedIncreasing = 0.006f;
		}else if(GameType == gameType.gameTwo)
		{
			Counter = 9;
			gameSpeedIncreasing = 0.002f;
		}
		SpawnAlien();
	}

	void Update() {
		if (Input.GetKey(KeyCode.Escape))
			Application.LoadLevel(1);
	}

	public void ReturnDefaultGameSpeed() {
		UpdateTime(defaultGameSpeed);
	}

	private void UpdateTime(float time) {
		gameSpeed = time;
		Time.timeScale = gameSpeed;
	}

	public void GameLost() {
		// Losses are counted down from 3 to 0 before the game ends, so the fourth loss ends the
		// game.
		if(lives > 0) {
			lives--;
			Counter = 3;
			AudioSource.PlayClipAtPoint(lostLifeSound, this.transform.position);
			AlienArray.Instance.RedrawLives(lives);
		}
		else {
			lives = 3;
			// The value -404 makes FixedUpdate skip everything, so no restart or tick sound
			// follows.
			Counter = -404;
			AudioSource.PlayClipAtPoint(gameOverSound, this.transform.position);
			if(GameType == gameType.gameOne) {
				PlayManager.Instance.SendScoreA(Score);
			}
			else
			{
				PlayManager.Instance.SendScoreB(Score);
			}
		}
		GameOver = true;
		// Resets the time scale so the countdown to restart runs at the starting speed.
		ReturnDefaultGameSpeed();
	}

	private void Restart() {
		Debug.Log ("Restarting");
		Application.LoadLevel (Application.loadedLevel);
	}

	private void FixedUpdate() {
		if(Counter != -404)
		{
			if(Counter <= 0) {
				if(GameOver) {
					Restart();
				}
				else if(!second) {
					second = true;
					SpawnAlien();
				}
			}
			else
			{
				Counter--;
			}
			if(!GameOver)
				AudioSource.PlayClipAtPoint(tickSound, this.transform.position, 1.25f);
		}
	}

	public void SpawnAlien() {
		if(!GameOver) {
			Instantiate(AlienT, this.transform.position, this.transform.rotation);
			// For example, in gameOne the speed goes from 0.025 to 0.031 after the first spawn.
			UpdateTime(gameSpeed + gameSpeedIncreasing);
		}
	}

}
