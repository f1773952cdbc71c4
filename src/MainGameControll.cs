/*
 * Runs the in-game HUD. On enable it clears the kill bar, loads the skill counts, resets the
 * static flags, wires each button handler, shows and slides in the tank variant chosen in
 * PropertySceneControll, and allows creation one second later. Update redraws the HUD every frame
 * from these public static flags and from GameControll. A skill button with charges left spends
 * one charge stored in PlayerPrefs and starts a timed effect coroutine. With none left, it pauses,
 * shows Tip, and waits for GetSkill to grant one charge or for Close to dismiss it; SetActive
 * locks or unlocks all five buttons together.
 */
using UnityEngine;
using System.Collections;

public class MainGameControll : MonoBehaviour {


	public tk2dSprite Tank;
	public tk2dSprite MiddleTank;
	public tk2dSprite HighTank;
	public tk2dSprite Star;
	//是否开启游戏
	public static bool IsMainGameStart = false;

	public AudioClip home;
	//属性
	public GameObject PropertyScene;
	//暂停
	public tk2dUIItem Pause;
	//武器系统
	public tk2dUIItem WeponSystem;
	//是否暂停游戏
	public static bool IsMainGamePause = false;
	
	//绿色点
	public tk2dSprite GreenPoint;
	public tk2dTextMesh NumberGold;
	//是否创建飞机
	public static bool IsCreate = false;
	//死亡飞机数
	public static int DiePlane = 0;
	
	//Boss的到达血量
	public tk2dSprite BossHP;

	//提示 
	public tk2dSprite Tip;

	//技能1
	public tk2dUIItem Skill1;
	//技能2
	public tk2dUIItem Skill2;
	//技能3
	public tk2dUIItem Skill3;
	//确定
	public tk2dUIItem Sure;
	//关闭
	public tk2dUIItem Close;

	//暂停页面
	public tk2dSprite PauseBG;
	//回到标题
	public tk2dUIItem BackTitle;
	//回到游戏
	public tk2dUIItem BackGame;
	

	//显示技能1的数量
	public tk2dTextMesh NumSkill1;
	//显示技能2的数量
	public tk2dTextMesh NumSkill2;
	//显示技能3的数量
	public tk2dTextMesh NumSkill3;

	//技能2需要点击的
	public tk2dSprite Lighting1;
	public tk2dSprite Lighting2;
	public tk2dSprite Lighting3;
	public tk2dSprite Lighting4;
	public tk2dSprite Lighting5;

	//技能1需要
	public GameObject DiegameObject;
	//技能3需要
	public tk2dSprite Bom;
	/// <summary>
	/// Shaken for half a second when skill 3 fires.
	/// </summary>
	public Transform Target;
	/// <summary>
	/// Faded out together with Bom during skill 3.
	/// </summary>
	public tk2dSprite Guang;


	//死亡飞机的数量
	public tk2dTextMesh NumDiePlane;
	//进度条
	public tk2dClippedSprite Tiao;


	//提示符
	public int MissingSkill = 0;
	

	//音乐
	//摧毁

	public AudioClip destroy;

	public AudioClip expl_medium;

	public AudioClip lasser;

