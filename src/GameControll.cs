/*
 * Holds the level's shared static state and runs its timeline. OnEnable resets the statics each
 * time the object is enabled and seeds saved progress on first launch. Update advances the level
 * clock, shows the boss warning, raises IsBoss when time reaches GameTime, and runs the rapid-kill
 * mode that EnemyControll starts after 50 kills.
 */
using UnityEngine;

public class GameControll : MonoBehaviour {
	public static int Pass;//玩家通过的关数
	public static float GameTime;//游戏总时间
	public static float time;//游戏已经进行的时间
	public static bool IsBoss;//是否刷BOSS
	public static float NumDie;//连续杀死的敌机数量
	public static bool RaipidKill;
	public float RaipidKillTime;
	public tk2dSprite Black;
	public tk2dStaticSpriteBatcher Dangerous;
	public tk2dSprite tip;
	public tk2dSprite kill;
	public float killSpeed;
	public static bool IsContinue;
	public GameObject MapScene;
	public GameObject StartScene;
	public static int SumNumGold;
	public static bool GameOver;
	private float killBannerHoldTime;
	private bool isyuan;
	void OnEnable()
	{
		Application.targetFrameRate = 60;
		//*****控制帧频
		GameOver = false;
		Pass = 0;
		SumNumGold = PlayerPrefs.GetInt("SumNumGold");
		time = 0;
		NumDie = 0;
		IsBoss = false;
		RaipidKill = false;
		killSpeed = 10f;
		// PlayerPrefs.GetInt returns 0 for a missing key, so this block runs only until isFirst is
		// saved as 1.
		if(PlayerPrefs.GetInt("isFirst") == 0)//给游戏数据进行初始化
		{
			PlayerPrefs.SetInt ("SumNumGold",0);//总金币数目
			PlayerPrefs.SetInt ("Award",0);
			PlayerPrefs.SetInt ("lucky",0);
			PlayerPrefs.SetInt ("LowTankIsClear",1);//初级坦克
			PlayerPrefs.SetInt ("LowTankShot",2);
			PlayerPrefs.SetInt ("LowTankGuide",0);
			PlayerPrefs.SetInt ("LowTankLight",0);
			
			PlayerPrefs.SetInt ("MiddleTankIsClear",0);//中级坦克
			PlayerPrefs.SetInt ("MiddleTankShot",2);
			PlayerPrefs.SetInt ("MiddleTankGuide",0);
			PlayerPrefs.SetInt ("MiddleTankLight",0);

			PlayerPrefs.SetInt ("HighTankIsClear",0);
			PlayerPrefs.SetInt ("HighTankShot",2);
			PlayerPrefs.SetInt ("HighTankGuide",0);
			PlayerPrefs.SetInt ("HighTankLight",0);

			PlayerPrefs.SetInt ("GamePass",1);
			PlayerPrefs.SetInt ("KindTank",0);
			PlayerPrefs.SetInt ("isFirst",1);
		}
		MainGameControll.IsMainGameStart = false;
		if(IsContinue) //为了体现游戏的存档
		{
			StartScene.gameObject.SetActive (false);
			MapScene.gameObject.SetActive (true);
			IsContinue = false;
		}
		
			
	}
	
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		// The clock stops during both pause and rapid kill, so each of them delays the boss.
		if(MainGameControll.IsMainGameStart && !RaipidKill && !MainGameControll.IsMainGamePause)
		{
			time += Time.deltaTime;
			kill.transform.position = new Vector3(13f,0.5f,0);
			killBannerHoldTime = 0;
			isyuan = false;
			
			// Each loop shows or hides both markers on its first pass and breaks on its second.
			// With GameTime 60, the warning appears at 57 s and is hidden at 59 s, before the boss
			// arrives at 60.
			while(time >= GameTime-3 && !IsBoss && !RaipidKill)
			{
				if(!Dangerous.gameObject.activeSelf && !tip.gameObject.activeSelf)
				{
					Dangerous.gameObject.SetActive(true);//在BOSS即将出现之前设置报警标示
					tip.gameObject.SetActive(true);
				}else if(Dangerous.gameObject.activeSelf && tip.gameObject.activeSelf)
				{
					break;
				}
			}
			while(time >= GameTime-1 && !IsBoss && !RaipidKill)
			{
				if(Dangerous.gameObject.activeSelf && tip.gameObject.activeSelf)
				{
					Dangerous.gameObject.SetActive(false);//2SEC之后将警报标示关闭
					tip.gameObject.SetActive(false);
				}else if(!Dangerous.gameObject.activeSelf && !tip.gameObject.activeSelf)
				{
					break;
				}
			}
			if(time >= GameTime && !IsBoss) //游戏刷新boss的时间
			{
				IsBoss = true;
			}
		}
		if(RaipidKill && !IsBoss)//在快速击毁敌机的时候刷出一个特效，让所有的敌机爆炸－－－－在游戏关键击毁50架敌机的时候出现
		{
			// The fire level is forced to 7 for the whole rapid-kill span.
			PropertySceneControll.tank.Shot = 7;
			RaipidKillTime += Time.deltaTime;
			if(kill.transform.position.x <= 0)
			{
				// The banner slides left 0.144 units per frame until x reaches 0, holds there, and
				// slides on after three seconds.
				kill.transform.Translate(0 * Vector3.left *0.016f);
				isyuan = true;
			}else if(kill.transform.position.x> 0)
			{
				kill.transform.Translate(9 * Vector3.left *0.016f);
			}
			if(isyuan)
			{
				killBannerHoldTime += Time.deltaTime;
				if(killBannerHoldTime >=3)
				{
					kill.transform.Translate(9 * Vector3.left *0.016f);
				}
			}
			// RaipidKillTime uses scaled time, so at timeScale 1.5 the 25 seconds last about 16.7
			// real seconds.
			if(RaipidKillTime > 25)
			{
				Time.timeScale = 1;
				RaipidKill = false;
				RaipidKillTime = 0;
				kill.transform.localPosition = new Vector3(13f,0.5f,0);
				Black.gameObject.SetActive(false);
				// On Pass 1 the forced fire level is not restored from PlayerPrefs.
				if(Pass != 1)
				{
					if(PropertySceneControll.tank.kindtank == PropertySceneControll.KindTank.LowTank)
					{
						PropertySceneControll.tank.Shot = PlayerPrefs.GetInt("LowTankShot");
					}else if(PropertySceneControll.tank.kindtank == PropertySceneControll.KindTank.MiddleTank)
					{
						PropertySceneControll.tank.Shot = PlayerPrefs.GetInt("MiddleTankShot");
					}else if(PropertySceneControll.tank.kindtank == PropertySceneControll.KindTank.HighTank)
					{
						PropertySceneControll.tank.Shot = PlayerPrefs.GetInt("HighTankShot");
					}
				}
				

			}
		}
	}
}
