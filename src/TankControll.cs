/*
 * Runs the player's tank. It loads gun and laser levels into the shared PropertySceneControll.tank
 * record and shows the matching barrel and laser sprites. It slides the tank sideways toward the
 * Star marker and turns bullet hits into health loss. OnEnable resets health, speed, the laser
 * timer and position, then hooks the menu buttons. Update re-applies the loadout while the
 * property screen is open, switches the lasers on a ten-second timer, and ends the run when health
 * runs out. The static Speed, NumHP and GameLoss fields are read by other scripts, such as
 * TankGuideControll reading NumHP.
 */
using UnityEngine;

public class TankControll : MonoBehaviour
{
    //世界坐标
    public Vector3 world;
    //坦克速度
    public static float Speed;
    //坦克生命值
    public tk2dSprite HP;
    /// <summary>
    /// Health on a 0 to 100 scale, static so other scripts can read it. OnEnable and GetLive set it
    /// back to 100. TankMove turns it into the HP bar width, so 50 gives a half-width bar.
    /// </summary>
    public static float NumHP;
    //生命值值低于0的时候死亡,
    //同时，敌方子弹击中敌机时，数字变化
    public tk2dSprite FailBG;
    //失败面板
    public tk2dSprite fuhuo;
    /// <summary>
    /// Failure panel that Close_Click shows after it hides the revive offer in fuhuo.
    /// </summary>
    public tk2dSprite fail;

    public tk2dUIItem Sure;
    //复活界面
    public tk2dUIItem Close;
    //关闭按钮
    public GameObject GmeOverScene;
    //游戏失败界面
    public tk2dUIItem Quit;
    //退出游戏按钮
    public tk2dUIItem TankUp;
    //强化坦克按钮
    public tk2dUIItem Continue;
    //继续游戏界面(相当于主菜单)
    public GameObject PropertyScene;
    //继续游戏按钮
    public GameObject MainGame;

    /// <summary>
    /// Barrel sprites for the LowTank, chosen by Guided level in Tank(). Level 1 shows only tan2,
    /// level 2 shows tan1 and tan3, and level 3 shows all three.
    /// </summary>
    public tk2dSprite tan1;
    public tk2dSprite tan2;
    public tk2dSprite tan3;
    //炮筒的显示和隐藏

    public GameObject game;

    /// <summary>
    /// Parts of the MiddleTank that Tank() switches on as the Guided level rises. Tank() never
    /// switches them off again.
    /// </summary>
    public tk2dStaticSpriteBatcher MidLeft;
    public tk2dStaticSpriteBatcher MidRight;
    public tk2dStaticSpriteBatcher MidOutLeft;
    public tk2dStaticSpriteBatcher MidOutRight;
    public tk2dSprite MidGuan1;
    public tk2dSprite MidGuan;

    public tk2dSprite Star;

    public tk2dUIItem WeponSystem;
    public tk2dUIItem Pause;
    public tk2dUIItem Skill1;
    public tk2dUIItem Skill2;
    public tk2dUIItem Skill3;
    public tk2dTextMesh NumGoldMesh;
    /// <summary>
    /// Laser timer in seconds. The lasers are on while it is below 5 and off from 5. It goes back
    /// to 0 once it passes 10, so one on-and-off cycle lasts about ten seconds.
    /// </summary>
    public float time;

    /// <summary>
    /// Pulse sprite that Update grows and resets each frame, but only for the HighTank with Guided
    /// of at least 1.
    /// </summary>
    public tk2dSprite CiBao;

    /// <summary>
    /// Revive button. Its handler is attached only once health has run out.
    /// </summary>
    public tk2dUIItem Live;

    /// <summary>
    /// OnEnable sets this to false and the death branch in Update sets it to true. GetLive does not
    /// clear it.
    /// </summary>
    public static bool GameLoss;//判断是不是游戏已经停止，并且是因为失败才停止的

