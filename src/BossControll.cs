/*
 * Drives one level's boss from entry to defeat. OnEnable picks its sprite, tag, start position and
 * health from GameControll.Pass and turns every weapon off. Update moves the boss into place, then
 * sets the shared Isyuan flag, enables its weapons and health bar, and patrols it sideways between
 * two edge triggers. Trigger callbacks lower bossHP, HPControll redraws the thirteen-segment bar
 * from it, and BomControll plays the explosion once when health runs out. The boss then sinks, and
 * when it falls below the background Update ends the game and shows the game-over screen.
 */
using UnityEngine;
using System.Collections;

public class BossControll :  MonoBehaviour {
	public float Speed;
	public GameObject LeftWeponSystem;
	public GameObject MiddleWeponSystem;
	public GameObject RightWeponSystem;
	/// <summary>
	/// Set once the boss reaches its fighting position; until then hits and edge triggers are
	/// ignored. It is static, so all instances share it.
	/// </summary>
	public static bool Isyuan = false;
	public GameObject Left;
	public GameObject Right;
	/// <summary>
	/// Seconds since arrival. It serves the 3 s patrol delay and the level 5 and level 8 cycles.
	/// </summary>
	public float time ;
	public float fivetime;
	/// <summary>
	/// HP[12] drains first and is drawn at half width when full; HP[0] drains last.
	/// </summary>
	public tk2dClippedSprite[] HP = new tk2dClippedSprite[13];
	public tk2dSprite BossHP;
	public float bossHP;
	/// <summary>
	/// realHP keeps the starting health, so the bar and the smoke threshold are fractions of it.
	/// </summary>
	public float realHP;
	/// <summary>
	/// Index, counted down from HP[12], of the segment being drained; static.
	/// </summary>
	public static int n;
	public tk2dSpriteAnimator Bom1,Bom2,Bom3;
	public tk2dSprite Spritebom1,Spritebom2,Spritebom3;
	private float pauseScale;
	public  tk2dSpriteCollectionData Collection3;
	public tk2dSpriteCollectionData Collection;
	public GameObject GameOverScene;
	/// <summary>
	/// Set by BomControll on the first lethal hit. It stops the explosion from replaying and arms
	/// the game-over check.
	/// </summary>
	public static bool Die;
	public tk2dSprite BlackSprite;
	public AudioClip bomb;
	public AudioClip destroy;
	public ParticleSystem yan;
	public tk2dUIItem WeponSystem;
	public tk2dUIItem Pause;
	public tk2dUIItem Skill1;
	public tk2dUIItem Skill2;
	public tk2dUIItem Skill3;
	public tk2dSprite BossLaser1;
	public tk2dSprite BossLaser2;
	public float ninetime;
	/// <summary>
	/// Runs on every enable, so each fight restarts from these values, including the statics
	/// Isyuan, n and Die.
	/// </summary>
	void  OnEnable (){//初始化参数
		pauseScale =1;
		yan.renderer.sortingLayerName = "yanwu";
		yan.gameObject.SetActive(false);
		Isyuan = false;
		Speed = 2;
		time = 0;
		fivetime=0;

		n = 0;
		Die = false;
		//根据Pass设置怪物的皮肤
		if(GameControll.Pass<=5)
		{
			// Passes up to 5 and above 8 use Collection, and passes 6 to 8 use Collection3; the
			// sprite names set below must exist in the chosen collection.
			GetComponent<tk2dSprite>().Collection=Collection;
		}
		else if(GameControll.Pass>5&&GameControll.Pass<=8)
		{
			GetComponent<tk2dSprite>().Collection=Collection3;
		}
		else if(GameControll.Pass>8)
		{
			GetComponent<tk2dSprite>().Collection=Collection;
		}
		// Edge markers sit half a unit inside the background edges.
		Left.transform.position = new Vector3(Camara.BGleft+0.5f,0,0);
		Right.transform.position = new Vector3(Camara.BGright - 0.5f,0,0);
		// Zero scale hides the explosion sprites until BomControll sets them to 1.
		Spritebom1.GetComponent<tk2dSprite>().scale =new  Vector3(0,0,1);
		Spritebom2.GetComponent<tk2dSprite>().scale =new  Vector3(0,0,1);
		Spritebom3.GetComponent<tk2dSprite>().scale =new  Vector3(0,0,1);		
		// Weapons stay off during entry; Update enables each tag's set on arrival.
		LeftWeponSystem.GetComponent<BossWeponSystem>().enabled = false;
		MiddleWeponSystem.GetComponent<BossWeponSystem>().enabled = false;
		RightWeponSystem.GetComponent<BossWeponSystem>().enabled = false;
		GetComponent<BossGuidedSystem>().enabled = false;


		Bom1 = Spritebom1.GetComponent<tk2dSpriteAnimator>();
		Bom2 = Spritebom2.GetComponent<tk2dSpriteAnimator>();
		Bom3 = Spritebom3.GetComponent<tk2dSpriteAnimator>();
		// Each branch's tag selects the entry path and weapons in Update. bossHP starts equal to
		// realHP, so the bar is drawn full.
		if(GameControll.Pass ==1)
		{
			GetComponent<tk2dSprite>().SetSprite("怪物1");
			tag = "Boss1";
			transform.localPosition = new Vector3(13,1.3f,0);
			bossHP = 1300;	
			realHP = 1300;

		}
		else if(GameControll.Pass ==2)
		{
			GetComponent<tk2dSprite>().SetSprite("怪物2");
			tag = "Boss2";
			bossHP =1500;	
			realHP = 1500;
			transform.localPosition = new Vector3(0,9,0);
			transform.localScale = new Vector3(1,-1,1);
			LeftWeponSystem.transform.localPosition = new Vector3(-0.6f,0,-0.04f);
			RightWeponSystem.transform.localPosition = new Vector3(0.6f,0,-0.04f);
			GetComponent<tk2dSprite>().scale = new Vector3(1.5f,1,1);
		}
		else if(GameControll.Pass ==3)
		{
			GetComponent<tk2dSprite>().SetSprite("怪物3");
			tag = "Boss3";
			bossHP = 1800;	
			realHP = 1800;
			transform.localPosition = new Vector3(0,9,0);
		}
		else if(GameControll.Pass ==4)
		{
			GetComponent<tk2dSprite>().SetSprite("怪物4");
			transform.localPosition = new Vector3(0,9,0);
			transform.localScale = new Vector3(0.7f,0.7f,1);
			bossHP = 2500;	
			realHP = 2500;
			LeftWeponSystem.transform.localPosition = new Vector3(1.2f,0.8f,0);
			tag = "Boss4";
		}
		else if(GameControll.Pass ==5)
		{
			GetComponent<tk2dSprite>().SetSprite("怪物5");
			transform.position = new Vector3(0,9,0);
			tag = "Boss5";
			bossHP = 2800;
			realHP = 2800;
			LeftWeponSystem.transform.localPosition= new Vector3(-0.9f,-0.5f,0);
			RightWeponSystem.transform.localPosition= new Vector3(0.9f,-0.5f,0);	
		}
		else if(GameControll.Pass ==6)
		{
			GetComponent<tk2dSprite>().SetSprite("怪物6");
			transform.position = new Vector3(0,9,0);
			MiddleWeponSystem.transform.localPosition = new Vector3(0,-0.25f,-1);
			tag = "Boss6";
			bossHP = 3000;	
			realHP = 3000;
		}
		else if(GameControll.Pass ==7)
		{
			GetComponent<tk2dSprite>().SetSprite("怪物7");
			transform.position = new Vector3(0,9,0);
			LeftWeponSystem.transform.localPosition = new Vector3(-2.5f,-1.2f,-0.04f);
			MiddleWeponSystem.transform.localPosition = new Vector3(-1.5f,-1.2f,-0.04f);
			RightWeponSystem.transform.localPosition = new Vector3(-0.5f,-1.2f,-0.04f);
			tag = "Boss7";
			bossHP = 3300;	
			realHP = 3300;
		}
		else if(GameControll.Pass ==8)
		{
			GetComponent<tk2dSprite>().SetSprite("怪物8");
			tag = "Boss8";
			transform.position = new Vector3(0,9,0);
			bossHP = 3500;	
			realHP = 3500;
		}
		else if(GameControll.Pass ==9)
		{
			// Levels 9 and 10 reuse the first two bosses' sprites, tags and entries with 4000
			// health.
			GetComponent<tk2dSprite>().SetSprite("怪物1");
			tag = "Boss1";
			transform.position =new  Vector3(13,1.3f,0);
			bossHP =4000;
			realHP = 4000;
		}
		else if(GameControll.Pass == 10)
		{
			GetComponent<tk2dSprite>().SetSprite("怪物2");
			tag = "Boss2";
			transform.position =new  Vector3(0,9,0);
			transform.localScale = new Vector3(1,-1,1);
			LeftWeponSystem.transform.localPosition = new Vector3(-0.6f,0,-0.04f);
			RightWeponSystem.transform.localPosition = new Vector3(0.6f,0,-0.04f);
			GetComponent<tk2dSprite>().scale = new Vector3(1.5f,1,1);
			bossHP =4000;
			realHP = 4000;
		}
		Bom1 = Spritebom1.GetComponent<tk2dSpriteAnimator>();
		Bom2 = Spritebom2.GetComponent<tk2dSpriteAnimator>();
	   
	}
	void  Start (){
	}
	void  Update (){
		// pauseScale multiplies every Translate in this script, so the pause flag halts movement.
		// Rotation is forced to identity, which keeps Translate's local axes on the world axes.
		if(MainGameControll.IsMainGamePause)
		{
			pauseScale=0;
			transform.rotation=Quaternion.identity;
		}
		else
		{
			pauseScale=1;
			transform.rotation=Quaternion.identity;
		}

		// Until damage is taken, every segment is drawn full.
		if(bossHP == realHP)
		{
			for (int i = 0; i < 12; i++)
			{
				HP[i].GetComponent<tk2dClippedSprite>().ClipRect = new Rect(0,0,1,1);
			}
			HP[12].GetComponent<tk2dClippedSprite>().ClipRect = new Rect(0,0,0.5f,1);
		}
		if(TankControll.NumHP <=0)
		{
			yan.gameObject.SetActive(false);
		}
		if(!GameControll.GameOver)
		{
			// Boss1 slides left 0.048 units per frame (3 × 0.016) until x is within 0.1 of zero;
			// other tags drop from y = 9 until |y| ≤ 1.4. Arrival sets Isyuan, and the !Isyuan
			// checks make it happen once.
			if(tag == "Boss1" )
			{
				if(GameControll.IsBoss &&Mathf.Abs(transform.position.x )>=0.1f)
				{
					if(GameControll.Pass ==1 ||GameControll.Pass ==9 )
					{
						if(!Isyuan)
						{
							transform.Translate(3*Vector3.left*0.016f*pauseScale);
						}
					}
				}
				else if (GameControll.IsBoss&&Mathf.Abs(transform.position.x )<0.1f )
				{
					if(GameControll.Pass ==1 ||GameControll.Pass ==9 )
					{
						if(!Isyuan)
						{
							Isyuan =true;
							LeftWeponSystem.GetComponent<BossWeponSystem>().enabled =true;
							MiddleWeponSystem.GetComponent<BossWeponSystem>().enabled =true;
							RightWeponSystem.GetComponent<BossWeponSystem>().enabled =true;
							BossHP.gameObject.SetActive(true);
						}
					}
				}
			}
			else if(tag =="Boss3"||tag=="Boss4"||tag=="Boss5"||tag=="Boss6"||tag=="Boss2"||tag=="Boss7"||
				tag=="Boss8"||tag=="Boss9")
			{
				if(GameControll.IsBoss&&Mathf.Abs(transform.position.y) >1.4f&&!Isyuan)
				{
					transform.Translate(3*Vector3.down*0.016f*pauseScale);
				}
				else if(GameControll.IsBoss&&Mathf.Abs(transform.position.y) <=1.4f&&!Isyuan)
				{
					Isyuan =true;
					// Every tag in this branch also enables the guided system below.
					if(tag =="Boss3")
					{
						LeftWeponSystem.GetComponent<BossWeponSystem>().enabled =true;
						MiddleWeponSystem.GetComponent<BossWeponSystem>().enabled =true;
						RightWeponSystem.GetComponent<BossWeponSystem>().enabled =true;

					}
					else if(tag =="Boss4")
					{
						LeftWeponSystem.GetComponent<BossWeponSystem>().enabled =true;
						MiddleWeponSystem.GetComponent<BossWeponSystem>().enabled =true;
					}
					else if(tag =="Boss6")
					{
						MiddleWeponSystem.GetComponent<BossWeponSystem>().enabled =true;
					}
					else if(tag =="Boss2"||tag =="Boss10")
					{
						LeftWeponSystem.GetComponent<BossWeponSystem>().enabled =true;
						RightWeponSystem.GetComponent<BossWeponSystem>().enabled =true;
					}
					else if(tag =="Boss7")
					{
						LeftWeponSystem.GetComponent<BossWeponSystem>().enabled =true;
						RightWeponSystem.GetComponent<BossWeponSystem>().enabled =true;
						MiddleWeponSystem.GetComponent<BossWeponSystem>().enabled =true;
					}
					else if(tag =="Boss8")
					{
						MiddleWeponSystem.GetComponent<BossWeponSystem>().enabled =true;
						LeftWeponSystem.GetComponent<BossWeponSystem>().enabled =true;
						RightWeponSystem.GetComponent<BossWeponSystem>().enabled =true;

						if(!MainGameControll.IsMainGamePause && !GameControll.GameOver)
						{
							ninetime += Time.deltaTime;
							if(ninetime >8 && ninetime<14)
							{
								BossLaser1.gameObject.SetActive(true);
								BossLaser2.gameObject.SetActive(true);

							}
							else if(ninetime>=14)
							{
								BossLaser1.gameObject.SetActive(false);
								BossLaser2.gameObject.SetActive(false);

								ninetime = 0;
							}
						}
					}
					else if(tag =="Boss9")
					{
						LeftWeponSystem.GetComponent<BossWeponSystem>().enabled =true;
						RightWeponSystem.GetComponent<BossWeponSystem>().enabled =true;
						MiddleWeponSystem.GetComponent<BossWeponSystem>().enabled =true;
					}
					GetComponent<BossGuidedSystem>().enabled = true;

					BossHP.gameObject.SetActive(true);

				}
			}

		}

		// With 1300 starting health, the smoke appears once bossHP is under about 433.3, as long
		// as the tank lives.
		if(bossHP < realHP /3 &&TankControll.NumHP > 0)
		{
			yan.gameObject.SetActive(true);
		}

		if(GameControll.IsBoss)
		{
			HPControll();
		}

		// Update Speed
		if(Isyuan &&bossHP >0)
		{

			// Patrol starts 3 s after arrival. Speed starts at 2, so the first move is rightward.
			time += Time.deltaTime;
			if(time >3)
			{
				// pauseScale is 0 while paused, so movement stops without touching Speed. Direction flips
				// when the Left and Right edge triggers set Speed to +2 or -2.
				transform.Translate(Vector3.right	*Speed*0.016f*pauseScale);
			}
		}
		// Level 5 turns the side weapons on before 4 s and off until 7 s, then resets time. That
		// reset also restarts the patrol delay, so the boss moves only between 3 and 7 s of each
		// cycle.
		if(Isyuan &&GameControll.Pass == 5)
		{
			if(time<4)
			{
				LeftWeponSystem.GetComponent<BossWeponSystem>().enabled =true;
				RightWeponSystem.GetComponent<BossWeponSystem>().enabled =true;
			}
			else if(time>=4 &&time<7)
			{
				LeftWeponSystem.GetComponent<BossWeponSystem>().enabled =false;
				RightWeponSystem.GetComponent<BossWeponSystem>().enabled =false;
			}
			else if(time>=7)
			{
				time =0;
			}
			if(Isyuan &&GameControll.Pass == 5)
			{
				// A separate 5.7 s cycle keeps the guided system on for 3.7 s and off for 2 s.
				fivetime += Time.deltaTime;
				if(fivetime < 3.7f)
				{
					GetComponent<BossGuidedSystem>().enabled = true;
				}
				else if (fivetime >= 3.7f&&fivetime<5.7f)
				{
					GetComponent<BossGuidedSystem>().enabled = false;
				}
				else if (fivetime >= 5.7f)
				{
					fivetime =0;
				}
			}
		}
			if(!MainGameControll.IsMainGamePause && !GameControll.GameOver )
			{
				// The lasers and their tou children show while time is in (5, 10], then hide and
				// reset time. With bossHP above 0 the patrol block also adds a delta, so time
				// advances twice per frame here.
				if(Isyuan && GameControll.Pass ==8)
				{
					time += Time.deltaTime;
					if(time > 5 && time <= 10)
					{
						GetChild(GetComponent<Transform>(),"Laseer1").gameObject.SetActive(true);
						GetChild(GetChild( GetComponent<Transform>(),"Laseer1" ), "tou").gameObject.SetActive(true);
						GetChild(GetComponent<Transform>(),"Lasser2").gameObject.SetActive(true);
						GetChild(GetChild( GetComponent<Transform>(),"Lasser2" ), "tou").gameObject.SetActive(true);
					}
					else if(time >10)
					{
						GetChild(GetComponent<Transform>(),"Laseer1").gameObject.SetActive(false);
						GetChild(GetChild( GetComponent<Transform>(),"Laseer1" ), "tou").gameObject.SetActive(false);
						GetChild(GetComponent<Transform>(),"Lasser2").gameObject.SetActive(false);
						GetChild(GetChild( GetComponent<Transform>(),"Lasser2" ), "tou").gameObject.SetActive(false);
						time = 0;	
					}
				}
			}
		// At zero health every weapon stops and the boss sinks each frame. The sinking is scaled
		// by pauseScale, so it pauses too.
		if(bossHP <=0)
		{
			LeftWeponSystem.GetComponent<BossWeponSystem>().enabled=false;
			MiddleWeponSystem.GetComponent<BossWeponSystem>().enabled=false;
			RightWeponSystem.GetComponent<BossWeponSystem>().enabled=false;
			GetComponent<BossGuidedSystem>().enabled = false;
			transform.Translate(Vector3.down*3*0.016f*pauseScale);
		}
		if(Die)
		{

			// Game over comes once the sinking boss's local y is 3 units below Camara.BGbottom;
			// these steps then repeat every frame.
			if(transform.localPosition.y < Camara.BGbottom -3)
			{
				GameControll.GameOver = true ;
				WeponSystem.enabled =false;
				Pause.enabled = false;
				Skill1.enabled =false;
				Skill2.enabled =false;
				Skill3.enabled =false;
				GameOverScene.gameObject.SetActive(true);
				BlackSprite.gameObject.SetActive(true);
			}
		}


	}

