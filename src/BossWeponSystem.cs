/*
 * Fires the boss's bullet patterns from one emitter whose tag, "left", "right" or "middle", picks
 * its role. Update advances several timers while the game isn't paused and, for the stage in
 * GameControll.Pass, calls CreateBallBulet, CreateSquare or CreatewanBulet once a timer passes its
 * interval. CreateBallBulet branches again on stage and tag to spawn, tag and rotate pooled
 * bullets, and GetAngle gives the z rotation that sends a downward-moving bullet at Tank. The
 * static counters are shared by every emitter.
 */
using UnityEngine;

public class BossWeponSystem : MonoBehaviour 
{
	public EnemyBuletControll BossBulet;
	public threebuletControll threeBulet;
		public SquareControll	 SquareBulet;
		public WanControll wanBulet ;
	public float time;
	public float fivetime;
		public float twoTime;
		public float sevenTime;
		public float eightTime;
		public float ninetime;
	public float NumBBBtime;
		public Transform Tank;
	/// <summary>
	/// Static, so all emitters share i and n; n counts stage-8 shots from the middle emitter.
	/// </summary>
	public static int i;
	public static int n;

	void Start () 
	{
		i = 0;
		n = 0;

		// Every emitter needs the plain bullet pool; the star and square pools are built only for
		// the middle emitter, the one that spawns them.
		BossBulet.CreatePool ();

		if(this.tag=="middle")
		{
			threeBulet.CreatePool ();
		}

		if(this.tag=="middle")
		{
			SquareBulet.CreatePool ();
		}

		// twoTime, ninetime and NumBBBtime are not cleared here, so they count on from their
		// inspector values.
		time = 0.0f;
		fivetime = 0.0f;
		sevenTime = 0.0f;
		eightTime = 0.0f;

	}
	
	// Update is called once per frame
	void Update () 
	{

		if(!MainGameControll.IsMainGamePause)
		{
			// One shared shot clock: whichever branch below fires resets it, and the interval
			// depends on stage and tag.
			time = time + Time.deltaTime;
	
			fivetime = fivetime + Time.deltaTime;
			// These advance in every stage, not only in the stage that reads them, so the first
			// burst after a stage change depends on what they hold then.
			twoTime = twoTime + Time.deltaTime;
			NumBBBtime = NumBBBtime + Time.deltaTime;
					ninetime = ninetime+Time.deltaTime;

			if (((this.tag == "left") || (this.tag == "right"))) 
			{
				if ((GameControll.Pass == 1)||(GameControll.Pass==9)) 
				{
					if (time >= 0.5f) 
					{
						CreateBallBulet ();
						time = 0.0f;
					}
				}
			}

			if (((this.tag == "left") || (this.tag == "right"))) 
			{
					if ((GameControll.Pass == 5)) 
				{
					if (time >= 0.2f) 
					{
						CreateBallBulet ();
						time = 0.0f;
					}
				}
			}

			if(((this.tag == "left") || (this.tag == "right")))
			{
					if(GameControll.Pass==2 || GameControll.Pass==10)
				{
					// Duty cycle: shots every 0.5 s while twoTime is under 2 s, silence from 2 to
					// 7 s, then the cycle restarts.
					if(twoTime<2.0f)
					{
						if(time >= 0.5f) 
						{
							CreateBallBulet ();
							time = 0.0f;
						}
					}
					else if(twoTime>7.0f)
					{
						twoTime = 0.0f;
					}
				}
			}

			// No tag check, so all three emitters fire in stage 7; CreateBallBulet splits their
			// directions.
			if(GameControll.Pass==7)
			{
				sevenTime = sevenTime + Time.deltaTime;
				// Same pattern on a 5.5 s cycle: firing only in the first 1.5 s, so up to three
				// shots at 0.5 s spacing.
				if(sevenTime<1.5f)
				{
					if(time>=0.5f)
					{
						CreateBallBulet();
						time = 0.0f;
					}
				}
				else if(sevenTime>5.5f)
				{
					sevenTime = 0.0f;
				}
			}
			if(this.tag=="middle")
			{
						if((GameControll.Pass==1)||(GameControll.Pass==3)||(GameControll.Pass==9))
				{
					if(time>=0.8f)
					{
						CreateBallBulet();
						time = 0.0f;
					}
				}
				else if(GameControll.Pass==4)
				{
					if(time>3.0f)
					{
						CreateBallBulet();
						time = 0.0f;
					}
				}
				else if(GameControll.Pass==6)
				{
					if(time>0.5f)
					{
						CreateBallBulet();
						time = 0.0f;
					}
				}
			}
						if((this.tag=="middle")&&(GameControll.Pass==8))
			{
				eightTime = eightTime + Time.deltaTime;
				// Bursts: a shot at most every 0.15 s for 3 s, so up to 20 shots, a pause to 4 s,
				// then eightTime and the shared n restart, which resets the aim rotation in
				// CreateBallBulet.
				if(eightTime<=3.0f)
				{
					if(time>=0.15f)
					{
						CreateBallBulet();
						time = 0.0f;
					}
				}
							else if(eightTime>4.0f)
				{
					eightTime = 0.0f;
					n=0;
				}
			}
					if(this.tag=="middle" && GameControll.Pass==8)
			{
						// ninetime runs in every stage, so a square can appear on the first frame
						// of stage 8 if more than 10 s have built up.
						if(ninetime>10)
							{
								CreateSquare();
				      		ninetime = 0.0f;
					    }
					
			}
					// Checked by all emitters, but CreatewanBulet spawns only for left and right;
					// the middle one still resets its own NumBBBtime.
					if(GameControll.Pass==8 && NumBBBtime>7.0f)
			{
					CreatewanBulet();		
				      		NumBBBtime = 0.0f;
				      }
					}
		}


