/*
 * Steps one alien through the shared frame sprites, one frame per physics tick, while the game is
 * not over. At frames 5, 13 and 19 the player must be at position 0, 1 and 2 respectively, or the
 * alien fails; a match scores a point. Past the last frame it spawns the next alien and removes
 * itself.
 */
using UnityEngine;

public class Alien : MonoBehaviour {

	public int state;
	
	void Start () {
	
	}
	
	void FixedUpdate () {
		
		if(GamePlay.Instance.GameOver == false)
		{
			if(state < AlienArray.Instance.AlienSprites.Length)
			{
				if((state == 5 && PlayerMain.Instance.position != 0) || (state == 13 && PlayerMain.Instance.position != 1) || (state == 19 && PlayerMain.Instance.position != 2))
				{
					Fail();
				}
				else
				{
					if(state == 5 || state == 13 || state == 19)
					{
						GamePlay.Instance.IncreaseScore();
					}
					
					UpdatePosition(state);
				state += 1;
					
				}
			}
			else
			{
				GamePlay.Instance.SpawnAlien();
				// Here state equals the sprite count, so state-1 is the last frame still shown.
				AlienArray.Instance.AlienSprites[state-1].GetComponent<Renderer>().enabled = false;
				Destroy(this.gameObject);
			}
		}
		
	
	}
	
	void Fail()
	{
		AlienArray.Instance.AlienSprites[state-1].GetComponent<Renderer>().enabled = false;
		
		if(state == 5)
			AlienArray.Instance.AlienDeadSprites[0].GetComponent<Renderer>().enabled = true;
		if(state == 13)
			AlienArray.Instance.AlienDeadSprites[1].GetComponent<Renderer>().enabled = true;
		if(state == 19)
			AlienArray.Instance.AlienDeadSprites[2].GetComponent<Renderer>().enabled = true;
		
		GamePlay.Instance.GameLost();
		
		Destroy(this.gameObject);
	}
	
	public void UpdatePosition(int st)
	{
		if(state > 0)
			AlienArray.Instance.AlienSprites[st-1].GetComponent<Renderer>().enabled = false;
		
		AlienArray.Instance.AlienSprites[st].GetComponent<Renderer>().enabled = true;
	}

		
}