	/// <summary>
	/// Active only after arrival. Bullets and guided missiles play their explosion and are flagged
	/// to die; the missile's script is chosen by its clone name.
	/// </summary>
	void  OnTriggerEnter2D (Collider2D other){
		if(Isyuan)
		{
			if(other.tag=="Bulet"||other.tag=="TankHuide")
			{
				if(other.tag =="Bulet")
				{
					other.GetComponent<tk2dSpriteAnimator>().Play("BuletBom");
					other.GetComponent<BuletControll>().IsDie = true;
				}
				else if (other.tag =="TankHuide")
				{
					if(other.name == "TankGuide(Clone)")
					{
						other.GetComponent<tk2dSpriteAnimator>().Play("PlaneBom");
						EffectMusicController.Instance.Play(bomb);
						other.GetComponent<TankGuideControll>().die = true;
					}
					else if (other.name == "MiddleTankGuide(Clone)")
					{
						other.GetComponent<tk2dSpriteAnimator>().Play("PlaneBom");
						EffectMusicController.Instance.Play(bomb);
						other.GetComponent<MiddleGuideControll>().die = true;
					}
				}
				// Each bullet or guided missile costs exactly one point, whatever its source. The
				// explosion coroutine starts on every hit but only acts at the first one that leaves
				// health at zero or below.
				bossHP -- ;
				StartCoroutine(BomControll());

			}
			else if(other.tag == "Left" && Isyuan && bossHP >=0)
			{
				// Speed is set to a fixed sign rather than negated, so repeated contacts with one
				// edge keep the same direction.
				Speed = 2;
			}
			else if(other.tag == "Right" && Isyuan && bossHP >=0)
			{
				Speed = -2;
			}
		}
	}
	 /// <summary>
	 /// Costs 10 health on every physics step the overlap lasts, and starts BomControll each time.
	 /// </summary>
	 void OnTriggerStay2D(Collider2D other)
	{
		if(Isyuan && other.tag == "DieGameObject")
		{
			bossHP = bossHP - 10;
			StartCoroutine(BomControll());
		}
	}