	void CreateBallBulet()
	{
		if(!MainGameControll.IsMainGamePause && !GameControll.GameOver)
		{
		if((GameControll.Pass == 1) || (GameControll.Pass == 3)||(GameControll.Pass==9))
		{
			if((this.tag=="left" || this.tag=="right"))
			{
				// The tag given after each spawn is what EnemyBuletControll.Start uses to choose
				// the sprite and, for RBB in stages 1 and 3, to aim at the tank.
				BossBulet.Spawn(transform.position).tag = "BBB";
				BossBulet.Spawn(transform.position).tag = "BBB";
			}
				else if(this.tag=="middle")
			{
				BossBulet.Spawn(transform.position).tag = "RBB";
			}
		}
			
		else if (GameControll.Pass == 4 )
		{
			if((this.tag=="left" ))
			{
				BossBulet.Spawn(transform.position).tag = "BBB";
				BossBulet.Spawn(transform.position).tag = "BBB";
				BossBulet.Spawn(transform.position).tag = "BBB";
				BossBulet.Spawn(transform.position).tag = "BBB";
			}
			else if(this.tag=="middle")
			{
				threeBulet.Spawn(transform.position);
				// The rotations step by 72 degrees (360/5); threebuletControll moves each along
				// its local up, so they spread in five directions.
				threeBulet.Spawn(transform.position).transform.eulerAngles = new Vector3(0, 0, 72);
				threeBulet.Spawn(transform.position).transform.eulerAngles = new Vector3(0, 0, 144);
				threeBulet.Spawn(transform.position).transform.eulerAngles = new Vector3(0, 0, 216);
				threeBulet.Spawn(transform.position).transform.eulerAngles = new Vector3(0, 0, 288);
			}
		}
		else if (GameControll.Pass == 5)
		{
			if((this.tag=="left" || this.tag == "right"))
			{
					EnemyBuletControll bullet = BossBulet.Spawn(transform.position);
					bullet.tag = "RBB";
				// Random lean toward the tank: integer Range(0,60) gives 0 to 59, so z is 0.5 to
				// 59.5 with the tank to the right, or -59.5 to -0.5 with it to the left; a
				// positive z turns the local-down heading rightward.
				if(transform.position.x <= Tank.position.x)
				{
						int spreadAngle = Random.Range(0,60);
						bullet.transform.eulerAngles = new Vector3(0,0,spreadAngle+0.5f);
				}
				else if(transform.position.x > Tank.position.x)
				{
						int spreadAngle = Random.Range(-60,0);
						bullet.transform.eulerAngles = new Vector3(0,0,spreadAngle+0.5f);
				}
			}
		}
		else if(GameControll.Pass == 6)
		{
			if((this.tag=="middle"))
			{
					// Integer Range excludes the maximum, so volley is 0 or 1.
					int volley= Random.Range(0,2);
					if(volley==0)
					{
				EnemyBuletControll Yellow1 = BossBulet.Spawn(transform.position);
						Yellow1.tag = "RBB";
				EnemyBuletControll Yellow2 = BossBulet.Spawn(transform.position);
						Yellow2.tag = "RBB";
						EnemyBuletControll Yellow3 = BossBulet.Spawn(transform.position);
						Yellow3.tag = "RBB";

				    float angle = 0;
					     if(Yellow1.transform.position.x<=Tank.position.x)
					{
							angle = Mathf.Atan2(Tank.position.x-transform.position.x,transform.position.y-Tank.position.y);
						angle = angle*180/3.14f;
					}
					else
					{
							angle= Mathf.Atan2(transform.position.x-Tank.position.x,transform.position.y-Tank.position.y);
						angle = angle*180/3.14f;
							angle = -angle;
					}
				// Aimed with the same math as GetAngle; the other two get -9 and +9 degrees for a
				// narrow three-way fan.
				Yellow1.transform.eulerAngles = new Vector3 (0,0,angle);
						Yellow2.transform.eulerAngles = new Vector3(0,0,angle-9);
					Yellow3.transform.eulerAngles = new Vector3(0,0,angle+9);
					}
					else if(volley==1)
					{
				EnemyBuletControll Black1 = BossBulet.Spawn(transform.position);
						Black1.tag = "BBB";
				EnemyBuletControll Black2 = BossBulet.Spawn(transform.position);
						Black2.tag = "BBB";
				EnemyBuletControll Black3 = BossBulet.Spawn(transform.position);
						Black3.tag = "BBB";

						Black1.transform.eulerAngles = new Vector3(0,0,GetAngle(Black1.transform));
						Black2.transform.eulerAngles = new Vector3(0,0,GetAngle(Black2.transform));
						Black3.transform.eulerAngles = new Vector3(0,0,GetAngle(Black3.transform));
					}
			}
		}
		else if ((GameControll.Pass == 2) || GameControll.Pass==10)
		{
					if((this.tag=="left" || this.tag =="right"))
			{
				EnemyBuletControll YellowBulet1 = BossBulet.Spawn(transform.position);
						YellowBulet1.tag="RBB";
				EnemyBuletControll YellowBulet2 = BossBulet.Spawn(transform.position);
						YellowBulet2.tag="RBB";
				EnemyBuletControll YellowBulet3 = BossBulet.Spawn(transform.position);
						YellowBulet3.tag="RBB";
				
				// Fan of three 60 degrees apart built from the first bullet's rotation, e.g. a
				// first bullet at 0 gives -60 and 60.
				YellowBulet2.transform.eulerAngles = new Vector3(0,0,YellowBulet1.transform.eulerAngles.z-60);
						YellowBulet3.transform.eulerAngles = new Vector3(0,0,YellowBulet1.transform.eulerAngles.z+60);
			}
		}
		else if (GameControll.Pass == 7)
		{
					// Reads the parent's x, so the emitter needs a parent; with the tank within 2
					// units of it horizontally the emitters fire straight down, down-right and
					// down-left, otherwise each aims at the tank.
					if(Mathf.Abs(Tank.position.x-transform.parent.position.x)<2.0f)
			{
				if(this.tag=="middle")
				{
					EnemyBuletControll Black1 = BossBulet.Spawn(transform.position);
						Black1.tag = "BBB";
						
				}
				else if(this.tag=="left")
				{
					EnemyBuletControll Black2 = BossBulet.Spawn(transform.position);
						Black2.tag = "BBB";
						Black2.transform.eulerAngles = new Vector3(0,0,45);
				}
				else if(this.tag=="right")
				{
						EnemyBuletControll Black3 = BossBulet.Spawn(transform.position);
						Black3.tag = "BBB";
						Black3.transform.eulerAngles = new Vector3(0,0,-45);
				}
			}
				else
				{
						EnemyBuletControll Black4 = BossBulet.Spawn(transform.position);
						Black4.tag = "BBB";
						Black4.transform.eulerAngles = new Vector3(0,0,GetAngle(Black4.transform));
				}
		
		}
				else if (GameControll.Pass == 8)
				{
					if(this.tag=="middle")
					{
						n = n + 1;
						// Spawned 1 unit above the emitter; n%5 of 1 to 4 turns the aim 0, 90, 180
						// or 270 degrees clockwise from the tank, and every fifth shot (n%5 of 0)
						// keeps its spawn rotation.
						EnemyBuletControll bullet = BossBulet.Spawn(new Vector3(transform.position.x,transform.position.y+1.0f,transform.position.z));
						bullet.tag = "BBB";
						if(n%5==1)
						{
							bullet.transform.eulerAngles = new Vector3(0,0,GetAngle(bullet.transform));
						}
						else if(n%5==2)
						{
							bullet.transform.eulerAngles = new Vector3(0,0,GetAngle(bullet.transform)-90);
						}
						else if(n%5==3)
						{
							bullet.transform.eulerAngles = new Vector3(0,0,GetAngle(bullet.transform)-180);
						}
						else if(n%5==4)
						{
							bullet.transform.eulerAngles = new Vector3(0,0,GetAngle(bullet.transform)-270);
						}
					}
				}
		}
	}