	public AudioClip ClickMusic;
	// Use this for initialization.
	void Awake()
	{
		iTween.Init(this.gameObject);
	}
	void OnEnable () {
		// A clip width of 0 starts the kill bar empty; Update widens it as kills are counted.
		Tiao.GetComponent<tk2dClippedSprite>().ClipRect = new Rect(0f, 0f, 0, 1f);
		DiegameObject.gameObject.SetActive(false);
	
		// Missing keys read as 0, so a new player sees zeros and any skill press opens the tip.
		NumSkill1.text = PlayerPrefs.GetInt("Skill1").ToString();
		NumSkill2.text = PlayerPrefs.GetInt("Skill2").ToString();
		NumSkill3.text = PlayerPrefs.GetInt("Skill3").ToString();

		BossHP.gameObject.SetActive(false);
		//创建飞机为假
		IsCreate = false;
		IsMainGameStart = true;
		//暂停开始为假
		IsMainGamePause = false;
		//技能放开按钮开始
		this.WeponSystem.OnClick -= WeponSystem_Click;
		this.WeponSystem.OnClick += WeponSystem_Click;
		//死亡飞机为0
		DiePlane = 0;
		//技能按钮
		Skill1.OnClick -= Skill1_Click;
		Skill1.OnClick += Skill1_Click;
		Skill2.OnClick -= Skill2_Click;
		Skill2.OnClick += Skill2_Click;
		Skill3.OnClick -= Skill3_Click;
		Skill3.OnClick += Skill3_Click;

		Sure.OnClick -= Sure_Click;
		Sure.OnClick += Sure_Click;
		Close.OnClick -= Close_Click;
		Close.OnClick += Close_Click;
		//暂停击按键开始
		Pause.OnClick -= Pause_Click;
		Pause.OnClick += Pause_Click;
		BackGame.OnClick -= BackGame_Click;
		BackGame.OnClick += BackGame_Click;
		BackTitle.OnClick -= BackTitle_Click;
		BackTitle.OnClick += BackTitle_Click;
	
		// At most one branch matches, so only that tank sprite stays active, and it slides to x =
		// 0 over one second.
		if(PropertySceneControll.tank.kindtank == PropertySceneControll.KindTank.LowTank)
		{
			Tank.gameObject.SetActive(true);
			MiddleTank.gameObject.SetActive(false);
			HighTank.gameObject.SetActive(false);
			iTween.MoveTo(Tank.gameObject,iTween.Hash("x",0.0f,"time",1.0f,"easeType",iTween.EaseType.linear));
		
		
		}else if(PropertySceneControll.tank.kindtank == PropertySceneControll.KindTank.MiddleTank)
		{
			HighTank.gameObject.SetActive(false);
			MiddleTank.gameObject.SetActive(true);
			Tank.gameObject.SetActive(false);
			iTween.MoveTo(MiddleTank.gameObject,iTween.Hash("x",0.0f,"time",1.0f,"easeType",iTween.EaseType.linear));

	
		}else if(PropertySceneControll.tank.kindtank == PropertySceneControll.KindTank.HighTank)
		{
			HighTank.gameObject.SetActive(true);
			Tank.gameObject.SetActive(false);
			MiddleTank.gameObject.SetActive(false);
			iTween.MoveTo(HighTank.gameObject,iTween.Hash("x",0.0f,"time",1.0f,"easeType",iTween.EaseType.linear));
			
	
		}
		// The one-second delay matches the tank's slide-in time before IsCreate turns true.
		StartCoroutine(StartCotroll());
		NumDiePlane.gameObject.SetActive(true);
	}
	void Start()
	{
		
		
	}

	/// <summary>
	/// A second press while already paused does nothing; BackGame_Click is the way out of this
	/// state.
	/// </summary>
	void Pause_Click()
	{
		
		EffectMusicController.Instance.Play(ClickMusic);
		if(IsMainGamePause == false)
		{
			IsMainGamePause = true;
			PauseBG.gameObject.SetActive(true);
			SetActive(false);
		}
	}

	/// <summary>
	/// Pauses without calling SetActive, so Update hides the weapon and pause buttons for as long
	/// as IsMainGamePause stays true.
	/// </summary>
	void WeponSystem_Click()
	{
		
		EffectMusicController.Instance.Play(ClickMusic);
		//音乐处理
		EffectMusicController.Instance.Play(home);
		PropertyScene.gameObject.SetActive(true);
		IsMainGamePause = true;
	}
	//根据是否暂停游戏决定关闭
	void Update () 
	{
		// Hides or shows the objects every frame, so any other code that changes IsMainGamePause
		// is reflected here.
		if(IsMainGamePause)
		{
			WeponSystem.gameObject.SetActive(false);
			Pause.gameObject.SetActive(false);	
		}else if(!IsMainGamePause)
		{
			WeponSystem.gameObject.SetActive(true);
			Pause.gameObject.SetActive(true);	
		}
		//当是连续杀敌时候
		if(GameControll.RaipidKill == true)
		{
			// During a rapid kill these two buttons are switched off, and the kill bar is not
			// updated.
			WeponSystem.enabled =false;
			Pause.enabled =false;
		}else if(GameControll.RaipidKill == false)
		{
			WeponSystem.enabled = true;
			Pause.enabled = true;
			// The bar fills in steps of one fiftieth, so NumDie = 25 gives a clip width of 0.5, or
			// half full.
			Tiao.GetComponent<tk2dClippedSprite>().ClipRect = new Rect(0f, 0f, GameControll.NumDie/50f, 1f);
		}
		if(GameControll.IsBoss == false)
		{
		
			// With time at 0 the dot sits at x = -1.9, and with time equal to GameTime it sits
			// near -1.9 + 3.3 = 1.4. It freezes in place once a boss is active.
			GreenPoint.transform.localPosition = new Vector3(-1.9f+GameControll.time*(3.3f/GameControll.GameTime+0.0001f),GreenPoint.transform.localPosition.y,GreenPoint.transform.localPosition.z);
		
		}
		// Gold is read from PlayerPrefs every frame, so changes saved elsewhere appear at once.
		NumberGold.text = PlayerPrefs.GetInt("SumNumGold").ToString();

		NumDiePlane.text = DiePlane.ToString();
	}
	void Skill1_Click()
	{
		EffectMusicController.Instance.Play(ClickMusic);
		// MissingSkill records which skill was empty, so GetSkill knows which counter to raise.
		if(PlayerPrefs.GetInt("Skill1") <= 0)
		{
			MissingSkill = 1;
			Tip.gameObject.SetActive(true);
			IsMainGamePause = true;
			SetActive(false);
		}else if(PlayerPrefs.GetInt("Skill1") > 0)
		{
			// The charge is taken and saved before the effect starts, so every press costs exactly
			// one.
			PlayerPrefs.SetInt("Skill1",PlayerPrefs.GetInt("Skill1")-1);
			NumSkill1.text = PlayerPrefs.GetInt("Skill1").ToString();
			//播放
			EffectMusicController.Instance.Play(destroy);
			StartCoroutine(DieGameObjectControll());
		}
	}


