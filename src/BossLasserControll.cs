/*
 * Drives a boss laser: on enable it starts both sprites' default animations, and when a tank
 * collider enters its trigger it drops the BossLasertou sprite under that tank and takes 0.5 from
 * the shared tank HP.
 */
using UnityEngine;

public class BossLasserControll : MonoBehaviour {
	public tk2dSprite BossLaser;
	public tk2dSpriteAnimator BossLaserAnimator;
	public tk2dSprite BossLasertou;
	public tk2dSpriteAnimator BossLasertouAnimator;
	public float time;
	// Use this for initialization

	void OnEnable () 
	{
		BossLaserAnimator = BossLaser.GetComponent<tk2dSpriteAnimator>();
		BossLasertouAnimator = BossLasertou.GetComponent<tk2dSpriteAnimator>();
		BossLaserAnimator.Play();
		BossLasertouAnimator.Play();

	
	}
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update () 
	{

	}
	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.name == "Tank" ||other.name == "MiddleTank" ||other.name == "HightTank")
		{

			// Keeps x and z and sets y 0.5 below the tank, e.g. a tank at y 2 puts it at 1.5.
			BossLasertou.transform.position = new Vector3(BossLasertou.transform.position.x, other.transform.position.y-0.5f, BossLasertou.transform.position.z);
			if(!MainGameControll.IsMainGamePause && !GameControll.GameOver)
			{
				
					TankControll.NumHP = TankControll.NumHP - 0.5f;
			}			

		}

	}
}