		void CreatewanBulet()
		{
				if(this.tag=="left" || this.tag=="right")
				{
						WanControll wan1 = wanBulet.Spawn(transform.position);
						wan1.transform.eulerAngles = new Vector3(0, 0, GetAngle(wan1.transform));
				}
		}

			void CreateSquare()
			{
				if(this.tag=="middle")
				{
						SquareControll SBulet = SquareBulet.Spawn(transform.position);
						SBulet.transform.eulerAngles = new Vector3(0,0,GetAngle(SBulet.transform));
				}
			}		

			
		/// <summary>
		/// Returns the z rotation in degrees that points a transform's local down at Tank; both
		/// branches equal atan2(tank.x - x, y - tank.y), since negating atan2's first argument
		/// negates its result, e.g. from (0,2) to a tank at (1,1) that is atan2(1,1), about 45
		/// degrees.
		/// </summary>
		float GetAngle(Transform target)
		{
				float angle = 0f;
				if(target.transform.position.x <= Tank.position.x)
				{
						angle = Mathf.Atan2(Tank.position.x-target.transform.position.x,target.transform.position.y-Tank.position.y);
						angle = angle*180/3.14f;
				}
				else
				{
						angle= Mathf.Atan2(target.transform.position.x-Tank.position.x,target.transform.position.y-Tank.position.y);
						angle = angle*180/3.14f;
						angle = -angle;
				}
				return angle;
		}
		

	
}
