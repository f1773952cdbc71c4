/*
 * Runs one enemy plane: it moves the plane sideways, takes hits from bullets, guided shots,
 * lightning and the kill zone, and plays its death. OnEnable sets speed and heading on every
 * enable, Start sets hit points by tag, and Update moves the plane and removes it after the
 * explosion or once it leaves the screen. Kills feed static counters in GameControll and
 * MainGameControll, and 50 counted kills can switch the game into rapid-kill mode.
 */
using UnityEngine;

public class EnemyControll : MonoBehaviour {
	public float Speed;
	public Vector3 direction;
	public float HP;
	public GoldControll Pretab;
	public tk2dSprite Black;
	public tk2dSprite doubleHit;
	public tk2dSpriteAnimator enemyAnimator;
	public bool Isdie;
	public int n;
	public AudioClip destroy;
	void OnEnable () {
		n = 0;
		Isdie = false;
		// When paused, neither branch runs, so Speed and the weapon keep their earlier state.
		// Rapid-kill planes fly three times as fast, never fire and die from one hit.
		if(!GameControll.RaipidKill && ! MainGameControll.IsMainGamePause)
		{
			Speed = 3f;
			GetComponent<EnemyWeponSystem>().enabled = true;
		}else if(GameControll.RaipidKill && ! MainGameControll.IsMainGamePause)
		{
			Speed = 9f;
			GetComponent<EnemyWeponSystem>().enabled = false;
			HP =1;
		}	
		// A plane spawned left of x=0 flies right with its sprite mirrored, and one spawned right
		// of 0 flies left. At exactly 0 the previous direction is kept.
		if(transform.position.x<0)
		{
			direction = Vector3.right;
			GetComponent<tk2dSprite>().scale = new Vector3(-1,1,0);
		}else if(transform.position.x>0)
		{
			GetComponent<tk2dSprite>().scale = new Vector3(1,1,0);
			direction = Vector3.left;
		}		
	}
	// Use this for initialization
	void Start () {
		enemyAnimator = GetComponent<tk2dSpriteAnimator>();
		if(!GameControll.RaipidKill)
		{
			if(tag == "helicopter")
			{
				GetComponent<tk2dSprite>().SetSprite("helicopter");
				// Hit points grow by one per level: a helicopter on Pass 3 gets 5 + 3 = 8.
				HP = 5 + 1*GameControll.Pass;
			}else if(tag == "fighterplane")
			{
				GetComponent<tk2dSprite>().SetSprite("fighterPlane");
				HP = 6 + 1*GameControll.Pass;
			}else if(tag == "BallPlane")
			{
				GetComponent<tk2dSprite>().SetSprite("BallPlane");
				HP = 4 + 1*GameControll.Pass;
			}else if(tag == "redPlane")
			{
				GetComponent<tk2dSprite>().SetSprite("redPlane");
				HP = 3 + 1*GameControll.Pass;
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Resetting to white every frame makes the red hit tint from OnTriggerEnter2D last a
		// single frame.
		GetComponent<tk2dSprite>().color = Color.white;
		if(transform.position.x<1000)
		{
			if(!MainGameControll.IsMainGamePause)
			{
				// The step uses a fixed 0.016 rather than deltaTime, so speed is per frame: at
				// Speed 3 the plane moves 0.048 units each frame.
				transform.Translate(Speed*direction*0.016f);
			}else if(MainGameControll.IsMainGamePause)
			{
				transform.Translate(Speed*Vector3.zero*0.016f);
			}
		}
		if(GameControll.IsBoss)
		{
			doubleHit.gameObject.SetActive(false);
		}
		if(Isdie)
		{
			if(!GetComponent<tk2dSpriteAnimator>().IsPlaying("PlaneBom"))
			{
				if(transform.position.x<1000)
				{
				Destroy(gameObject);
				}

			}			
		}
		if(GameControll.RaipidKill)
		{
			Speed = 9f;
		}
		Return();
	}
	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.tag == "Bulet" || other.tag == "TankHuide")
		{
			if(other.tag == "Bulet")
			{
				GetComponent<tk2dSprite>().color = Color.red;
				// A bullet costs one hit point and a guided shot two, so a Pass 1 helicopter with
				// 6 HP needs six bullets or three guided hits.
				HP --;
				other.GetComponent<tk2dSpriteAnimator>().Play("BuletBom");
				other.GetComponent<BuletControll>().IsDie = true;
			}else if(other.tag == "TankHuide")
			{
				HP --;
				HP--;
				other.GetComponent<tk2dSpriteAnimator>().Play("PlaneBom");
				if(other.name == "TankGuide(Clone)")
				{
					other.GetComponent<TankGuideControll>().die = true;
				}else if(other.name == "MiddleTankGuide(Clone)")
				{
					other.GetComponent<MiddleGuideControll>().die = true;
				}			
			}
			if(HP <= 0)
			{
				EffectMusicController.Instance.Play(destroy);
				
				GetComponent<tk2dSprite>().color = new Color(1,1,1);
				GetComponent<EnemyWeponSystem>().enabled = false;
				enemyAnimator.Play();
				Isdie = true;
				Speed = 0;
				GetComponent<PolygonCollider2D>().enabled = false;
				MainGameControll.DiePlane ++;
				iTween.ScaleFrom(doubleHit.gameObject,iTween.Hash("x",1.3f,"y",1.3f,"time",0.2f));
				Pretab.Spawn(new Vector3(transform.position.x,transform.position.y,transform.position.z));
				// Kills during rapid kill are not counted, so the 50-kill switch comes only from
				// normal play, and only while more than three seconds remain before GameTime.
				if(!GameControll.RaipidKill)
				{
					GameControll.NumDie ++;
				}
				if(GameControll.NumDie >= 50 && GameControll.time<GameControll.GameTime -3)
				{
					Black.gameObject.SetActive(true);
					GameControll.RaipidKill = true;
					Time.timeScale = 1.5f;
					GameControll.NumDie = 0;
				}
				
			}	
		}
		else if(other.tag == "Lighting")
		{
			// Lightning destroys the plane at once, whatever its hit points, and then runs the
			// same death and counter steps as a lethal hit.
			EffectMusicController.Instance.Play(destroy);
			GetComponent<tk2dSprite>().color = new Color(1,1,1);
			GetComponent<EnemyWeponSystem>().enabled = false;
			enemyAnimator.Play();
			Isdie = true;
			Speed = 0;
			GetComponent<PolygonCollider2D>().enabled = false;
			MainGameControll.DiePlane ++;
			iTween.ScaleFrom(doubleHit.gameObject,iTween.Hash("x",1.3f,"y",1.3f,"time",0.2f));
			Pretab.Spawn(new Vector3(transform.position.x,transform.position.y,transform.position.z));
			if(!GameControll.RaipidKill)
			{
				GameControll.NumDie ++;
			}
			if(GameControll.NumDie >= 50 && GameControll.time<GameControll.GameTime -3)
			{
				Black.gameObject.SetActive(true);
				GameControll.RaipidKill = true;
				Time.timeScale = 1.5f;
				GameControll.NumDie = 0;
			}
		}		
	}
	void OnTriggerStay2D(Collider2D other)
	{
		if(other.tag == "DieGameObject")
		{
			// The kill zone also destroys the plane, but it adds nothing to NumDie and plays no
			// ScaleFrom pulse.
			EffectMusicController.Instance.Play(destroy);
			GetComponent<tk2dSprite>().color = new Color(1,1,1);
			GetComponent<EnemyWeponSystem>().enabled = false;
			enemyAnimator.Play();
			Isdie = true;
			Speed = 0;
			GetComponent<PolygonCollider2D>().enabled = false;
			MainGameControll.DiePlane++;
			Pretab.Spawn (new Vector3(transform.position.x,transform.position.y,transform.position.z));
		}		
	}
	void Return()
	{
		if(transform.position.x<Camara.BGleft-3 || transform.position.x > Camara.BGright+3)
		{
			if(transform.position.x<1000)
			{
				Destroy(gameObject);
			}
		}
	}
}