    public AudioClip GameBackMusic;
    /// <summary>
    /// Lasser is the laser used by every tank kind. Lasser1, left and right are switched on only in
    /// the HighTank branches.
    /// </summary>
    public tk2dSprite Lasser;
    public tk2dSprite Lasser1;
    public tk2dSprite left;
    public tk2dSprite right;

    public AudioClip ClickMusic;
    void OnEnable()
    {
    
       // Clears the loss flag so a fresh run does not start as lost.
       GameLoss = false;
       // On Pass 1 the tank gets Shot 7 and Guided 3 whatever has been saved. Light is not set in
       // this branch, so it keeps the value already in the tank record.
       if (GameControll.Pass == 1)
       {
           PropertySceneControll.tank.Shot = 7;
           PropertySceneControll.tank.Guided = 3;

       }
        else
       {
       // Otherwise the three upgrade levels saved for the selected tank kind are loaded.
       // PlayerPrefs.GetInt gives 0 for a key that was never saved, and Tank() treats level 0 as
       // no extra barrels and no laser.
       if (PropertySceneControll.tank.kindtank == PropertySceneControll.KindTank.LowTank)
       {
           PropertySceneControll.tank.Guided = PlayerPrefs.GetInt("LowTankGuide");
           PropertySceneControll.tank.Shot = PlayerPrefs.GetInt("LowTankShot");
           PropertySceneControll.tank.Light = PlayerPrefs.GetInt("LowTankLight");

       }
       else if (PropertySceneControll.tank.kindtank == PropertySceneControll.KindTank.MiddleTank)
       {
           PropertySceneControll.tank.Guided = PlayerPrefs.GetInt("MiddleTankGuide");
           PropertySceneControll.tank.Shot = PlayerPrefs.GetInt("MiddleTankShot");
           PropertySceneControll.tank.Light = PlayerPrefs.GetInt("MiddleTankLight");
         
           
       }
       else if (PropertySceneControll.tank.kindtank == PropertySceneControll.KindTank.HighTank)
       {
           PropertySceneControll.tank.Guided = PlayerPrefs.GetInt("HighTankGuide");
           PropertySceneControll.tank.Shot = PlayerPrefs.GetInt("HighTankShot");
           PropertySceneControll.tank.Light = PlayerPrefs.GetInt("HighTankLight");
        
           
       }
       }
       // Tank() reads Guided and Light, so it has to run after the levels above are loaded.
       Tank();
       Speed = 4;
        NumHP = 100;
        time = 0;
        // Puts the tank at the left edge of the background, 0.7 above its bottom edge. The same
        // position is set again after the handlers are hooked.
        this.transform.position = new Vector3(Camara.BGleft, Camara.BGbottom + 0.7f, 0);
        // Each handler is removed before it is added, so enabling the tank again leaves one copy.
        Sure.OnClick -= Sure_Click;
        Sure.OnClick += Sure_Click;
        Close.OnClick -= Close_Click;
        Close.OnClick += Close_Click;
     
        Quit.OnClick -= Quit_Click;
        Quit.OnClick += Quit_Click;
        TankUp.OnClick -= TankUp_Click;
        TankUp.OnClick += TankUp_Click;
        Continue.OnClick -= Continue_Click;
        Continue.OnClick += Continue_Click;
        this.transform.position = new Vector3(Camara.BGleft,Camara.BGbottom+0.7f,0);
    }

    // Use this for initialization
    void Start()
    {
        

    }

