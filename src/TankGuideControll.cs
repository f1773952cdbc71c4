/*
 * Moves a player missile along its own up axis and blows up enemy and boss bullets it touches.
 * When it hits, it starts the explosion on the bullet and on itself, then destroys itself once its
 * explosion animation ends. It is also removed when it leaves the background bounds or when the
 * tank's health is gone. TankGuideWeponSystem spawns it with the launcher's rotation.
 */
using UnityEngine;

public class TankGuideControll : MonoBehaviour
{
    //制导导弹的速度
    public float Speed;
    //制导导弹死亡
    public bool die;
    public tk2dSpriteAnimator Animator;
    public AudioClip bomb;
    // Use this for initialization
    void Start()
    {
        die = false;
        
        // The animator is cached here because Update checks whether the explosion is still
        // playing.
        Animator = GetComponent<tk2dSpriteAnimator>();
        Animator.Play("Guided1");
        Speed = 5;
 
    }

    // Update is called once per frame
    void Update()
    {
        if (GameControll.GameOver == false && MainGameControll.IsMainGamePause == false)
        {

            if (this.transform.position.y < 10000)
            {
                if (die == false)
                {
                    // Translate works in local space, so the rotation given at spawn sets the
                    // direction. At Speed 5 it moves 0.08 units each frame.
                    this.transform.Translate(Speed * Vector3.Normalize(Vector3.up) * 0.016f);
                }
            }
        }
        if (die)
        {
            Speed = 0;

        }
        // die is set on a hit. The missile is destroyed on the first frame in which PlaneBom is no
        // longer playing.
        if (die && !Animator.IsPlaying("PlaneBom"))
        {
            Destroy(this.gameObject);
        }
     
        Return();

    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject != null)
        {
            if (other.tag == "redPlanebulet" || other.tag == "rightfighterbulet" || other.tag == "BallPlanebulet" || other.tag == "BBB" || other.tag == "leftfighterbulet")
            {
                Speed = 0;
                // Both colliders are turned off at once so the pair cannot hit each other again
                // while the explosions play.
                GetComponent<PolygonCollider2D>().enabled = false;
                other.GetComponent<PolygonCollider2D>().enabled = false;
                //执行飞机爆炸的效果
                other.gameObject.GetComponent<EnemyBuletControll>().Speed = 0;
                other.gameObject.GetComponent<EnemyBuletControll>().IsDie = true;
                other.GetComponent<tk2dSpriteAnimator>().Play("PlaneBom");
                EffectMusicController.Instance.Play(bomb);
                Animator.Play("PlaneBom");
                die = true;
            }
            else if (other.tag == "BossGuided"||other.tag=="BossBulet1"||other.tag=="BossBulet2"||other.tag=="BossBulet3"||other.tag=="BossBulet4")
            {
                Speed = 0;
                GetComponent<PolygonCollider2D>().enabled = false;
                other.GetComponent<PolygonCollider2D>().enabled = false;
                //执行飞机爆炸的效果
                other.gameObject.GetComponent<BossBuletControll>().Speed = 0;
                other.gameObject.GetComponent<BossBuletControll>().IsDie = true;
                other.GetComponent<tk2dSpriteAnimator>().Play("PlaneBom");
                EffectMusicController.Instance.Play(bomb);
                Animator.Play("PlaneBom");
                die = true;
            }
        }
    }
    void Return()
    {
        if (this.transform.position.y < 10000)
        {
            if (this.transform.position.x < Camara.BGleft ||
                this.transform.position.x > Camara.BGright ||
                this.transform.position.y > Camara.BGHeight ||
                this.transform.position.y < Camara.BGbottom)
            {
                Destroy(this.gameObject);
            }
        }
        // Missiles still in flight are removed as soon as the tank's health reaches zero.
        if (TankControll.NumHP <= 0)
        {

            Destroy(this.gameObject);
        }
    }
}
