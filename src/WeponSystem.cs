/*
 * Fires pooled bullets from the Pao transform on a fixed timer. Update adds up frame time and,
 * about every 0.18 seconds while the main game isn't paused, calls CreateBulet. CreateBulet spawns
 * as many bullets as the tank's Shot value asks for and plays the ball clip. Start has to build
 * the pool before any bullet spawns from it.
 */
using UnityEngine;

public class WeponSystem : MonoBehaviour {
	public BuletControll Pretab;
	/// <summary>
	/// Seconds since the last firing attempt, which Update sets back to zero after each one.
	/// </summary>
	public float time;
	public Transform Target;
	public Transform Pao;
	public AudioClip ball;

	void Start () {
		Pretab.CreatePool();
		time = 0.0f;
	}
	
	void Update () {
		time += Time.deltaTime;
		// It waits for more than 0.18 seconds, so at 60 frames per second (about 0.0167 s each)
		// the eleventh frame fires, since 11 × 0.0167 ≈ 0.183. During a pause the time keeps
		// growing, so the first frame after the pause fires at once.
		if(time>0.18f&&!MainGameControll.IsMainGamePause){
			CreateBulet ();
			time = 0.0f;
		}
	}

	void CreateBulet(){
		// After game over nothing spawns and no sound plays, but Update still resets the timer.
		if(!GameControll.GameOver)
		{
			// Shot values 2, 3, 5 and 7 spawn that many bullets. Any other value, or IsCreate
			// being false, spawns none but still plays the sound.
			if(MainGameControll.IsCreate&&PropertySceneControll.tank.Shot==2)
			{
				// Every bullet in a volley starts at the same point, the Pao position, and draws
				// with sorting order 7.
				Pretab.Spawn(new Vector3(Pao.transform.position.x,Pao.transform.position.y,Pao.transform.position.z)).GetComponent<tk2dSprite>().SortingOrder = 7;
				Pretab.Spawn(new Vector3(Pao.transform.position.x,Pao.transform.position.y,Pao.transform.position.z)).GetComponent<tk2dSprite>().SortingOrder = 7;
			}
			else if(MainGameControll.IsCreate&&PropertySceneControll.tank.Shot==3)
			{
				Pretab.Spawn(new Vector3(Pao.transform.position.x,Pao.transform.position.y,Pao.transform.position.z)).GetComponent<tk2dSprite>().SortingOrder = 7;
				Pretab.Spawn(new Vector3(Pao.transform.position.x,Pao.transform.position.y,Pao.transform.position.z)).GetComponent<tk2dSprite>().SortingOrder = 7;
				Pretab.Spawn(new Vector3(Pao.transform.position.x,Pao.transform.position.y,Pao.transform.position.z)).GetComponent<tk2dSprite>().SortingOrder = 7;
			}
			else if(MainGameControll.IsCreate&&PropertySceneControll.tank.Shot==5)
			{
				Pretab.Spawn(new Vector3(Pao.transform.position.x,Pao.transform.position.y,Pao.transform.position.z)).GetComponent<tk2dSprite>().SortingOrder = 7;
				Pretab.Spawn(new Vector3(Pao.transform.position.x,Pao.transform.position.y,Pao.transform.position.z)).GetComponent<tk2dSprite>().SortingOrder = 7;
				Pretab.Spawn(new Vector3(Pao.transform.position.x,Pao.transform.position.y,Pao.transform.position.z)).GetComponent<tk2dSprite>().SortingOrder = 7;
				Pretab.Spawn(new Vector3(Pao.transform.position.x,Pao.transform.position.y,Pao.transform.position.z)).GetComponent<tk2dSprite>().SortingOrder = 7;
				Pretab.Spawn(new Vector3(Pao.transform.position.x,Pao.transform.position.y,Pao.transform.position.z)).GetComponent<tk2dSprite>().SortingOrder = 7;
			}else if(MainGameControll.IsCreate&&PropertySceneControll.tank.Shot==7)
			{
				Pretab.Spawn(new Vector3(Pao.transform.position.x,Pao.transform.position.y,Pao.transform.position.z)).GetComponent<tk2dSprite>().SortingOrder = 7;
				Pretab.Spawn(new Vector3(Pao.transform.position.x,Pao.transform.position.y,Pao.transform.position.z)).GetComponent<tk2dSprite>().SortingOrder = 7;
				Pretab.Spawn(new Vector3(Pao.transform.position.x,Pao.transform.position.y,Pao.transform.position.z)).GetComponent<tk2dSprite>().SortingOrder = 7;
				Pretab.Spawn(new Vector3(Pao.transform.position.x,Pao.transform.position.y,Pao.transform.position.z)).GetComponent<tk2dSprite>().SortingOrder = 7;
				Pretab.Spawn(new Vector3(Pao.transform.position.x,Pao.transform.position.y,Pao.transform.position.z)).GetComponent<tk2dSprite>().SortingOrder = 7;
				Pretab.Spawn(new Vector3(Pao.transform.position.x,Pao.transform.position.y,Pao.transform.position.z)).GetComponent<tk2dSprite>().SortingOrder = 7;
				Pretab.Spawn(new Vector3(Pao.transform.position.x,Pao.transform.position.y,Pao.transform.position.z)).GetComponent<tk2dSprite>().SortingOrder = 7;
			}
			// The sound plays once for each volley, not once for each bullet.
			EffectMusicController.Instance.Play(ball);
		}
	}
}
