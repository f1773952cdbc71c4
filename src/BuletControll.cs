/*
 * Drives one player tank bullet from spawn to removal. On each enable it takes its sprite and
 * muzzle from whichever of the three tank sprites is active, then aims at Target or along the
 * muzzle, adding an angle offset picked by the shared counter n. Update moves it along its local
 * up axis and recycles it when it leaves the Camara bounds or the tank's HP runs out. After a hit
 * in OnTriggerEnter2D sets IsDie, Update destroys the bullet once its BuletBom animation has
 * stopped.
 */
using System;
using UnityEngine;

public class BuletControll : MonoBehaviour
{
    public Vector3 flydirection;
    public float Speed;
    public float Angle;
    /// <summary>
    /// Shared by every bullet and incremented once per enable, so consecutive spawns across all
    /// bullets step through the offset branches below; nothing here resets it.
    /// </summary>
    public static int n;
    public Transform Target;
    public Transform Tank;
    public Transform Pao;
    /// <summary>
    /// Refreshed from the tank's Shot value on each enable and used as the float divisor for n, so
    /// it sets how many offset slots the fan cycles through.
    /// </summary>
    public static float NumBulet;
    public bool IsDie;
    public tk2dSpriteAnimator Bombulet;
    public tk2dSprite LowTank;
    public tk2dSprite MiddleTank;
    public tk2dSprite HighTank;
    /// <summary>
    /// The three tank checks are tested in Low, Middle, High order and the first active one wins;
    /// if none is active, the sprite and Pao keep their previous values.
    /// </summary>
    void OnEnable()
    {
    #region"这是出生时候的逻辑"
        if(LowTank.gameObject.activeSelf)
        {
            Pao=GetChild(LowTank.GetComponent<Transform>(), "Pao");
            Tank=GetChild(Pao, "GameObject");
            this.GetComponent<tk2dSprite>().SetSprite("子弹");
        }else if(MiddleTank.gameObject.activeSelf)
        {
            Pao=GetChild(MiddleTank.GetComponent<Transform>(), "Pao");
            Tank=GetChild(Pao, "GameObject");
            this.GetComponent<tk2dSprite>().SetSprite("黄光");
            this.GetComponent<tk2dSprite>().scale=new Vector3(0.8f,0.8f,1f);
        }else if(HighTank.gameObject.activeSelf)
        {
            Pao=GetChild(HighTank.GetComponent<Transform>(), "Pao");
            this.GetComponent<tk2dSprite>().SetSprite("HighBulet");
            this.GetComponent<tk2dSprite>().scale=new Vector3(0.8f,0.8f,1f);
        }
        IsDie=false;
        GetComponent<PolygonCollider2D>().enabled = true;
        Bombulet=this.GetComponent<tk2dSpriteAnimator>();
        NumBulet = PropertySceneControll.tank.Shot;       
        // Restored on every enable because Update zeroes Speed while the blast animation plays; 9
        // times the fixed 0.016 factor is 0.144 units per frame.
        Speed = 9;
        n++;
        if (Target.transform.position.y >Tank.transform.position.y)
        {
            // Atan2 gives the direction to the target in radians, 180/3.14 turns it into degrees,
            // and 90 is subtracted because the bullet travels along local up; a target directly to
            // the right gives 0 - 90 = -90, turning local up toward +x.
            Angle = Mathf.Atan2((Target.transform.position.y - transform.position.y), (Target.transform.position.x - transform.position.x)) * 180 / 3.14f - 90; ;
            // With NumBulet 3, n values 1, 2 and 3 give remainders 1, 2 and 0, which are offsets
            // +5, -5 and 0, a three-way fan. Remainders of 7 or more, and the NaN from a NumBulet
            // of 0, match no branch and leave the rotation as it was.
            if (n % NumBulet == 0)
            {
                transform.eulerAngles = new Vector3(0, 0, Angle);
            }
            else if (n % NumBulet == 1)
            {
                transform.eulerAngles = new Vector3(0, 0, Angle + 5);
            }
            else if (n % NumBulet == 2)
            {
                transform.eulerAngles = new Vector3(0, 0, Angle - 5);
            }
            else if (n % NumBulet == 3)
            {
        
                transform.eulerAngles = new Vector3(0, 0, Angle - 15);

            }
            else if (n % NumBulet == 4)
            {
                transform.eulerAngles = new Vector3(0, 0, Angle + 15);
                  
            }
            else if (n % NumBulet == 5)
            {
                transform.eulerAngles = new Vector3(0, 0, Angle - 20);
                                                            
            }
            else if (n % NumBulet == 6)
            {
                transform.eulerAngles = new Vector3(0, 0, Angle + 20);

            }
        
        }
        else if(Target.transform.position.y<=Tank.transform.position.y)
            {
          
                // In this lower half the offsets are added to Pao's current z rotation instead of
                // an angle toward the target; slots 1 and 2 have the opposite signs to the upper
                // half.
                if (Target.transform.position.x>Tank.transform.position.x)
                {
                    if (n % NumBulet == 0)
                    {
                        transform.eulerAngles =Pao.transform.eulerAngles ;
                    }
                    else if (n % NumBulet == 1)
                    {
                        transform.eulerAngles = new Vector3(0, 0, Pao.transform.eulerAngles.z - 5);
                    }
                    else if (n % NumBulet == 2)
                    {
                        transform.eulerAngles = new Vector3(Pao.transform.eulerAngles.x, Pao.transform.eulerAngles.y, Pao.transform.eulerAngles.z + 5);
                    }
                    else if (n % NumBulet == 3)
                    {

                        transform.eulerAngles = new Vector3(0, 0, Pao.transform.eulerAngles.z - 15);

                    }
                    else if (n % NumBulet == 4)
                    {
                        transform.eulerAngles = new Vector3(0, 0, Pao.transform.eulerAngles.z + 15);

                    }
                    else if (n % NumBulet == 5)
                    {
                        transform.eulerAngles = new Vector3(0, 0, Pao.transform.eulerAngles.z - 20);

                    }
                    else if (n % NumBulet == 6)
                    {
                        transform.eulerAngles = new Vector3(0, 0, Pao.transform.eulerAngles.z + 20);

                    }
                }
                else if(Target.transform.position.x<=Tank.transform.position.x)
                {
           
                        if (n % NumBulet == 0)
                        {
                            transform.eulerAngles = new Vector3(0, 0, (Pao.transform.eulerAngles.z));
                        }
                        else if (n % NumBulet == 1)
                        {
                            transform.eulerAngles = new Vector3(Pao.transform.eulerAngles.x, transform.eulerAngles.y, Pao.transform.eulerAngles.z - 5);
                        }
                        else if (n % NumBulet == 2)
                        {
                            transform.eulerAngles = new Vector3(Pao.transform.eulerAngles.x, Pao.transform.eulerAngles.y, Pao.transform.eulerAngles.z + 5);
                        }
                        else if (n % NumBulet == 3)
                        {

                            transform.eulerAngles = new Vector3(0, 0, Pao.transform.eulerAngles.z - 15);

                        }
                        else if (n % NumBulet == 4)
                        {
                            transform.eulerAngles = new Vector3(0, 0, Pao.transform.eulerAngles.z + 15);

                        }
                        else if (n % NumBulet == 5)
                        {
                            transform.eulerAngles = new Vector3(0, 0, Pao.transform.eulerAngles.z - 20);

                        }
                        else if (n % NumBulet == 6)
                        {
                            transform.eulerAngles = new Vector3(0, 0, Pao.transform.eulerAngles.z + 20);

                        }                    
                    
                }          
        }
    #endregion
    }
        
