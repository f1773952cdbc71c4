/*
 * Fires enemy bullets from one plane. OnEnable rolls whether this plane shoots at all. Update
 * counts time and fires every 1.5 seconds while the plane is inside the background with a one-unit
 * margin and the game is not paused. CreateEnemyBulet tags each bullet by plane type.
 */
using UnityEngine;

public class EnemyWeponSystem : MonoBehaviour {
	public EnemyBuletControll Pretab;
	public float time;
	public bool IsFire = false;
	/// <summary>
	/// Each plane rolls for itself when enabled. Only a roll of 1 out of 0–5 turns its firing on.
	/// </summary>
	void OnEnable()
	{
		Pretab.CreatePool();
		int roll = Random.Range (0,6);
		if(roll == 0)
		{
			IsFire = false;
		}else if(roll == 1)
		{
			IsFire = true;
		}else if(roll == 2)
		{
			IsFire = false;
		}else if(roll == 3)
		{
			IsFire = false;
		}else if(roll == 4)
		{
			IsFire = false;
		}else if(roll == 5)
		{
			IsFire = false;
		}
	}
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		// time is not reset on enable, so a plane that is enabled again carries over its earlier
		// count.
		time += Time.deltaTime;
		if(IsFire && (time>=1.5f))
		{
			if((transform.position.x<1000) && (transform.position.x<Camara.BGright -1) && (transform.position.x > Camara.BGleft +1) && !MainGameControll.IsMainGamePause)
			{
				CreateEnemyBulet();
				time = 0;
			}
		}
	}
	void CreateEnemyBulet()
	{
		if(!GameControll.GameOver)
		{
			if(tag == "helicopter")
			{
				Pretab.Spawn(transform.position).tag ="helicopterbulet";
			}else if(tag == "fighterplane")
			{
				// Fighter bullets are tagged by heading. A plane with neither heading gets no
				// bullet, although Update still resets time.
				if(gameObject.GetComponent<EnemyControll>().direction == Vector3.right)
				{
					Pretab.Spawn(new Vector3(transform.position.x,transform.position.y,transform.position.z)).tag ="rightfighterbulet";
				}else if(gameObject.GetComponent<EnemyControll>().direction == Vector3.left)
				{
					Pretab.Spawn(new Vector3(transform.position.x,transform.position.y,transform.position.z)).tag ="leftfighterbulet";
				}
			}else if(tag == "BallPlane")
			{
				Pretab.Spawn(transform.position).tag ="BallPlanebulet";
			}else if(tag =="redPlane")
			{
				Pretab.Spawn(transform.position).tag ="redPlanebulet";
			}
		}
	}
}
