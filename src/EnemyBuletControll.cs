/*
 * Moves one enemy bullet, kind chosen by tag, until it leaves the screen or finishes exploding.
 * OnEnable clears the death flags and, for EnemyBulet clones, picks the target by the selected
 * tank kind; Start then sets sprite and scale from the tag and aims some kinds at that target.
 * Fighter missiles run fighterPlaneBuletControll to drop and turn, after which AngerThinker steers
 * them each frame, while the other kinds fly straight along local down. Update moves nothing while
 * the game is paused.
 */
using UnityEngine;
using System.Collections;

public class EnemyBuletControll : MonoBehaviour 
{
	public float Speed;
		public Transform	Tank1;
		public Transform MiddleTank;
		public Transform HighTank;
		/// <summary>
		/// Set in OnEnable only for objects named EnemyBulet(Clone); aiming in Start and the
		/// coroutine reads it.
		/// </summary>
		public Transform Target;
		public float Angle;
		public int n;
		public float distance;
		public tk2dSpriteAnimator GuidedAnimation;
		public bool IsDie;
		public bool Isright;
		public AudioClip bomb;
		/// <summary>
		/// Becomes true after the missile's opening turn; AngerThinker steers only after that.
		/// </summary>
		bool IsRoate;


	void OnEnable()
	{
			IsDie = false;
			IsRoate=false;

			if(this.name == "EnemyBulet(Clone)")
			{
					if(PropertySceneControll.tank.kindtank == PropertySceneControll.KindTank.LowTank)
					{
							Target = Tank1;
					}
					else if(PropertySceneControll.tank.kindtank == PropertySceneControll.KindTank.MiddleTank)
					{
							Target = MiddleTank;
					}
					else if(PropertySceneControll.tank.kindtank == PropertySceneControll.KindTank.HighTank)
					{
							Target = HighTank;
					}

			}

	}
	void Start () 
	{

			// Fighter missiles start at speed 2, turned 90 or -90 degrees so their local-up
			// heading is sideways, and run the coroutine that later turns them at the target.
			if(this.tag == "leftfighterbulet" || this.tag == "rightfighterbulet")
			{
					Speed = 2;
					GetComponent<tk2dSprite>().SetSprite ("Guided");
					GetComponent<tk2dSprite>().scale = new Vector3(1.5f,1.5f,1);
					if(this.tag == "leftfighterbulet")
					{
						transform.eulerAngles = new Vector3(0,0,90);
					}
					else if(this.tag == "rightfighterbulet")
					{
						transform.eulerAngles = new Vector3(0,0,-90);
					}
					GuidedAnimation = GetComponent<tk2dSpriteAnimator>();
					GuidedAnimation.Play("Guided1");
					StartCoroutine(fighterPlaneBuletControll());
			}
			else if(this.tag == "BallPlanebulet")
			{
					GetComponent<tk2dSprite>().SetSprite ("Black");
					GetComponent<tk2dSprite>().scale = new Vector3(1,1,1);
			}
			else if(this.tag == "helicopterbulet")
			{
					GetComponent<tk2dSprite>().SetSprite("Yellow");
					GetComponent<tk2dSprite>().scale = new Vector3(1.5f,1.5f,1);
			}
			else if(this.tag == "BBB")
			{
			GetComponent<tk2dSprite>().SetSprite("Black");
			GetComponent<tk2dSprite>().scale = new Vector3(1,1,1);
			}
			else if(this.tag == "RBB")
			{
				GetComponent<tk2dSprite>().SetSprite("Yellow");
			GetComponent<tk2dSprite>().scale = new Vector3(1,1,1);
			}
			else if(this.tag=="redPlanebulet")
			{
			GetComponent<tk2dSprite>().SetSprite("红色炸弹");
			GetComponent<tk2dSprite>().scale = new Vector3(1,1,1);
			}
			// Ball-plane and helicopter shots aim at Target once, with the same math as
			// BossWeponSystem.GetAngle; RBB shots do so only in stages 1 and 3.
			if(this.tag == "BallPlanebulet" || this.tag =="helicopterbulet")
			{
					if(transform.position.x <= Target.position.x)
					{
						Angle = Mathf.Atan2(Target.position.x-transform.position.x,transform.position.y-Target.position.y);
						Angle = Angle*180/3.14f;
						transform.eulerAngles = new Vector3(0,0,Angle);
					}
					else
					{
					Angle= Mathf.Atan2(transform.position.x-Target.position.x,transform.position.y-Target.position.y);
						Angle = Angle*180/3.14f;
						transform.eulerAngles = new Vector3(0,0,-Angle);
					}
			}


			if(this.tag =="RBB")
			{
				if(GameControll.Pass==1 ||GameControll.Pass==3)
				{
					if(transform.position.x <= Target.position.x)
					  {
						Angle = Mathf.Atan2(Target.position.x-transform.position.x,transform.position.y-Target.position.y);
						Angle = Angle*180/3.14f;
						transform.eulerAngles = new Vector3(0,0,Angle);
					}
					else
					{
						Angle= Mathf.Atan2(transform.position.x-Target.position.x,transform.position.y-Target.position.y);
						Angle = Angle*180/3.14f;
						transform.eulerAngles = new Vector3(0,0,-Angle);
					}
				}
			}

	}
	