    void Start()
    {
      
    }
    /// <summary>
    /// Each frame runs in this order: move, then the bounds and HP recycle, then the death check. A
    /// dead bullet is destroyed only once BuletBom is no longer playing.
    /// </summary>
    void Update()
    {        
        if(this.transform.position.x<1000)
        {BuletFly();}
        Return();      
        if (IsDie && !Bombulet.IsPlaying("BuletBom"))
            Destroy(gameObject);
        else if (IsDie && Bombulet.IsPlaying("BuletBom"))
        {
            transform.Translate(Speed * Vector3.zero * 0.016f);
            Speed = 0;
        }
    }
    /// <summary>
    /// Translate defaults to self space, so the bullet moves Speed*0.016 units along its own up
    /// axis per frame, a fixed step with no Time.deltaTime; it stays put while the game is paused
    /// or after IsDie is set.
    /// </summary>
    void BuletFly()
    {
        if(this.transform.position.x<1000)
        {
        if (!MainGameControll.IsMainGamePause)
        {
            if (!IsDie)
                transform.Translate(Speed * Vector3.Normalize(Vector3.up) * 0.016f);
        }
        else if (MainGameControll.IsMainGamePause)
            transform.Translate(Speed * Vector3.zero * 0.016f);
        }
    }
    /// <summary>
    /// An enemy or boss bullet hit disables both colliders so the pair cannot trigger again. It
    /// also stops the other bullet, marks it dead, starts both blast animations and marks this
    /// bullet dead.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject != null)
        {
            if (other.tag == "redPlanebulet" || other.tag == "rightfighterbulet" || other.tag == "BallPlanebulet" || other.tag == "BBB" || other.tag == "leftfighterbulet")
            {
                GetComponent<PolygonCollider2D>().enabled = false;
                other.GetComponent<PolygonCollider2D>().enabled = false;
                other.gameObject.GetComponent<EnemyBuletControll>().Speed = 0;
                other.gameObject.GetComponent<EnemyBuletControll>().IsDie = true;
                other.GetComponent<tk2dSpriteAnimator>().Play("PlaneBom");
                Bombulet.Play("BuletBom");               
                IsDie = true;
            }
            else if (other.tag == "BossGuided" || other.tag == "BossBulet1" || other.tag == "BossBulet2" || other.tag == "BossBulet3" || other.tag == "BossBulet4")
            {
                GetComponent<PolygonCollider2D>().enabled = false;
                other.GetComponent<PolygonCollider2D>().enabled = false;
                other.gameObject.GetComponent<BossBuletControll>().Speed = 0;
                other.gameObject.GetComponent<BossBuletControll>().IsDie = true;
                other.GetComponent<tk2dSpriteAnimator>().Play("PlaneBom");
                Bombulet.Play("BuletBom");
                IsDie = true;
            }
            else if (other.name == "Sprite1")
            {
                other.transform.eulerAngles = new Vector3(0, 0, 0);
                other.GetComponent<tk2dSpriteAnimator>().Play("PlaneBom");//调用周围敌人死亡动画
                other.GetComponent<SpriteControll>().IsDie = true;//周围敌人死亡
            }
        }
    }
    /// <summary>
    /// The bullet is recycled once it crosses any Camara edge, and x of 1000 or more exempts it
    /// from that check. The HP check ignores position, so once NumHP drops to 0 or below, each
    /// bullet recycles itself on its next Update.
    /// </summary>
    void Return()
    {
        if (this.transform.position.x < 1000)
        {
            if (this.transform.position.x > Camara.BGright ||
            this.transform.position.x < Camara.BGleft ||
            this.transform.position.y > Camara.BGHeight ||
            this.transform.position.y < Camara.BGbottom)
            {
                if (this.transform.position.x < 1000)
                { this.Recycle(); }
            }
        }
        if (TankControll.NumHP <= 0)
            this.Recycle();
    }
    /// <summary>
    /// Searches root and all its descendants, inactive ones included, and returns the first
    /// Transform with a matching name, or null if none matches; root itself is also a candidate.
    /// </summary>
    Transform GetChild(Transform root, string name)
    {
        foreach (Transform child in root.GetComponentsInChildren<Transform>(true))
        {
            if (child.name == name)
            {
                return child;
            }
        }
        return null;
    }
}
