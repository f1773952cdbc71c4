/*
 * Spawns enemy planes on a timer. Update picks the interval from the game state and adds up frame
 * time. CreateEnemy puts a randomly chosen plane type at a random height one unit outside the left
 * or right background edge, and EnemyControll then sets the plane's heading from that position.
 */
using UnityEngine;
using System.Timers;

public class EnemyManger : MonoBehaviour {
	public EnemyControll EnemyPretab;
	public float time;
	public float timescale;
	void OnEnable()
	{
	}
	// Use this for initialization
	void Start () {
		time = 0;
		if(GameControll.Pass == 1)
		{
			timescale = 1f;
		}else
		{
			timescale = 0.7f;
		}
		EnemyPretab.CreatePool();
	}
	
	// Update is called once per frame
	void Update () {
		// The interval is in seconds: 0.1 during rapid kill, 1 on Pass 1 and 0.7 otherwise.
		if(GameControll.RaipidKill)//如果游戏处于快速杀敌时间
			{
				timescale = 0.1f;
			}else if(!GameControll.RaipidKill)
		 {
				if(GameControll.Pass == 1)
				{
					timescale = 1f;
				}else
				{
					timescale = 0.7f;
				}
		}
		time += Time.deltaTime;
		// The timer keeps counting while the game is paused, so a spawn follows on the first
		// unpaused frame.
		if(time >= timescale && !MainGameControll.IsMainGamePause)
		{
			CreateEnemy();
			time = 0;
		}
	}
	void CreateEnemy()
	{
		if(MainGameControll.IsCreate && !GameControll.GameOver)
		{
			int side = Random.Range(0,2);
			if(side == 0)
			{
				// Each of the four types has a one-in-four chance.
				int kind = Random.Range(0,4);
				if(kind == 0)
				{
					// Random.Range(0,28) returns an integer from 0 to 27, so heights run from 0.0
					// to 2.7 in steps of 0.1.
					EnemyPretab.Spawn(new Vector3(Camara.BGleft - 1,Random.Range(0,28)/10f,0)).tag = "helicopter";//左边出现的右边方向的飞机
				}else if(kind == 1)
				{
					EnemyPretab.Spawn(new Vector3(Camara.BGleft - 1,Random.Range(0,28)/10f,0)).tag = "fighterplane";//左边出现的右边方向的飞机
				}else if(kind == 2)
				{
					EnemyPretab.Spawn(new Vector3(Camara.BGleft - 1,Random.Range(0,28)/10f,0)).tag = "BallPlane";//左边出现的右边方向的飞机
				}else if(kind == 3)
				{
					EnemyPretab.Spawn(new Vector3(Camara.BGleft - 1,Random.Range(0,28)/10f,0)).tag = "redPlane";//左边出现的右边方向的飞机
				}
			}else if(side == 1)
			{
				int kind = Random.Range(0,4);
				if(kind == 0)
				{
					EnemyPretab.Spawn(new Vector3(Camara.BGright +1,Random.Range(0,28)/10f,0)).tag = "helicopter";//右边出现的左边方向的飞机
				}else if(kind == 1)
				{
					EnemyPretab.Spawn(new Vector3(Camara.BGright +1,Random.Range(0,28)/10f,0)).tag = "fighterplane";//右边出现的左边方向的飞机
				}else if(kind == 2)
				{
					EnemyPretab.Spawn(new Vector3(Camara.BGright +1,Random.Range(0,28)/10f,0)).tag = "BallPlane";//右边出现的左边方向的飞机
				}else if(kind == 3)
				{
					EnemyPretab.Spawn(new Vector3(Camara.BGright + 1,Random.Range(0,28)/10f,0)).tag = "redPlane";//右边出现的左边方向的飞机
				}
			}
			}			
	}
}
