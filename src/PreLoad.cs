using UnityEngine;

public class PreLoad : MonoBehaviour {

	public Texture2D pic;

	// Use this for initialization
	void Start () {
	
		// The full-screen picture stays up until scene 1 replaces this one.
		Application.LoadLevel (1);

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnGUI()
	{
		GUI.DrawTexture(new Rect(0,0,Screen.width, Screen.height), pic);
	}
}