	// Update is called once per frame
	void Update () 
	{
		if(!MainGameControll.IsMainGamePause)
		{
		if(this.tag == "rightfighterbulet" || this.tag == "leftfighterbulet")
		{
			// Translate works in local space, so the rotation is the heading; the step is a fixed
			// 0.016 per frame, e.g. 4 * 0.016 = 0.064 units at speed 4, not scaled by frame time.
			transform.Translate(Vector3.up*Speed*0.016f);
		}
		}

		if(!MainGameControll.IsMainGamePause && (this.tag !="rightfighterbulet" && this.tag != "leftfighterbulet"))
			{
				transform.Translate(Vector3.down*Speed * 0.016f);
			}
				else if(MainGameControll.IsMainGamePause)
			{
				transform.Translate(Vector3.zero*Speed * 0.016f);
			}


		// Waits until neither explosion clip is playing, so the animation finishes before the
		// object goes.
		if(IsDie && !GetComponent<tk2dSpriteAnimator>().IsPlaying("PlaneBom") && !GetComponent<tk2dSpriteAnimator>().IsPlaying("Florr"))
		{
			Destroy(gameObject);
		}
		Return();

			if(!MainGameControll.IsMainGamePause)
			{
					if(this.tag=="leftfighterbulet" || this.tag=="rightfighterbulet")
					{
						AngerThinker();
					}
			}


	}
	IEnumerator fighterPlaneBuletControll()
	{
		// Drops 1 unit over 1 s before turning; this coroutine does not check the pause flag.
		iTween.MoveTo(gameObject,iTween.Hash("y",transform.position.y-1,"time",1f));
		yield return new WaitForSeconds(1.0f);

		if(transform.position.x <= Target.position.x)
		{
			Angle = Mathf.Atan2(Target.position.x-transform.position.x,transform.position.y-Target.position.y);
			Angle = Angle*180/3.14f;
			// Adding 180 flips the down-facing aim because missiles move along local up; atan2
			// degrees in -180 to 180 become 0 to 360, the range eulerAngles.z reports.
			Angle = Angle + 180;
		}
		else
		{
			Angle= Mathf.Atan2(transform.position.x-Target.position.x,transform.position.y-Target.position.y);
			Angle = Angle*180/3.14f;
			Angle = -Angle+180;
		}
			iTween.RotateTo(gameObject,iTween.Hash("z",Angle,"time",0.3f,"islocal",true));
		yield return new WaitForSeconds(0.3f);
		// A missile that died during the turn stays stopped instead of getting speed 4.
		if(IsDie) yield break;
		IsRoate = true;
		Speed = 4;

	}

	void AngerThinker()
	{

		if(IsRoate)
	{
		if(transform.position.x <= Target.position.x)
		{
			Angle = Mathf.Atan2(Target.position.x-transform.position.x,transform.position.y-Target.position.y);
			Angle = Angle*180/3.14f;
			Angle = Angle + 180;
		}
		else
		{
			Angle= Mathf.Atan2(transform.position.x-Target.position.x,transform.position.y-Target.position.y);
			Angle = Angle*180/3.14f;
			Angle = -Angle+180;
		}

		// Turns at most 1 degree per frame with a 1-degree dead band, e.g. z 100 heading for 103
		// becomes 101.
		if(transform.eulerAngles.z < Angle - 1)
		{
					transform.eulerAngles = new Vector3(0,0,transform.eulerAngles.z + 1);
		}
		else if (transform.eulerAngles.z > Angle + 1)
		{
				transform.eulerAngles = new Vector3(0,0,transform.eulerAngles.z - 1);
		}
	}

	}
		void Return()
		{
				if(transform.position.y < Camara.BGbottom ||  transform.position.y > Camara.BGHeight ||  transform.position.x < Camara.BGleft ||  transform.position.x > Camara.BGright)
				{
						// Off-screen objects are destroyed only while x is below 1000.
						if(transform.position.x < 1000f)
						{

						Destroy(gameObject);
						}
				}
		}
}
