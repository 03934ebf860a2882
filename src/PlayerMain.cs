/*
 * Keeps only the sprite at index position visible. Start hides the other sprites, and MoveLeft and
 * MoveRight, reached through the static Instance, hide the current sprite, step the index and show
 * the new one.
 */
using UnityEngine;

public class PlayerMain : MonoBehaviour {

	public tk2dSprite[] pic = new tk2dSprite[2];
	public int position;

	private static PlayerMain instance;
	
	void Awake () {
		Instance = this;
		
	}
	
	public static PlayerMain Instance {
		get {
			return instance;
		}
		set {
			instance = value;
		}
	}

	void Start()
	{
		for(int i=0; i < pic.Length ; i++)
		{
			if(i!=position)
			pic[i].GetComponent<Renderer>().enabled = false;
		}
	}

	void Update () 
	{

	}

	void OnGUI()
	{

	}

	public void MoveLeft()
	{
		// At index 0 a left press changes nothing, which keeps the index from going negative.
		if(position>0)
		{
			pic[position].GetComponent<Renderer>().enabled = false;
			position--;
			pic[position].GetComponent<Renderer>().enabled = true;
		}
	}

	public void MoveRight()
	{
		if(position<2)
		{
			pic[position].GetComponent<Renderer>().enabled = false;
			position++;
			pic[position].GetComponent<Renderer>().enabled = true;

		}

	}
}
