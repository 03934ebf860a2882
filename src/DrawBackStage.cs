/*
 * Draws a set of blank GUI buttons laid out as fractions of the screen and routes their presses.
 * The left and right buttons play the first click and step the player through the PlayerMain
 * singleton. Two buttons play the second click, reset the shared GamePlay state (three lives, zero
 * score, a game type) and load scene 2, while a third loads scene 1. Update refreshes the screen
 * ratio that OnGUI uses to turn height-based fractions into screen positions.
 */
using UnityEngine;

public class DrawBackStage : MonoBehaviour {

	public Texture2D backGroundT;

	public float btnHeight;
	public float btnWidth;

	public GUISkin skin;

	public AudioClip Click1;
	public AudioClip Click2;

	private static DrawBackStage instance;
	public float AspectR = 1.528f;

	public static DrawBackStage Instance {
		get {
			return instance;
		}
		set {
			instance = value;
		}
	}

	void Awake () {
		Instance = this;
	}

	void Start () {
		Debug.Log (AspectR.ToString ());

	}

	void LeftButtonPress() {
		PlayClickOne ();
		PlayerMain.Instance.MoveLeft ();
	}

	void RightButtonPress() {
		PlayClickOne ();
		PlayerMain.Instance.MoveRight ();
	}

	/// <summary>
	/// The static lives, score and game type are set before the scene load, so the new round starts
	/// from three lives and zero score. Game2ButtonPress differs only in the game type.
	/// </summary>
	void Game1ButtonPress() {
		PlayClickTwo ();
		GamePlay.lives = 3;
		GamePlay.Instance.Score = 0;
		GamePlay.GameType = gameType.gameOne;
		Application.LoadLevel (2);
	}

	void Game2ButtonPress() {
		PlayClickTwo ();
		GamePlay.lives = 3;
		GamePlay.Instance.Score = 0;
		GamePlay.GameType = gameType.gameTwo;
		Application.LoadLevel (2);
	}

	void TimeButtonPress() {
		PlayClickTwo ();
		Application.LoadLevel (1);

	}


	/// <summary>
	/// Integer division drops any remainder, so a 1366-pixel width gives 136, not 136.6. AspectR
	/// replaces its 1.528 starting value with width over height, for example 1920/1080 = 1.777.
	/// </summary>
	void Update() {
		btnWidth = Screen.width / 10;
		btnHeight = Screen.height / 10;
		AspectR = (Screen.width * 1f) / Screen.height;
	}


	void PlayClickOne() {
		AudioSource.PlayClipAtPoint(Click1, transform.position, 2f);
	}

	void PlayClickTwo() {
		AudioSource.PlayClipAtPoint(Click2, transform.position, 2f);
	}

	void OnGUI() {

		GUI.skin = skin;



			
		float x, y, w, h;
		x = 0.0146484375f * Screen.height * AspectR;
		y = 26.2f / 53.6f * Screen.height;
		h = Screen.height / 4.25f;
		w = Screen.width / 6f;
		if (GUI.Button (new Rect (x, y, w, h), " ")) {
			LeftButtonPress ();
		}
		x = 0.8105469f * Screen.height * AspectR;
		if (GUI.Button (new Rect (x, y, w, h), " ")) {
			RightButtonPress ();

		}


		y = 0.14402986f * Screen.height;


		x =	0.84472656f * Screen.height * AspectR;
		h = Screen.height / 20f;
		// The width h × AspectR works out to Screen.width / 20, so the three stacked buttons share
		// x and size and differ only in y.
		if (GUI.Button (new Rect (x, y, h * AspectR, h), " ")) {
			Game1ButtonPress ();

		}

		y = 0.2380597f * Screen.height;
		if (GUI.Button (new Rect (x, y, h * AspectR, h), " ")) {
			Game2ButtonPress();

		}

		y = 0.33432835f * Screen.height;
		if (GUI.Button (new Rect (x, y, h * AspectR, h), " ")) {
			TimeButtonPress();

		}



	}
}