	void Skill2_Click()
	{
		
		EffectMusicController.Instance.Play(ClickMusic);
		if(PlayerPrefs.GetInt("Skill2") <= 0)
		{
			MissingSkill = 2;
			Tip.gameObject.SetActive(true);
			IsMainGamePause = true;
			SetActive(false);
		}
		else if(PlayerPrefs.GetInt("Skill2") > 0)
		{
			//播放
			EffectMusicController.Instance.Play(lasser);
			PlayerPrefs.SetInt("Skill2",PlayerPrefs.GetInt("Skill2")-1);
			NumSkill2.text = PlayerPrefs.GetInt("Skill2").ToString();
			StartCoroutine(LightingControll());
		}
	}

	void Skill3_Click()
	{
	
		EffectMusicController.Instance.Play(ClickMusic);
		if(PlayerPrefs.GetInt("Skill3") <= 0)
		{
			MissingSkill = 3;
			Tip.gameObject.SetActive(true);	
			IsMainGamePause = true;
			SetActive(false);
		}
		
		else if(PlayerPrefs.GetInt("Skill3") > 0)
		{
			
			PlayerPrefs.SetInt("Skill3",PlayerPrefs.GetInt("Skill3")-1);
			NumSkill3.text = PlayerPrefs.GetInt("Skill3").ToString();
			EffectMusicController.Instance.Play(expl_medium);
			StartCoroutine(BomControll());//播放
		}
	}
	void Sure_Click()
	{
		// Starts a purchase through EasySDK; GetSkill is the public method that grants the charge.
		EasySDK.CallPurchases("YOUR_FEE_ID");
	}
	//增加技能
	public void GetSkill()
	{
		//开始
		IsMainGamePause = false;
		Tip.gameObject.SetActive(false);
		// Adds one charge of the skill noted in MissingSkill. When MissingSkill is 0, only the
		// unpause and button unlock happen.
		if(MissingSkill == 1)
		{
			PlayerPrefs.SetInt("Skill1",PlayerPrefs.GetInt("Skill1")+1);
			NumSkill1.text = PlayerPrefs.GetInt("Skill1").ToString();
		}
		else if(MissingSkill == 2)
		{
			PlayerPrefs.SetInt("Skill2",PlayerPrefs.GetInt("Skill2")+1);
			NumSkill2.text = PlayerPrefs.GetInt("Skill2").ToString();
		}else if(MissingSkill == 3)
		{
			PlayerPrefs.SetInt("Skill3",PlayerPrefs.GetInt("Skill3")+1);
			NumSkill3.text = PlayerPrefs.GetInt("Skill3").ToString();
		}
		// Resetting to 0 keeps a later GetSkill call from granting the same skill twice.
		MissingSkill = 0;
		SetActive(true);
	}
	/// <summary>
	/// Dismisses the tip without granting anything and resumes play.
	/// </summary>
	void Close_Click()
	{
		EffectMusicController.Instance.Play(ClickMusic);
		//开始
		IsMainGamePause = false;
		Tip.gameObject.SetActive(false);
		MissingSkill = 0;
		SetActive(true);
	}
	void BackGame_Click()
	{
		EffectMusicController.Instance.Play(ClickMusic);
		PauseBG.gameObject.SetActive(false);
		IsMainGamePause = false;
		SetActive(true);
	}
	void BackTitle_Click()
	{
		EffectMusicController.Instance.Play(ClickMusic);
		// Unlocks the buttons before loading the title scene named "Scene".
		SetActive(true);
		Application.LoadLevel("Scene");
	}
	IEnumerator StartCotroll()
	{
		yield return new WaitForSeconds(1.0f);
		// Lets creation begin one second after this component is enabled.
		IsCreate = true;
	}

