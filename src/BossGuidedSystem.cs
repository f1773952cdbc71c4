/*
 * Fires the boss's pooled bullets in a pattern chosen by GameControll.Pass, for levels 3 to 8.
 * Update advances three timers only while the game is neither paused nor over, and it calls one
 * spawn method per level. Each spawn method places bullets relative to the boss's position or, on
 * level 3, along a fixed row near the top. The boss controller switches this component on when the
 * boss arrives, and Start fills the pool before the first spawn.
 */
using UnityEngine;

public class BossGuidedSystem : MonoBehaviour {
	public BossBuletControll Guided;
	public float time;
	public float sevenTime;
	public float eightTime;
	/// <summary>
	/// Static, so all instances share the level 8 spread position.
	/// </summary>
	private static int eightStep;
	// Use this for initialization
	void Start () {
		Guided.CreatePool();
		time = 0;
		sevenTime = 0;
		eightTime = 0;
		eightStep =0;
	}
	
	// Update is called once per frame
	void Update () {
		if(!MainGameControll.IsMainGamePause && !GameControll.GameOver)
		{
			time += Time.deltaTime;
			sevenTime += Time.deltaTime;
			eightTime += Time.deltaTime;
			// time is the gap since the last shot and resets after each spawn; only one level
			// branch runs per frame.
			if(time >= 8 && GameControll.Pass == 3)//第三关
			{
				CreateBulet();
				time = 0;
			}
			else if(time >=3 && GameControll.Pass  == 4)//第四关
			{
				CreateGuided();
				time = 0;
			}
			else if(GameControll.Pass  == 5 && time > 0.5f)//第五关
			{
				CreateGuidedFive();
				time = 0;
			}
			else if (GameControll.Pass  == 6 && time > 0.5f)//第六关
			{
				CreateGuidedFive();
				time = 0;
			}
			else if(GameControll.Pass == 7 )
			{
				// Level 7 fires every 0.5 s while sevenTime is under 1.5 s, then rests until 5 s.
				// time keeps growing during the rest, so the first shot of each later burst fires
				// at once.
				if(sevenTime <1.5f)
				{
					if(time >= 0.5f)
					{
						CreateGuideSeven();
						time = 0;
					}
				}
				else if (sevenTime >5)
				{
					sevenTime = 0;
				}
				
			}
			else if(GameControll.Pass == 8)
			{
				// Level 8 fires every 0.3 s for 1.8 s, which gives about six shots and one full
				// spread, then rests until 3 s. Resetting eightStep restarts the spread at the same
				// point each burst.
				if(eightTime <=1.8)
				{
					if(time >= 0.3f)
					{
						CreateGuideEight();
						time = 0;
					}
				}
				else if (eightTime >3)
				{
					eightTime = 0;
					eightStep =0;
				}
				
			}
			
			
			
			
		}
	}
	
	
	
	
	/// <summary>
	/// Eight bullets at x = -3 to 4, half a unit below Camara.BGHeight, each turned 180° about z.
	/// </summary>
	void CreateBulet()
	{
		if(!MainGameControll.IsMainGamePause)
		{
			
			Guided.Spawn(new Vector3(0,Camara.BGHeight -0.5f ,0)).transform.eulerAngles =new Vector3(0,0,180); 
			Guided.Spawn(new Vector3(1,Camara.BGHeight -0.5f ,0)).transform.eulerAngles =new Vector3(0,0,180);
			Guided.Spawn(new Vector3(2,Camara.BGHeight -0.5f ,0)).transform.eulerAngles =new Vector3(0,0,180);
			Guided.Spawn(new Vector3(3,Camara.BGHeight -0.5f ,0)).transform.eulerAngles =new Vector3(0,0,180);	
			
			Guided.Spawn(new Vector3(-1,Camara.BGHeight -0.5f ,0)).transform.eulerAngles =new Vector3(0,0,180); 
			Guided.Spawn(new Vector3(-2,Camara.BGHeight -0.5f ,0)).transform.eulerAngles =new Vector3(0,0,180);
			Guided.Spawn(new Vector3(-3,Camara.BGHeight -0.5f ,0)).transform.eulerAngles =new Vector3(0,0,180);
			Guided.Spawn(new Vector3(4,Camara.BGHeight -0.5f ,0)).transform.eulerAngles =new Vector3(0,0,180);	
		}
	}
	void CreateGuided()
	{
		if(!MainGameControll.IsMainGamePause)
		{
			// Four bullets stacked 0.3 to 1.8 units above the boss, tagged BossBulet1 to
			// BossBulet4 from lowest to highest.
			Guided.Spawn(new Vector3 (transform.position. x,transform.position.y+0.3f,transform.position.z)).tag = "BossBulet1";
			Guided.Spawn(new Vector3 (transform.position. x,transform.position.y+0.8f,transform.position.z)).tag = "BossBulet2";
			Guided.Spawn(new Vector3 (transform.position. x,transform.position.y+1.3f,transform.position.z)).tag = "BossBulet3";
			Guided.Spawn(new Vector3 (transform.position. x,transform.position.y+1.8f,transform.position.z)).tag = "BossBulet4";
			
		}
	}
	void CreateGuidedFive()
	{
		if(!MainGameControll.IsMainGamePause)
		{
			Guided.Spawn(transform.position);
			
		}
	}
	void CreateGuideSeven()
	{
		if(!MainGameControll.IsMainGamePause)
		{
			
			
			Guided.Spawn(new Vector3(transform.position.x -0.5f,transform.position.y ,transform.position.z));
			
		}
	}
	void CreateGuideEight()
	{
		if(!MainGameControll.IsMainGamePause)
		{
			eightStep++;
			// Cycles through six offsets. Steps 1 to 3 go 0.2 left of the boss at y, y + 0.3 and y
			// − 0.3; steps 4, 5 and 0 (mod 6) go 0.2 right in the same order.
			if(eightStep%6 == 1)
			{
				Guided.Spawn(new Vector3(transform.position.x -0.2f,transform.position.y ,transform.position.z));
			}
			else if (eightStep%6 == 2)
			{
				Guided.Spawn(new Vector3(transform.position.x -0.2f,transform.position.y +0.3f,transform.position.z));
			}
			else if (eightStep%6 == 3)
			{
				Guided.Spawn(new Vector3(transform.position.x -0.2f,transform.position.y -0.3f ,transform.position.z));
			}
			else if (eightStep%6 == 4)
			{
				Guided.Spawn(new Vector3(transform.position.x + 0.2f ,transform.position.y ,transform.position.z));
			}
			else if (eightStep%6 == 5)
			{
				Guided.Spawn(new Vector3(transform.position.x+ 0.2f,transform.position.y +0.3f,transform.position.z));
			}
			else if (eightStep%6 == 0)
			{
				Guided.Spawn(new Vector3(transform.position.x + 0.2f,transform.position.y -0.3f ,transform.position.z));
			}
			
		}
	}
	
	
	
}
