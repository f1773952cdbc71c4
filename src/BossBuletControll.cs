/*
 * Drives one boss projectile: it flies along its own up axis, can home on the player's tank and is
 * removed when it leaves the camera area or once its explosion has finished. OnEnable picks the
 * target from the chosen tank kind and, unless GameControll.Pass is 3, starts AngleControll, which
 * turns the bullet toward the target over 0.3 s and then sets IsRotate. Start sets the tag and
 * speed and plays the guided animation. On passes 4 to 8, Update has AngleThinker keep steering,
 * but only once IsRotate is true. IsDie is only read here: when it is true and neither "PlaneBom"
 * nor "Florr" is playing, the object is destroyed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BossBuletControll : MonoBehaviour {

    public tk2dSpriteAnimator Guided;//유도탄 이미지
    public float Speed;//총알 속도
    public bool IsDie;//총알이 폭파됐는지 아닌지, true면 폭파된 것
    public float Angle;//총알의 각도(전차 방향)
    public Transform Tank1;//전차1위치
    public Transform MiddleTank;//전차2위치
    public Transform HighTank;//전차3위치
    public Transform Target;//유도탄 타겟
    public bool little;
    public float time;
    public AudioClip bomb;
    public bool IsRotate;

    /// <summary>
    /// OnEnable runs before Start, so aiming begins before tag and speed are set; IsRotate is
    /// cleared so per-frame steering waits for the new opening turn. Only objects named exactly
    /// "BossBulet(Clone)" are aimed or steered.
    /// </summary>
    void OnEnable() { IsRotate = false;
        if (this.name == "BossBulet(Clone)")
        {
            if (PropertySceneControll.tank.kindtank == PropertySceneControll.KindTank.LowTank)
            {
                Target = Tank1;
                Debug.Log("Sign Targer");
            }
            else if (PropertySceneControll.tank.kindtank == PropertySceneControll.KindTank.MiddleTank)
            {
                Target = MiddleTank;
            }
            else if (PropertySceneControll.tank.kindtank == PropertySceneControll.KindTank.HighTank)
            {
                Target = HighTank;
            }
            if (GameControll.Pass != 3){
                StartCoroutine(AngleControll());}
        }
    }
    
	void Start () 
    {
        time = 0f;

        // Outside pass 4 every bullet takes the BossGuided tag and so gets speed 5; on pass 4 the
        // prefab's own tag decides, and a tag not listed keeps the speed set on the component.
        if(GameControll.Pass != 4)//4보스 전용이아니면
            this.tag = "BossGuided";

        if (tag == "BossGuided" || tag == "BossBulet1")//보스 총알속도
            Speed = 5;
        else if (tag == "BossBulet2")
            Speed = 2;
        else if (tag == "BossBulet3")
            Speed = 3;
        else if (tag == "BossBulet4")
            Speed = 3;

        Guided = GetComponent<tk2dSpriteAnimator>();
        Guided.Play("Guided1");
        IsDie = false;
	}

    

	void Update () 
    {
        // Pass 4 and passes 5 to 8 make the same steering call; on any other pass the bullet only
        // flies straight.
        if (GameControll.Pass == 4)
        {
            if (!MainGameControll.IsMainGamePause && !IsDie )
            {
                if (this.name == "BossBulet(Clone)")
                    AngleThinker();
            }
        }
        else if (GameControll.Pass == 5 || GameControll.Pass == 6 || GameControll.Pass == 7 || GameControll.Pass == 8)
        {
            if (!MainGameControll.IsMainGamePause && !IsDie)
            {
                if (this.name == "BossBulet(Clone)")
                    AngleThinker();
            }
        }
            
        if(transform.position.x<1000)//위치가 1000이상인 것은 폭파되었을 때 적용하지 않는다(원래 적용했던 것들은 이동을 안하도록)
        {
            // Movement is along local up, so the z rotation set by AngleControll and AngleThinker
            // is the heading; a BossGuided bullet moves 5 × 0.016 = 0.08 units per frame.
            if (!MainGameControll.IsMainGamePause)
                transform.Translate(Vector3.up * Speed * 0.016f);//이동
        }

        if (MainGameControll.IsMainGamePause)
            transform.Translate(Vector3.zero * Speed * 0.016f);//멈춤
        //총알이 폭파됐다면
        if (IsDie && !GetComponent<tk2dSpriteAnimator>().IsPlaying("PlaneBom")&&!
            GetComponent<tk2dSpriteAnimator>().IsPlaying("Florr"))
            Destroy(gameObject);//제거

        // Runs after the move each frame.
        Return();

	}

    void Return()
    {
        // Leaves when below BGbottom, left of BGleft, more than 1 unit right of BGright, or above
        // BGHeight; the same 1000 cutoff as in Update keeps parked bullets from being removed
        // here.
        if (transform.position.y < Camara.BGbottom || transform.position.x < Camara.BGleft || transform.position.x > Camara.BGright + 1 || transform.position.y > Camara.BGHeight)
        {
            if(transform.position.x<1000)
                Destroy(gameObject);
            
        }
    }

    IEnumerator AngleControll()
    {
        if (transform.position.x < Target.transform.position.x)//유도탄 각도 조정
        {
            //arctan(x2 - x1 / y1 - y2) = degree
            Angle = Mathf.Atan2((Target.transform.position.x - this.transform.position.x),(this.transform.position.y - Target.transform.position.y));
            // Worked case with 3.14 standing for pi: bullet at (0,0), target at (3,−4) gives
            // Atan2(3,4) ≈ 0.644 rad ≈ 36.9°, plus 180 is 216.9°, and local up turned by that
            // points along (0.6,−0.8), straight at the target.
            Angle = Angle * 180 / 3.14f;
            Angle += 180;
        }
        else if (transform.position.x > Target.transform.position.x)
        {
            Angle = Mathf.Atan2((this.transform.position.x - Target.transform.position.x), (this.transform.position.y - Target.transform.position.y));
            Angle = Angle * 180 / 3.14f;
            // Mirror case: a target at (−3,−4) gives 180 − 36.9 = 143.1°, pointing along
            // (−0.6,−0.8). Right-hand targets give 180 to 360 and left-hand ones 0 to 180, the
            // same range eulerAngles.z reports; equal x gives 180, straight down.
            Angle = -Angle + 180;
        }

        else if (transform.position.x == Target.transform.position.x)
            Angle = 180;

        // iTween eases the local z rotation to Angle over 0.3 s, and the wait of the same length
        // means IsRotate turns true only after the tween ends.
        iTween.RotateTo(gameObject, iTween.Hash("z", Angle, "time", 0.3f, "islocal", true));
        yield return new WaitForSeconds(0.3f);
        IsRotate = true;
    }

    /// <summary>
    /// Recomputes the AngleControll heading every frame so the bullet follows a moving target.
    /// </summary>
    void AngleThinker()
    {
        if (transform.position.x < Target.transform.position.x)
        {
            Angle = Mathf.Atan2((Target.transform.position.x - this.transform.position.x), (this.transform.position.y - Target.transform.position.y));
            Angle = Angle * 180 / 3.14f;
            Angle += 180;
        }
        else if (transform.position.x > Target.transform.position.x)
        {
            Angle = Mathf.Atan2((this.transform.position.x - Target.transform.position.x),(this.transform.position.y - Target.transform.position.y));
            Angle = Angle * 180 / 3.14f;
            Angle = -Angle + 180;
        }

        else if (transform.position.x == Target.transform.position.x)
            Angle = 180;

        if (IsRotate)
        {
            // Turns one degree per frame toward Angle and stops inside a ±1° band so it does not
            // shake; plain values are compared, so a turn from 350° toward 10° steps down through
            // 180°.
            if (transform.eulerAngles.z < Angle - 1)
                transform.eulerAngles = new Vector3(0, 0, transform.eulerAngles.z + 1);
            else if (transform.eulerAngles.z > Angle + 1)
                transform.eulerAngles = new Vector3(0, 0, transform.eulerAngles.z - 1);
        }
    }
}
