/*
 * Holds the latest awakened instance in a static field. It also wraps Play Games calls:
 * addAchivement adds one step to each of five achievements, and SendScoreA and SendScoreB report
 * to two leaderboards. Every callback ignores the success flag.
 */
using GooglePlayGames;
using UnityEngine;
using GooglePlayGames.BasicApi;

public class PlayManager : MonoBehaviour {

	public static PlayManager Instance;

	void Awake()
	{
		Instance = this;
	}

	public void addAchivement(){
		IncrementAchievement("CgkIvYzp474EEAIQAw");
		IncrementAchievement("CgkIvYzp474EEAIQBA");
		IncrementAchievement("CgkIvYzp474EEAIQBQ");
		IncrementAchievement("CgkIvYzp474EEAIQBg");
		IncrementAchievement("CgkIvYzp474EEAIQBw");
	}

	private void IncrementAchievement(string name){
		PlayGamesPlatform.Instance.IncrementAchievement(name, 1, (bool success) => {
		});
	}


	public void SendScoreA(int score){
		SubmitScore("CgkIvYzp474EEAIQAQ", score);
	}

	public void SendScoreB(int score){
		SubmitScore("CgkIvYzp474EEAIQAg", score);
	}

	private void SubmitScore (string name, int value) {
			Social.ReportScore(value, name, (bool success) => {
			});
		}
}