    // Update is called once per frame
    void Update()
    {
        // While the upgrade screen is open, the loadout is re-applied every frame so barrels and
        // lasers follow purchases made there.
        if (PropertyScene.activeSelf)
        {
            Tank();
        }
        // On Pass 1 these levels are forced again every frame, so upgrades bought on that level do
        // not change Shot or Guided.
        if(GameControll.Pass==1)
        {
            PropertySceneControll.tank.Shot = 7;
            PropertySceneControll.tank.Guided = 3;
        }
        // The laser timer runs only when a laser level is owned. The HighTank branch also shows
        // the left and right sprites and drives both lasers, while the other kinds drive Lasser
        // only.
        if (PropertySceneControll.tank.Light > 0)
        {

            if (PropertySceneControll.tank.kindtank == PropertySceneControll.KindTank.HighTank &&
                  MainGameControll.IsMainGamePause == false && GameControll.GameOver == false)
            {
                left.gameObject.SetActive(true);
                right.gameObject.SetActive(true);
                if (NumHP > 0)
                {
                    // The timer moves forward only while the tank is alive. For example, at 3.2
                    // the lasers are on, at 7.3 they are off, and past 10 the timer goes back to
                    // 0.
                    time += Time.deltaTime;
                }
                else if (NumHP <= 0 || GameControll.GameOver)
                {
                    Lasser.gameObject.SetActive(false);
                    Lasser1.gameObject.SetActive(false);
                }
                if (time < 5 && NumHP > 0)
                {
                    Lasser.gameObject.SetActive(true);
                    Lasser1.gameObject.SetActive(true);
                }
                else if (time >= 5 && NumHP > 0)
                {
                    Lasser.gameObject.SetActive(false);
                    Lasser1.gameObject.SetActive(false);
                }
                // Once the timer goes back to 0, the time < 5 check switches the lasers on again
                // next frame.
                if (time > 10)
                {
                    time = 0;
                }

            }
            else if (MainGameControll.IsMainGamePause == false && GameControll.GameOver == false && PropertySceneControll.tank.kindtank != PropertySceneControll.KindTank.HighTank)
            {
                
                if (NumHP > 0)
                {
                    time += Time.deltaTime;
                }
                else if (NumHP <= 0 || GameControll.GameOver)
                {
                    Lasser.gameObject.SetActive(false);
                }
                if (time < 5 && NumHP > 0)
                {
                    Lasser.gameObject.SetActive(true);
                }
                else if (time >= 5 && NumHP > 0)
                {
                    Lasser.gameObject.SetActive(false);
                }
                if (time > 10)
                {
                    time = 0;
                }
            }
        
        }
        // Pause or game over stops the tank by setting Speed to 0, because TankMove multiplies its
        // step by Speed.
        if (MainGameControll.IsMainGamePause == true || GameControll.GameOver)
        {
            Speed = 0;
        }
        else if (MainGameControll.IsMainGamePause == false && GameControll.GameOver == false)
        {
            Speed = 4;
            
        }


        // TankMove runs even when paused. With Speed at 0 it only refreshes the HP bar.
        TankMove();
        // Death counts only while BossControll.Die is false. This branch runs every frame while
        // health stays at or below 0, so the flags and screens are set again each frame. Removing
        // before adding keeps Live at a single handler.
        if (NumHP <= 0 && BossControll.Die == false)
        {
            
            GameControll.GameOver = true;

            WeponSystem.enabled = false;
            Pause.enabled = false;
            Skill1.enabled = false;
            Skill2.enabled = false;
            Skill3.enabled = false;
            GameLoss = true;
            GmeOverScene.SetActive(true);
            FailBG.gameObject.SetActive(true);

            Live.OnClick -= Live_Click;
            Live.OnClick += Live_Click;
            

        }

        if (PropertySceneControll.tank.kindtank == PropertySceneControll.KindTank.HighTank &&
            PropertySceneControll.tank.Guided >= 1)
        {

            // The pulse grows by 0.05 on each axis every frame until its x scale passes 1, then
            // drops to 0 on the next frame, so it repeats as an expanding ring.
            if (CiBao.GetComponent<tk2dSprite>().scale.x <= 1&&
                CiBao.GetComponent<tk2dSprite>().scale.y<=1)
            {
                CiBao.GetComponent<tk2dSprite>().scale += new Vector3(0.05f, 0.05f, 0.0f);
            }
            else if (CiBao.GetComponent<tk2dSprite>().scale.x >= 1)
            {
                CiBao.GetComponent<tk2dSprite>().scale = new Vector3(0, 0, 0);
            }
        }
        // Runs last, so it also hides the lasers in the same frame that the death branch above
        // sets GameOver.
        if (GameControll.GameOver || NumHP <= 0)
        {
            if (PropertySceneControll.tank.kindtank == PropertySceneControll.KindTank.HighTank)
            {
                Lasser.gameObject.SetActive(false);
                Lasser1.gameObject.SetActive(false);
            }
            else
                Lasser.gameObject.SetActive(false);
                    
        }
    }
    void TankMove()
    {
        // The tank follows the Star marker on x only. The 0.2 dead zone keeps it from shaking back
        // and forth at the target.
        world = Star.transform.position;
        if (Mathf.Abs(world.x - this.transform.position.x) >0.2f)
        {

            if (world.x > this.transform.position.x)
            {

                // The step does not depend on frame time. At Speed 4 it moves 4 * 0.016 = 0.064
                // units each frame.
                transform.Translate(Vector3.right * Speed * 0.016f);
            }
            else if (world.x <= this.transform.position.x)
            {
                transform.Translate(Vector3.left * Speed * 0.016f);
            }
        }
        if (NumHP > 0)
        {
            // The bar width is NumHP / 100, so 100 gives 1 and 42 gives 0.42. Below zero health
            // the width is held at 0 instead of going negative.
            HP.transform.localScale = new Vector3(NumHP / 100, 1, 1);
        }
        else if (NumHP <= 0)
        {
            HP.transform.localScale = new Vector3(0, 1, 1);
        }
    }
    /// <summary>
    /// The bullet is destroyed before damage is applied. Normal enemy bullets always take 2 health.
    /// Boss shots, the other listed tags and objects named Sprite or Sprite1 take 2 up to Pass 3, 5
    /// on Passes 4 to 8, and 10 above Pass 8. Health can drop below 0, and Update handles that
    /// case.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "helicopterbulet" || other.tag == "leftfighterbulet"
              || other.tag == "BallPlanebulet" || other.tag == "redPlanebulet")
        {
            Destroy(other.gameObject);
            NumHP -= 2;
        }
        else if (other.tag == "BBB" || other.tag == "RBB" || other.tag == "BossGuided" || other.tag == "BossBulet1" || other.tag == "BossBulet2" || other.tag == "BossBulet3" || other.tag == "BossBulet4" ||
                other.tag == "rightfighterbulet" || other.name == "Sprite"
            || other.name == "Sprite1")
        {
            Destroy(other.gameObject);
            if (GameControll.Pass <= 3)
            {

                NumHP -= 2;
            }
            else if (GameControll.Pass > 3 && GameControll.Pass <= 8)
            {
                NumHP -= 5;
            }
            else if (GameControll.Pass > 8)
            {
                NumHP -= 10;
            }
        }
    }
    void Sure_Click()
    {



    }

    /// <summary>
    /// Declining the revive hides the revive offer, shows the failure panel and refreshes the gold
    /// text from NumGold.numGold.
    /// </summary>
    void Close_Click()
{
        EffectMusicController.Instance.Play(ClickMusic);
        fuhuo.gameObject.SetActive(false);

        fail.gameObject.SetActive(true);//显示失败界面
        NumGoldMesh.text = NumGold.numGold.ToString();
}
    void Quit_Click()
    {
        EffectMusicController.Instance.Play(ClickMusic);
        // Plays the click sound, then reloads the scene named "scene".
        Application.LoadLevel("scene");

    }

    /// <summary>
    /// Leaves the failed run for the upgrade screen. It turns back on the combat buttons that were
    /// disabled at death, swaps MainGame for PropertyScene, and clears GameOver, GameControll.time
    /// and IsMainGameStart.
    /// </summary>
    void TankUp_Click()
    {
        EffectMusicController.Instance.Play(ClickMusic);
        WeponSystem.enabled = true;
        Pause.enabled = true;
        Skill1.enabled = true;
        Skill2.enabled = true;
        Skill3.enabled = true;
        MainGame.SetActive(false);
        PropertyScene.SetActive(true);
        GameControll.GameOver = false;
        GameControll.time = 0;
        MainGameControll.IsMainGameStart = false;
        GmeOverScene.gameObject.SetActive(false);
    }

    void Continue_Click()
{
        EffectMusicController.Instance.Play(ClickMusic);
        Application.LoadLevel("scene");
        // IsContinue is static, so its value is still there after the scene load.
        GameControll.IsContinue = true;
}
    private Transform GetChild(Transform root, string name)
  {
      // GetComponentsInChildren includes root itself and returns the first match by name. It
      // returns null if nothing matches.
      foreach (Transform ChildTransform in root.GetComponentsInChildren<Transform>())
      {
          if (ChildTransform.name == name)
          {

              return ChildTransform; 
          }



      }
      return null;
  }
    /// <summary>
    /// Passing true also searches inactive children. The first component whose name matches is
    /// returned, or null if none matches.
    /// </summary>
    tk2dStaticSpriteBatcher GetChildBatcher(GameObject gameobject, string name)
    {
        foreach (tk2dStaticSpriteBatcher ChildBatcher in gameobject.GetComponentsInChildren<tk2dStaticSpriteBatcher>(true))
        {
            if (ChildBatcher.name == name)
            {
                return ChildBatcher;
            }
        }
        return null;
    }

    tk2dSprite GetChildSprite(GameObject gameobject, string name)
    {
        // Same search as GetChildBatcher, but for tk2dSprite, and it also includes inactive
        // objects.
        foreach (tk2dSprite child in gameobject.GetComponentsInChildren<tk2dSprite>(true))
        {
            if (child.name == name)
                return child;

        }
        return null;
    }
    //点击继续游戏
    void Live_Click()
    {
        // Plays the click sound and starts a purchase through EasySDK. Nothing here revives the
        // tank; GetLive is what restores the playing state.
        EffectMusicController.Instance.Play(ClickMusic);
        EasySDK.CallPurchases("PAYCODE_PLACEHOLDER");
    }
    /// <summary>
    /// Undoes the death branch of Update: restarts the background music, hides the failure screens,
    /// clears GameOver, turns the combat buttons back on and refills health to 100. GameLoss and
    /// the laser timer are left as they are.
    /// </summary>
    public void GetLive()
    {
        BackgroundMusicController.Instance.Play(GameBackMusic);
            FailBG.gameObject.SetActive(false);
            GmeOverScene.SetActive(false);
            GameControll.GameOver = false;
            WeponSystem.enabled = true;
            Pause.enabled = true;
            Skill1.enabled = true;
            Skill2.enabled = true;
            Skill3.enabled = true;
            NumHP = 100;
    }
    /// <summary>
    /// Without the true argument only active objects are searched, so "tou" is found only while it
    /// and its parent are active. Tank() activates the laser just before calling this, and uses the
    /// result directly, so the child must exist.
    /// </summary>
    tk2dSprite GetActiveChildSprite(tk2dSprite Parent, string ChildName)
    {
        foreach (tk2dSprite child in Parent.GetComponentsInChildren<tk2dSprite>())
        {
            if (child.name == ChildName)
            {
                return child;

            }
            
                    }
        return null;

    }

    /// <summary>
    /// Turns the Guided and Light levels into visible parts. Light 1, 2 and 3 give the laser a
    /// width of 0.3, 0.6 and 1 at height 4, and its "tou" child gets the same width at height 1.
    /// The MiddleTank's MiddleGuideWeponSystem is enabled at Guided 1 and 3 and disabled at 0 and
    /// 2. Levels outside 0 to 3 match no branch and leave the sprites as they were.
    /// </summary>
    void Tank()
    {
        if (PropertySceneControll.tank.kindtank == PropertySceneControll.KindTank.LowTank)
       {
              if (PropertySceneControll.tank.Guided == 0)
              {
                  tan1.gameObject.SetActive(false);
                  tan2.gameObject.SetActive(false);
                  tan3.gameObject.SetActive(false);
              }
              else if (PropertySceneControll.tank.Guided == 1)
              {
                 
                  tan1.gameObject.SetActive(false);
                  tan2.gameObject.SetActive(true);
                  tan3.gameObject.SetActive(false);
              }
              else if (PropertySceneControll.tank.Guided == 2)
              {

                  tan1.gameObject.SetActive(true);
                  tan2.gameObject.SetActive(false);
                  tan3.gameObject.SetActive(true);
              }
              else if (PropertySceneControll.tank.Guided == 3)
              {
                 
                  tan1.gameObject.SetActive(true);
                  tan2.gameObject.SetActive(true);
                  tan3.gameObject.SetActive(true);
              }
              //激光的效果
              if (PropertySceneControll.tank.Light == 0)
              {
                  Lasser.gameObject.SetActive(false);
              }
              else if (PropertySceneControll.tank.Light == 1)
              {

                  Lasser.gameObject.SetActive(true);
                  Lasser.GetComponent<tk2dSprite>().scale = new Vector3(0.3f, 4f, 1f);
                  GetActiveChildSprite(Lasser, "tou").GetComponent<tk2dSprite>().scale =new Vector3(0.3f, 1f, 1f);

              }
              else if (PropertySceneControll.tank.Light == 2)
              {
                  Lasser.gameObject.SetActive(true);
                  Lasser.GetComponent<tk2dSprite>().scale = new Vector3(0.6f, 4f, 1f);
                  GetActiveChildSprite(Lasser, "tou").GetComponent<tk2dSprite>().scale = new Vector3(0.6f, 1f, 1f);
              }
              else if (PropertySceneControll.tank.Light == 3)
              {
                  Lasser.gameObject.SetActive(true);
                  Lasser.GetComponent<tk2dSprite>().scale = new Vector3(1f, 4f, 1f);
                  GetActiveChildSprite(Lasser, "tou").GetComponent<tk2dSprite>().scale =new Vector3(1f, 1f, 1f);
              }
            }
        else if (PropertySceneControll.tank.kindtank == PropertySceneControll.KindTank.MiddleTank)
        {
            if (PropertySceneControll.tank.Guided == 0)
            {
              
                this.gameObject.SetActive(true);
                GetComponent<MiddleGuideWeponSystem>().enabled = false;
            }
            else if (PropertySceneControll.tank.Guided == 1)
            {
                this.gameObject.SetActive(true);
                MidLeft.gameObject.SetActive(true);
                MidRight.gameObject.SetActive(true);
                GetComponent<MiddleGuideWeponSystem>().enabled = true;
            }
            else if (PropertySceneControll.tank.Guided == 2)
            {
                Debug.Log(PropertySceneControll.tank.Guided);
                this.gameObject.SetActive(true);
                GetComponent<MiddleGuideWeponSystem>().enabled = false;
                MidRight.gameObject.SetActive(true);
                MidLeft.gameObject.SetActive(true);
                MidGuan.gameObject.SetActive(true);
                MidGuan1.gameObject.SetActive(true);
            }
            else if (PropertySceneControll.tank.Guided == 3)
            {
              
                this.gameObject.SetActive(true);
                GetComponent<MiddleGuideWeponSystem>().enabled = true;
                MidLeft.gameObject.SetActive(true);
                MidRight.gameObject.SetActive(true);
                MidGuan.gameObject.SetActive(true);
                MidGuan1.gameObject.SetActive(true);
                MidOutLeft.gameObject.SetActive(true);
                MidOutRight.gameObject.SetActive(true);
            }
            //激光的效果
            if (PropertySceneControll.tank.Light == 0)
            {
                Lasser.gameObject.SetActive(false);
            }
            else if (PropertySceneControll.tank.Light == 1)
            {

                Lasser.gameObject.SetActive(true);
                Lasser.GetComponent<tk2dSprite>().scale = new Vector3(0.3f, 4f, 1f);
                GetActiveChildSprite(Lasser, "tou").GetComponent<tk2dSprite>().scale = new Vector3(0.3f, 1f, 1f);

            }
            else if (PropertySceneControll.tank.Light == 2)
            {
                Lasser.gameObject.SetActive(true);
                Lasser.GetComponent<tk2dSprite>().scale = new Vector3(0.6f, 4f, 1f);
                GetActiveChildSprite(Lasser, "tou").GetComponent<tk2dSprite>().scale = new Vector3(0.6f, 1f, 1f);
            }
            else if (PropertySceneControll.tank.Light == 3)
            {
                Lasser.gameObject.SetActive(true);
                Lasser.GetComponent<tk2dSprite>().scale = new Vector3(1f, 4f, 1f);
                GetActiveChildSprite(Lasser, "tou").GetComponent<tk2dSprite>().scale = new Vector3(1f, 1f, 1f);
            }
        }
        else if (PropertySceneControll.tank.kindtank == PropertySceneControll.KindTank.HighTank)
        {
            //高级坦克激光
            if (PropertySceneControll.tank.Light == 0)
            {
                Lasser.gameObject.SetActive(false);
                Lasser1.gameObject.SetActive(false);
            }
            else if (PropertySceneControll.tank.Light == 1)
            {

                Lasser.gameObject.SetActive(true);
                Lasser1.gameObject.SetActive(true);
                Lasser.GetComponent<tk2dSprite>().scale = new Vector3(0.3f, 4f, 1f);
                Lasser1.GetComponent<tk2dSprite>().scale = new Vector3(0.3f, 4f, 1f);
                GetActiveChildSprite(Lasser, "tou").GetComponent<tk2dSprite>().scale = new Vector3(0.3f, 1f, 1f);
                GetActiveChildSprite(Lasser1, "tou").GetComponent<tk2dSprite>().scale = new Vector3(0.3f, 1f, 1f);

            }
            else if (PropertySceneControll.tank.Light == 2)
            {
                Lasser.gameObject.SetActive(true);
                Lasser1.gameObject.SetActive(true);
                Lasser.GetComponent<tk2dSprite>().scale = new Vector3(0.6f, 4f, 1f);
                Lasser1.GetComponent<tk2dSprite>().scale = new Vector3(0.6f, 4f, 1f);
                GetActiveChildSprite(Lasser, "tou").GetComponent<tk2dSprite>().scale = new Vector3(0.6f, 1f, 1f);
                GetActiveChildSprite(Lasser1, "tou").GetComponent<tk2dSprite>().scale = new Vector3(0.6f, 1f, 1f);
            }
            else if (PropertySceneControll.tank.Light == 3)
            {
                Lasser.gameObject.SetActive(true);
                Lasser1.gameObject.SetActive(true);
                Lasser.GetComponent<tk2dSprite>().scale = new Vector3(1f, 4f, 1f);
                Lasser1.GetComponent<tk2dSprite>().scale = new Vector3(1f, 4f, 1f);
                GetActiveChildSprite(Lasser, "tou").GetComponent<tk2dSprite>().scale = new Vector3(1f, 1f, 1f);
                GetActiveChildSprite(Lasser1, "tou").GetComponent<tk2dSprite>().scale = new Vector3(1f, 1f, 1f);
            }
        }
    }

}
