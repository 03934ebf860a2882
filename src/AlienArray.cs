/*
 * Holds the scene's alien, dead-alien, lives and volcano sprites behind a static Instance set in
 * Awake, so Alien and other scripts reach them through it. Start hides all but the lives, then
 * draws the lives icons; each physics tick advances a looping four-frame volcano animation.
 */
using UnityEngine;

public class AlienArray : MonoBehaviour {
	
	private static AlienArray instance;
	
	public tk2dSprite[] AlienSprites = new tk2dSprite[27];
	public tk2dSprite[] AlienDeadSprites = new tk2dSprite[3];
	public tk2dSprite[] LivesSprites = new tk2dSprite[3];
	public tk2dSprite[] VolcanoSprites = new tk2dSprite[4];
	
	private int volcanoState;
	
	void Awake () 
	{
		instance = this;
	}
	
	// Use this for initialization
	void Start () {
		
	
		for(int i = 0;i < AlienSprites.Length;i ++ )
		{
			AlienSprites[i].GetComponent<Renderer>().enabled = false;
			
		}
		
		for(int i = 0;i < AlienDeadSprites.Length;i ++ )
		{
			AlienDeadSprites[i].GetComponent<Renderer>().enabled = false;
			
		}
		
		for(int i = 0;i < VolcanoSprites.Length;i ++ )
		{
			VolcanoSprites[i].GetComponent<Renderer>().enabled = false;
		}
		
		RedrawLives(GamePlay.lives);
	}
	
	void FixedUpdate () 
	{
		// Cycles 1, 2, 3, 0, 1 and so on; each value picks the visible volcano frame.
		if(volcanoState < 3)
		{
			volcanoState += 1;
		}
		else
		volcanoState = 0;
		
		DrawVolcano(volcanoState);
		
	}
	
	void DrawVolcano(int state)
	{
		if(state != 0 && state != 4)
			VolcanoSprites[state-1].GetComponent<Renderer>().enabled = false;
		
		VolcanoSprites[state].GetComponent<Renderer>().enabled = true;
		
		if(state == 0)
			VolcanoSprites[3].GetComponent<Renderer>().enabled = false;
		
	}
	
	public void RedrawLives(int livesleft)
	{
		for(int i = 0;i < livesleft; i ++)
		{	
			LivesSprites[i].GetComponent<Renderer>().enabled = false;
			
		}
		
		// Shows icons from the end: with 1 life left, indices 2 and 1 are shown, so the visible
		// count equals lives lost.
		if(livesleft != 3)
		{
			for(int i = 0;i < 3 - livesleft; i ++)
			{	
				LivesSprites[2 - i].GetComponent<Renderer>().enabled = true;
				
			}
		}
	}
	
	void OnGUI()
	{
	}
	
	public static AlienArray Instance
	{
		get
		{
			return instance;
		}
	}
}
