/*
 * Runs the title screen and hands off to scene 2. Awake restores normal time, starts ads where
 * supported and activates Play Games before trying one sign-in. While state is 0, Update takes a
 * held press whose ray from the main camera hits a collider. It then shows an ad if one is ready
 * and, 1.75 s later, loads scene 2 asynchronously. OnGUI draws a localized title plus achievement
 * and leaderboard buttons only while state is 0, so the first accepted press both hides the menu
 * and stops further presses.
 */
using System;
using GooglePlayGames;
using UnityEngine;
using GooglePlayGames.BasicApi;
using UnityEngine.Advertisements;
using UnityEngine.SocialPlatforms;

public class MainMenu : MonoBehaviour {
	
	public Animation anim;
	private Camera cam;
	public GUISkin skin;
	private int state = 0;
	public Texture2D GPlus;
	public Texture2D Achivement;
	public Texture2D LeaderBoard;
	
	
	/// <summary>
	/// Being static, the flag survives scene reloads, so once authentication fails the menu does
	/// not retry it on later visits.
	/// </summary>
	static bool failedSignIn = false;
	private void Awake ()
	{
		Time.timeScale = 1;
		cam = Camera.main;

		if (Advertisement.isSupported) {
			Advertisement.allowPrecache = true;
			Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID", false);
		} else {
			Debug.Log ("Platform not supported");
		}
		EnablePlayServices();
		if (!failedSignIn) {
			Social.localUser.Authenticate(delegate(bool success) {
				if (!success) {
					failedSignIn = true;
				}
			});
		}
	}
	
	void EnablePlayServices ()
	{     
		// The platform is initialized with a default configuration and then activated, so the
		// later Social calls go through Play Games.
		PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder().Build();
		PlayGamesPlatform.InitializeInstance (config);
		PlayGamesPlatform.DebugLogEnabled = true;
		PlayGamesPlatform.Activate (); 
	}
	
	void Start ()
	{
		GamePlay._score = 0;
		
	}
	
	private float btnWidth {
		get { return Screen.width * 0.1f; }
	}
	
	private float btnHeight {
		get { return Screen.height * 0.1f; }
	}
	
	void Update ()
	{
		if (Input.GetKey (KeyCode.Escape)) {
			Application.Quit ();
		}
		
		if (state == 0 && Input.GetMouseButton (0)) {
			RaycastHit hit;
			Ray ray = cam.ScreenPointToRay (Input.mousePosition);
			
			// Runs on the first frame the button is held while the ray hits any collider.
			if (Physics.Raycast (ray, out hit)) {
				ShowAdAndNextScene ();
				// A nonzero state hides the title and buttons drawn in OnGUI and ends these taps.
				state = 1;
				anim.Play ();
			}		
		}
	}

	
	void ShowAdAndNextScene ()
	{

		// Both branches wait 1.75 s before NextScene. With an ad, the wait starts only in the
		// result callback, whatever the result is.
		if (Advertisement.isReady ()) {
			ShowOptions options = new ShowOptions ();
			options.pause = true;
			options.resultCallback = delegate(ShowResult result) {
				Invoke ("NextScene", 1.75f);
			};
			Advertisement.Show (null, options);
		} else {
			Invoke ("NextScene", 1.75f);
		}	
	}
	
	void NextScene ()
	{
		Application.LoadLevelAsync (2);
	}
	
	void OnGUI ()
	{
		if (state == 0) {
			GUI.skin = skin;


			// This changes the shared skin's label style. At a height of 720 the font size is
			// floor(72) = 72.
			GUI.skin.label.fontSize = Mathf.FloorToInt (btnHeight);
			GUI.color = Color.black;
			GUI.skin.label.alignment = TextAnchor.MiddleCenter;
			String title;

			if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian) {
				title = "Космический Мост";
			} else {
				title = "Space Bridge";
			}

			GUI.Label (new Rect (0, btnHeight * 0.8f, Screen.width, btnHeight * 2.4f), title);
			GUI.color = Color.white;

			// The two buttons sit at 30% and 50% of the width and are each 20% wide, so together
			// they span the middle 40%. Their top is at 75% of the height.
			if (GUI.Button (new Rect ((btnWidth * 3), (btnHeight * 7.5f), btnWidth * 2f, btnHeight * 3f), Achivement)) {
				Social.ShowAchievementsUI ();
			}

			if (GUI.Button (new Rect ((btnWidth * 5), (btnHeight * 7.5f), btnWidth * 2f, btnHeight * 3f), LeaderBoard)) {
				Social.ShowLeaderboardUI ();
			}
		}
	}
}