	IEnumerator LightingControll()
	{   
		Lighting1.gameObject.SetActive(true);
		Lighting2.gameObject.SetActive(true);
		Lighting3.gameObject.SetActive(true);
		Lighting4.gameObject.SetActive(true);
		Lighting5.gameObject.SetActive(true);
		// Skill 2 stays locked for the 2.5 s the lightning is shown, so it cannot be stacked, and
		// then until the game is no longer paused.
		Skill2.enabled = false;
		yield return new WaitForSeconds(2.5f);
		Lighting1.gameObject.SetActive(false);
		Lighting2.gameObject.SetActive(false);
		Lighting3.gameObject.SetActive(false);
		Lighting4.gameObject.SetActive(false);
		Lighting5.gameObject.SetActive(false);
		while(IsMainGamePause) yield return null;
		Skill2.enabled = true;
	}

	IEnumerator DieGameObjectControll()
	{
		DiegameObject.gameObject.SetActive(true);
		// Locks only skill 1 while the effect object is shown for 0.3 s; it unlocks once the game
		// is no longer paused.
		Skill1.enabled = false;
		yield return new WaitForSeconds(0.3f);
		DiegameObject.gameObject.SetActive(false);
		while(IsMainGamePause) yield return null;
		Skill1.enabled = true;
	}
	IEnumerator BomControll()
	{   
		// Locks skill 3 for about one second of effects, and after that until the game is
		// unpaused.
		Skill3.enabled = false;
		Bom.gameObject.SetActive(true);
		//改变透明度 值都初始化为1了 
		Bom.color = new Color(Bom.color.r,Bom.color.g,Bom.color.b,1);
		DiegameObject.gameObject.SetActive(true);
		iTween.ShakePosition(Target.gameObject, iTween.Hash("x",1.0f,"y",1.0f,"time",0.5f));
		// iTween calls OnUpdateTween and OnUpdateTween1 by name on this object, passing a value
		// that falls from 1 to 0 over 1.5 s.
		iTween.ValueTo(Bom.gameObject, iTween.Hash("from", 1, "to",  0, "time", 1.5f, "onupdate","OnUpdateTween","onupdatetarget",gameObject));
		iTween.ValueTo(Guang.gameObject, iTween.Hash("from", 1, "to",  0, "time", 1.5f, "onupdate","OnUpdateTween1","onupdatetarget",gameObject));
		yield return new WaitForSeconds(0.3f);
		DiegameObject.gameObject.SetActive(false);
		yield return new WaitForSeconds(0.7f);
		
		// Deactivated after 1.0 s, so Bom's fade stops at about one third alpha.
		Bom.gameObject.SetActive(false);
		while(IsMainGamePause) yield return null;
		Skill3.enabled = true;
	}
	
	/// <summary>
	/// Applies the tweened value as Bom's alpha and keeps its RGB unchanged.
	/// </summary>
	void OnUpdateTween(float value) 
	{
		tk2dBaseSprite tmpSprite = Bom.GetComponent<tk2dBaseSprite>();
		tmpSprite.color = new Color(tmpSprite.color.r,tmpSprite.color.g,tmpSprite.color.b,value);
		
	}
	void OnUpdateTween1(float value) 
	{
		tk2dBaseSprite tmpSprite = Guang.GetComponent<tk2dSprite>();
		tmpSprite.color = new Color(tmpSprite.color.r,tmpSprite.color.g,tmpSprite.color.b,value);
		
	}
	//设置按钮关闭
	void SetActive(bool active)
	{
		// Changes only the components' enabled flags, so the buttons stay visible while locked.
		Skill1.enabled = active;
		Skill2.enabled = active;
		Skill3.enabled = active;
	
		Pause.enabled = active;
		WeponSystem.enabled = active;
	}
}