	/// <summary>
	/// Each segment stands for realHP / 13 points. With realHP 1300, after 50 damage HP[12] width
	/// is 0.5 − 0.5/100 × 50 = 0.25; at 100 damage it is 0 and n becomes 1, and then HP[11] width
	/// is 1 − (damage − 100)/100. One segment advances per call, and once n is 13 drawing stops.
	/// </summary>
	void HPControll()
	{
		if(n <=12)
		{
			if(n == 0)
			{
				HP[12- n].GetComponent<tk2dClippedSprite>().ClipRect =new Rect(0,0,0.5f - 0.5f / (realHP/13) * (realHP-bossHP),1);
			}
			else if(n >=1)
			{
				HP[12 - n].GetComponent<tk2dClippedSprite>().ClipRect = new Rect(0,0,1-1/(realHP/13)*(realHP-bossHP-realHP*n/13),1);

			}
			if(HP[12-n].GetComponent<tk2dClippedSprite>().ClipRect.width <=0)
			{
				n+=1;
			}
		}
	}

	/// <summary>
	/// Die is set at once, so only the first call that finds health at or below zero plays
	/// anything. Three explosions follow 0.5 s apart, the first with destroy and the next two with
	/// bomb.
	/// </summary>
	IEnumerator BomControll()
	{
		if(bossHP <=0 && !Die) 
		{
			EffectMusicController.Instance.Play(destroy);
			Die = true;
			Spritebom1.GetComponent<tk2dSprite>().scale = new Vector3(1f,1,1);
			Bom1.Play("BossBom");
			
			yield return new WaitForSeconds(0.5f);
			Spritebom2.GetComponent<tk2dSprite>().scale = new Vector3(1f,1,1);
			Bom2.Play("BossBom");
			EffectMusicController.Instance.Play(bomb);

			yield return new WaitForSeconds(0.5f);
			Spritebom3.GetComponent<tk2dSprite>().scale = new Vector3(1f,1,1);
			Bom3.Play("BossBom");
			EffectMusicController.Instance.Play(bomb);
		}	
	}






	/// <summary>
	/// Searches root and every descendant, inactive ones included, and returns the first name match
	/// or null. The level 8 callers dereference the result directly, so those children must exist.
	/// </summary>
	Transform GetChild(Transform  root, string name)  
	{  
		foreach (Transform Child in root.GetComponentsInChildren<Transform>(true))  
		{  
			if(Child.name == name) 
			{  
				return Child;  
			}  
		}  
		return null;  
	}







}
