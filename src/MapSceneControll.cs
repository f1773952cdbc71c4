/*
 * Runs a two-page stage-select screen with ten stage buttons in Pass. Clicking a stage stores its
 * zero-based index in the static n and writes per-stage values into GameControll. It also sets the
 * background sprites, spawns a pooled copy of that button's "map" sprite and tweens it across, and
 * locks the other buttons. After a short delay the Black coroutine shows an overlay with boss,
 * font and title sprites. It then shows either StartButton or Tip, depending on the saved
 * "GamePass" progress. Start and Close both recycle the copy under Pass[n], so a stage handler
 * must run before either of them.
 */
using UnityEngine;
using System.Collections;

public class MapSceneControll : MonoBehaviour {
	public tk2dSprite Map1,Map2,BlackBG,Cue,Boss,Font,Title;
	/// <summary>
	/// Index of the chosen stage, 0 to 9, matching the Pass array slot. It is set by the
	/// PassN_Click handlers and read by Black, Start_Click and Close_Click. Being static, it is one
	/// value shared by every instance of the class.
	/// </summary>
	public static int n;
	public tk2dSprite BG,BG1,BG2,HBG,HBG1,HBG2;
	public tk2dUIItem PreviousPage,NextPage,Continue,Return,StartButton,Close;
	/// <summary>
	/// Every loop in this class runs over ten slots, so the array assigned in the inspector must
	/// hold at least ten items.
	/// </summary>
	public tk2dUIItem[] Pass=new tk2dUIItem[10];
	/// <summary>
	/// Black uses Collection for stages 0 to 4 and 8 to 9, and Collection3 for stages 5 to 7.
	/// </summary>
	public tk2dSpriteCollectionData Collection,Collection3,Collection5,Collection4;
	public tk2dSprite Tip;
	public GameObject StartScene,PropertyScene;
	public AudioClip MapBackMusic,ClickMusic;
	
	/// <summary>
	/// Runs each time the screen is activated, including when Return_Click or Start_Click is undone
	/// by another screen reactivating this one. It resets the screen to page one with every button
	/// usable.
	/// </summary>
	void OnEnable()
	{
		BackgroundMusicController.Instance.Play(MapBackMusic);
		BlackBG.gameObject.SetActive(false);
		Map1.gameObject.SetActive(true);
		Map2.gameObject.SetActive(true);
		// Undoes the locking done by a stage click, so a stage left without Close still gets
		// usable buttons on the next visit.
		for(int i=0;i<10;++i)
		{
			Pass[i].enabled=true;
		}
		for(int i=0;i<10;++i)
		{
			// Builds a pool from each button's child sprite named exactly "map". The stage
			// handlers later Spawn from these pools. GetChild sees only active objects, so Map2
			// stays active until after this loop.
			GetChild(Pass[i],"map").CreatePool();
		}
		// Hidden only after the pools exist, so the screen opens on the first page.
		Map2.gameObject.SetActive(false);
		PreviousPage.enabled=true;
		NextPage.enabled=true;
		Continue.enabled=true;
		Return.enabled=true;
		StartButton.enabled=true;
		Close.enabled=true;
		PreviousPage.OnClick+=PreviousPage_Click;
		NextPage.OnClick+=NextPage_Click;
		Continue.OnClick+=Continue_Click;
		Return.OnClick+=Return_Click;
		StartButton.OnClick+=Start_Click;
		Close.OnClick+=Close_Click;
		Pass[0].OnClick+=Pass0_Click;
		Pass[1].OnClick+=Pass1_Click;
		Pass[2].OnClick+=Pass2_Click;
		Pass[3].OnClick+=Pass3_Click;
		Pass[4].OnClick+=Pass4_Click;
		Pass[5].OnClick+=Pass5_Click;
		Pass[6].OnClick+=Pass6_Click;
		Pass[7].OnClick+=Pass7_Click;
		Pass[8].OnClick+=Pass8_Click;
		Pass[9].OnClick+=Pass9_Click;
	}
	void Start () {
	}
	void Update () {

	}
	/// <summary>
	/// Switches back to the first page and makes only NextPage usable. The stage buttons' enabled
	/// flags are left as they were.
	/// </summary>
	void PreviousPage_Click()
	{
		EffectMusicController.Instance.Play(ClickMusic);
		Map2.gameObject.SetActive(false);
		Map1.gameObject.SetActive(true);
		PreviousPage.enabled=false;
		NextPage.enabled=true;
	}
	/// <summary>
	/// Switches to the second page and makes only PreviousPage usable.
	/// </summary>
	void NextPage_Click()
	{
		EffectMusicController.Instance.Play(ClickMusic);
		Map1.gameObject.SetActive(false);
		Map2.gameObject.SetActive(true);
		// Slots 5 to 9 are the stages reached from the second page, as Continue_Click shows by
		// activating Map2 for them.
		for(int i=5;i<10;++i)
		{
			Pass[i].enabled=true;
		}
		PreviousPage.enabled=true;
		NextPage.enabled=false;
	}
	/// <summary>
	/// Jumps straight to the stage after the last one saved. A saved value k calls the handler for
	/// index k-1 and shows the page holding it. For example, GamePass 7 shows Map2 and calls
	/// Pass6_Click, so n becomes 6. PlayerPrefs.GetInt returns 0 for a missing key, and any value
	/// outside 1 to 10 does nothing beyond the click sound.
	/// </summary>
	void Continue_Click()
	{
		EffectMusicController.Instance.Play(ClickMusic);
		if(PlayerPrefs.GetInt("GamePass")==1)
		{
			Map2.gameObject.SetActive(false);
			Map1.gameObject.SetActive(true);
			Pass0_Click();
		}
		else if(PlayerPrefs.GetInt("GamePass")==2)
		{
			Map2.gameObject.SetActive(false);
			Map1.gameObject.SetActive(true);
			Pass1_Click();
		}
		else if(PlayerPrefs.GetInt("GamePass")==3)
		{
			Map2.gameObject.SetActive(false);
			Map1.gameObject.SetActive(true);
			Pass2_Click();
		}
		else if(PlayerPrefs.GetInt("GamePass")==4)
		{
			Map2.gameObject.SetActive(false);
			Map1.gameObject.SetActive(true);
			Pass3_Click();
		}
		else if(PlayerPrefs.GetInt("GamePass")==5)
		{
			Map2.gameObject.SetActive(false);
			Map1.gameObject.SetActive(true);
			Pass4_Click();
		}
		else if(PlayerPrefs.GetInt("GamePass")==6)
		{
			// Values 6 to 10 map to slots 5 to 9, which are shown on Map2; values 1 to 5 use Map1.
			Map2.gameObject.SetActive(true);
			Map1.gameObject.SetActive(false);
			Pass5_Click();
		}
		else if(PlayerPrefs.GetInt("GamePass")==7)
		{
			Map2.gameObject.SetActive(true);
			Map1.gameObject.SetActive(false);
			Pass6_Click();
		}
		else if(PlayerPrefs.GetInt("GamePass")==8)
		{
			Map2.gameObject.SetActive(true);
			Map1.gameObject.SetActive(false);
			Pass7_Click();
		}
		else if(PlayerPrefs.GetInt("GamePass")==9)
		{
			Map2.gameObject.SetActive(true);
			Map1.gameObject.SetActive(false);
			Pass8_Click();
		}
		else if(PlayerPrefs.GetInt("GamePass")==10)
		{
			Map2.gameObject.SetActive(true);
			Map1.gameObject.SetActive(false);
			Pass9_Click();
		}
	}
	/// <summary>
	/// Leaves for the start screen by activating it and deactivating this object, which also stops
	/// any running Black coroutine.
	/// </summary>
	void Return_Click()
	{
		EffectMusicController.Instance.Play(ClickMusic);
		StartScene.gameObject.SetActive(true);
		gameObject.SetActive(false);
	}
	/// <summary>
	/// Selects stage 0. The nine handlers below follow the same steps and differ only in n,
	/// GameControll.Pass, the sprite names and GameTime. No click sound is played here, so it can
	/// also be called from Continue_Click without a second sound.
	/// </summary>
	void Pass0_Click()
	{
	n=0;
	// GameControll.Pass is one-based, always n+1; GamePass in PlayerPrefs is compared on the same
	// one-based scale in Black.
	GameControll.Pass=1;
	BG.SetSprite("孤岛10");
	BG1.SetSprite("孤岛11");
	BG2.SetSprite("孤岛12");
	HBG.SetSprite("孤岛20");  		
	HBG1.SetSprite("孤岛21");
	HBG2.SetSprite("孤岛22");
	// Spawns a pooled copy at the button's "map" sprite position. Start_Click and Close_Click look
	// the copy up by the name "map(Clone)", so they find it only if it stays parented under this
	// button with that name.
	tk2dSlicedSprite Clone=GetChild(Pass[0],"map").Spawn(GetChild(Pass[0],"map").transform.position);
	Clone.transform.parent=Pass[0].transform;
	// Sorting order 11 draws the moving copy over the other page sprites.
	Clone.SortingOrder=11;
	// Moves the copy in world space (islocal false) to (-2.7, 0, -5), linearly over 0.5 s.
	iTween.MoveTo(Clone.gameObject,iTween.Hash("x",-2.7f,"y",0f,"z",-5f,"time",0.5f,"islocal",false,"easeType",iTween.EaseType.linear));
	// Black waits 0.4 s before showing the overlay, so the overlay appears just before the 0.5 s
	// tween ends.
	StartCoroutine(Black());
	// Locks every stage button and the navigation buttons while the overlay is up. Only
	// StartButton and Close stay usable, and Close_Click undoes this.
	for(int i=0;i<10;++i)
	{
		Pass[i].enabled=false;
	}
	PreviousPage.enabled=false;
	Continue.enabled=false;
	NextPage.enabled=false;
	Return.enabled=false;
	// Per-stage value handed to GameControll. Stage 0 gets 60, stage 1 gets 85, stages 2 to 6 get
	// 100, stage 7 gets 120, and stages 8 and 9 get 30.
	GameControll.GameTime=60f;
	}
	/// <summary>
	/// Stage 1, with its own background set and GameTime 85.
	/// </summary>
	void Pass1_Click()
	{
	n=1;
	GameControll.Pass=2;
	BG.SetSprite("市政中心10");
	BG1.SetSprite("市政中心11");
	BG2.SetSprite("市政中心12");
	HBG.SetSprite("市政中心21"); 
	HBG1.SetSprite("市政中心22");
	HBG2.SetSprite("市政中心23");
	tk2dSlicedSprite Clone=GetChild(Pass[1],"map").Spawn(GetChild(Pass[1],"map").transform.position);
	Clone.transform.parent=Pass[1].transform;
	Clone.SortingOrder=11;
	iTween.MoveTo(Clone.gameObject,iTween.Hash("x",-2.7f,"y",0f,"z",-5f,"time",0.5f,"islocal",false,"easeType",iTween.EaseType.linear));
	StartCoroutine(Black());
	for(int i=0;i<10;++i)
	{
		Pass[i].enabled=false;
	}
	PreviousPage.enabled=false;
	Continue.enabled=false;
	NextPage.enabled=false;
	Return.enabled=false;
	GameControll.GameTime=85f;
	}
	/// <summary>
	/// Stage 2. Stage 6 below uses the same background sprite names.
	/// </summary>
	void Pass2_Click()
	{
	n=2;
	GameControll.Pass=3;
	BG.SetSprite("迷雾10");
	BG1.SetSprite("迷雾11");
	BG2.SetSprite("迷雾12");
	HBG.SetSprite("迷雾20");  		
	HBG1.SetSprite("迷雾21");
	HBG2.SetSprite("迷雾22");
	tk2dSlicedSprite Clone=GetChild(Pass[2],"map").Spawn(GetChild(Pass[2],"map").transform.position);
	Clone.transform.parent=Pass[2].transform;
	Clone.SortingOrder=11;
	iTween.MoveTo(Clone.gameObject,iTween.Hash("x",-2.7f,"y",0f,"z",-5f,"time",0.5f,"islocal",false,"easeType",iTween.EaseType.linear));
	StartCoroutine(Black());
	for(int i=0;i<10;++i)
	{
		Pass[i].enabled=false;
	}
	PreviousPage.enabled=false;
	Continue.enabled=false;
	NextPage.enabled=false;
	Return.enabled=false;
	GameControll.GameTime=100f;
	}
	/// <summary>
	/// Stage 3. The HBG sprites reuse the BG sprite names.
	/// </summary>
	void Pass3_Click()
	{
	n=3;
	GameControll.Pass=4;
	BG.SetSprite("工厂10");
	BG1.SetSprite("工厂11");
	BG2.SetSprite("工厂13");
	HBG.SetSprite("工厂10"); 
	HBG1.SetSprite("工厂11");
	HBG2.SetSprite("工厂13");
	tk2dSlicedSprite Clone=GetChild(Pass[3],"map").Spawn(GetChild(Pass[3],"map").transform.position);
	Clone.transform.parent=Pass[3].transform;
	Clone.SortingOrder=11;
	iTween.MoveTo(Clone.gameObject,iTween.Hash("x",-2.7f,"y",0f,"z",-5f,"time",0.5f,"islocal",false,"easeType",iTween.EaseType.linear));
	StartCoroutine(Black());
	for(int i=0;i<10;++i)
	{
		Pass[i].enabled=false;
	}
	PreviousPage.enabled=false;
	Continue.enabled=false;
	NextPage.enabled=false;
	Return.enabled=false;
	GameControll.GameTime=100f;
	}
	void Pass4_Click()
	{
	n=4;
	GameControll.Pass=5;
	BG.SetSprite("沙漠10");
	BG1.SetSprite("沙漠11");
	BG2.SetSprite("沙漠12");
	HBG.SetSprite("沙漠20");  		
	HBG1.SetSprite("沙漠21");
	HBG2.SetSprite("沙漠22");
	tk2dSlicedSprite Clone=GetChild(Pass[4],"map").Spawn(GetChild(Pass[4],"map").transform.position);
	Clone.transform.parent=Pass[4].transform;
	Clone.SortingOrder=11;
	iTween.MoveTo(Clone.gameObject,iTween.Hash("x",-2.7f,"y",0f,"z",-5f,"time",0.5f,"islocal",false,"easeType",iTween.EaseType.linear));
	StartCoroutine(Black());
	for(int i=0;i<10;++i)
	{
		Pass[i].enabled=false;
	}
	PreviousPage.enabled=false;
	Continue.enabled=false;
	NextPage.enabled=false;
	Return.enabled=false;
	GameControll.GameTime=100f;
	}
	/// <summary>
	/// Stage 5. This is the first of the stages whose overlay Black draws from Collection3.
	/// </summary>
	void Pass5_Click()
	{
	n=5;
	GameControll.Pass=6;
	BG.SetSprite("牧场10");
	BG1.SetSprite("牧场11");
	BG2.SetSprite("牧场12");
	HBG.SetSprite("牧场10"); 
	HBG1.SetSprite("牧场21");
	HBG2.SetSprite("牧场12");
	tk2dSlicedSprite Clone=GetChild(Pass[5],"map").Spawn(GetChild(Pass[5],"map").transform.position);
	Clone.transform.parent=Pass[5].transform;
	Clone.SortingOrder=11;
	iTween.MoveTo(Clone.gameObject,iTween.Hash("x",-2.7f,"y",0f,"z",-5f,"time",0.5f,"islocal",false,"easeType",iTween.EaseType.linear));
	StartCoroutine(Black());
	for(int i=0;i<10;++i)
	{
		Pass[i].enabled=false;
	}
	PreviousPage.enabled=false;
	Continue.enabled=false;
	NextPage.enabled=false;
	Return.enabled=false;
	GameControll.GameTime=100f;
	}
	void Pass6_Click()
	{
	n=6;
	GameControll.Pass=7;
	BG.SetSprite("迷雾10");
	BG1.SetSprite("迷雾11");
	BG2.SetSprite("迷雾12");
	HBG.SetSprite("迷雾20");  		
	HBG1.SetSprite("迷雾21");
	HBG2.SetSprite("迷雾22");
	tk2dSlicedSprite Clone=GetChild(Pass[6],"map").Spawn(GetChild(Pass[6],"map").transform.position);
	Clone.transform.parent=Pass[6].transform;
	Clone.SortingOrder=11;
	iTween.MoveTo(Clone.gameObject,iTween.Hash("x",-2.7f,"y",0f,"z",-5f,"time",0.5f,"islocal",false,"easeType",iTween.EaseType.linear));
	StartCoroutine(Black());
	for(int i=0;i<10;++i)
	{
		Pass[i].enabled=false;
	}
	PreviousPage.enabled=false;
	Continue.enabled=false;
	NextPage.enabled=false;
	Return.enabled=false;
	GameControll.GameTime=100f;
	}
	/// <summary>
	/// Stage 7. Stages 8 and 9 below reuse these background sprite names.
	/// </summary>
	void Pass7_Click()
	{
	n=7;
	GameControll.Pass=8;
	BG.SetSprite("火山10");
	BG1.SetSprite("火山11");
	BG2.SetSprite("火山12");
	HBG.SetSprite("火山10"); 
	HBG1.SetSprite("火山11");
	HBG2.SetSprite("火山12");
	tk2dSlicedSprite Clone=GetChild(Pass[7],"map").Spawn(GetChild(Pass[7],"map").transform.position);
	Clone.transform.parent=Pass[7].transform;
	Clone.SortingOrder=11;
	iTween.MoveTo(Clone.gameObject,iTween.Hash("x",-2.7f,"y",0f,"z",-5f,"time",0.5f,"islocal",false,"easeType",iTween.EaseType.linear));
	StartCoroutine(Black());
	for(int i=0;i<10;++i)
	{
		Pass[i].enabled=false;
	}
	PreviousPage.enabled=false;
	Continue.enabled=false;
	NextPage.enabled=false;
	Return.enabled=false;
	GameControll.GameTime=120f;
	}
	/// <summary>
	/// Stage 8. Black gives it the same boss, font and title sprites as stage 0.
	/// </summary>
	void Pass8_Click()
	{
	n=8;
	GameControll.Pass=9;
	BG.SetSprite("火山10");
	BG1.SetSprite("火山11");
	BG2.SetSprite("火山12");
	HBG.SetSprite("火山10");
	HBG1.SetSprite("火山11");
	HBG2.SetSprite("火山12");
	tk2dSlicedSprite Clone=GetChild(Pass[8],"map").Spawn(GetChild(Pass[8],"map").transform.position);
	Clone.transform.parent=Pass[8].transform;
	Clone.SortingOrder=11;
	iTween.MoveTo(Clone.gameObject,iTween.Hash("x",-2.7f,"y",0f,"z",-5f,"time",0.5f,"islocal",false,"easeType",iTween.EaseType.linear));
	StartCoroutine(Black());
	for(int i=0;i<10;++i)
	{
		Pass[i].enabled=false;
	}
	PreviousPage.enabled=false;
	Continue.enabled=false;
	NextPage.enabled=false;
	Return.enabled=false;
	GameControll.GameTime=30f;
	}
	/// <summary>
	/// Stage 9. Black gives it the same boss, font and title sprites as stage 1.
	/// </summary>
	void Pass9_Click()
	{
	n=9;
	GameControll.Pass=10;
	BG.SetSprite("火山10");
	BG1.SetSprite("火山11");
	BG2.SetSprite("火山12");
	HBG.SetSprite("火山10");
	HBG1.SetSprite("火山11");
	HBG2.SetSprite("火山12");
	tk2dSlicedSprite Clone=GetChild(Pass[9],"map").Spawn(GetChild(Pass[9],"map").transform.position);
	Clone.transform.parent=Pass[9].transform;
	Clone.SortingOrder=11;
	iTween.MoveTo(Clone.gameObject,iTween.Hash("x",-2.7f,"y",0f,"z",-5f,"time",0.5f,"islocal",false,"easeType",iTween.EaseType.linear));
	StartCoroutine(Black());
	for(int i=0;i<10;++i)
	{
		Pass[i].enabled=false;
	}
	PreviousPage.enabled=false;
	Continue.enabled=false;
	NextPage.enabled=false;
	Return.enabled=false;
	GameControll.GameTime=30f;
	}
	/// <summary>
	/// Hands over to the property screen. The spawned copy is returned to its pool first, so the
	/// next visit finds the button without a leftover copy.
	/// </summary>
	void Start_Click()
	{
		EffectMusicController.Instance.Play(ClickMusic);
		PropertyScene.gameObject.SetActive(true);
		// n still holds the stage chosen by the last PassN_Click, which is how the right copy is
		// found.
		GetChild(Pass[n],"map(Clone)").Recycle();
		BlackBG.gameObject.SetActive(false);
		gameObject.SetActive(false);
	}
	/// <summary>
	/// Dismisses the overlay and returns the copy to its pool. It then re-enables every stage and
	/// navigation button, including those on the hidden page, while StartButton and Tip keep their
	/// current state.
	/// </summary>
	void Close_Click()
	{
		EffectMusicController.Instance.Play(ClickMusic);
		GetChild(Pass[n],"map(Clone)").Recycle();
		BlackBG.gameObject.SetActive(false);
		for(int i=0;i<10;++i)
		{
			Pass[i].enabled=true;
		}
		PreviousPage.enabled=true;
		Continue.enabled=true;
		NextPage.enabled=true;
		Return.enabled=true;
	}
	/// <summary>
	/// Returns the first sprite in Parent's hierarchy, Parent itself included, whose name matches
	/// exactly, or null when none does. GetComponentsInChildren without an argument skips inactive
	/// objects, so sprites under a hidden page or deactivated copies are not found.
	/// </summary>
	tk2dSlicedSprite GetChild(tk2dUIItem Parent, string ChildName)
	{
		foreach(tk2dSlicedSprite child in Parent.GetComponentsInChildren<tk2dSlicedSprite>())
		{
			if(child.name==ChildName)
			{
				return child;
			}
		}
		return null;
	}
	tk2dSlicedSprite GetSpawn(tk2dUIItem Parent, string ChildName)
	{
		foreach(tk2dSlicedSprite child in Parent.GetComponentsInChildren<tk2dSlicedSprite>())
		{
			if(child.name==ChildName)
			{
				return child;
			}
		}
		return null;
	}
	/// <summary>
	/// Fills in the overlay for the stage in n after the click tween has nearly finished. It picks
	/// the sprite collection before setting sprite names, because SetSprite resolves a name within
	/// the collection currently assigned.
	/// </summary>
	IEnumerator Black()
	{
		// Runs on this object, so deactivating the screen within these 0.4 s cancels the rest of
		// the coroutine.
		yield return new WaitForSeconds(0.4f);
		BlackBG.gameObject.SetActive(true);
		// The three branches cover every int, so a collection is always assigned; for n from 0 to
		// 9 that means Collection, Collection3 or Collection.
		if(n<=4)
		{
			Boss.GetComponent<tk2dSprite>().Collection=Collection;
			Font.GetComponent<tk2dSprite>().Collection=Collection;
			Title.GetComponent<tk2dSprite>().Collection=Collection;
		}
		else if(n>4 && n<=7)
		{
			Boss.GetComponent<tk2dSprite>().Collection=Collection3;
			Font.GetComponent<tk2dSprite>().Collection=Collection3;
			Title.GetComponent<tk2dSprite>().Collection=Collection3;	
		}
		else if(n>7)
		{
			Boss.GetComponent<tk2dSprite>().Collection=Collection;
			Font.GetComponent<tk2dSprite>().Collection=Collection;
			Title.GetComponent<tk2dSprite>().Collection=Collection;
		}
		// Each stage sets the sprite, local position and scale of all three overlay sprites. Every
		// value is set again each time, so nothing carries over from a previously viewed stage.
		if(n==0)
		{
			Boss.GetComponent<tk2dSprite>().SetSprite("怪物1");
			Boss.transform.localPosition=new Vector3(0f,1.4f,-1f);
			Boss.GetComponent<tk2dSprite>().scale=new Vector3(1f,1f,1f);
			Font.GetComponent<tk2dSprite>().SetSprite("字体1.1");
			Font.transform.localPosition=new Vector3(-0.2f,-0.2f,0f);
			Font.GetComponent<tk2dSprite>().scale=new Vector3(1f,1f,1f);
			Title.GetComponent<tk2dSprite>().SetSprite("字体1");
			Title.transform.localPosition=new Vector3(-1.5f,0.3f,0f);
			Title.GetComponent<tk2dSprite>().scale=new Vector3(1.1f,1.1f,1.2f);
		}
		else if(n==1)
		{
			Boss.GetComponent<tk2dSprite>().SetSprite("怪物2");
			Boss.transform.localPosition=new Vector3(0f,1.6f,-1f);
			Boss.GetComponent<tk2dSprite>().scale=new Vector3(0.7f,-0.7f,1f);
			Font.GetComponent<tk2dSprite>().SetSprite("字体2.1");
			Font.transform.localPosition=new Vector3(-0.2f,-0.3f,0f);
			Font.GetComponent<tk2dSprite>().scale=new Vector3(0.6f,0.6f,1f);
			Title.GetComponent<tk2dSprite>().SetSprite("字体2");
			Title.transform.localPosition=new Vector3(-1.3f,0.5f,0f);
			Title.GetComponent<tk2dSprite>().scale=new Vector3(1f,1f,1.2f);
		}
		else if(n==2)
		{
			Boss.GetComponent<tk2dSprite>().SetSprite("怪物3");
			Boss.transform.localPosition=new Vector3(0f,1.5f,-1f);
			Boss.GetComponent<tk2dSprite>().scale=new Vector3(0.6f,0.6f,1f);
			Font.GetComponent<tk2dSprite>().SetSprite("字体3.1");
			Font.transform.localPosition=new Vector3(-0.2f,-0.3f,0f);
			Font.GetComponent<tk2dSprite>().scale=new Vector3(0.6f,0.6f,1f);
			Title.GetComponent<tk2dSprite>().SetSprite("字体3");
			Title.transform.localPosition=new Vector3(-1.3f,0.5f,0f);
			Title.GetComponent<tk2dSprite>().scale=new Vector3(1f,1f,1f);
		}
		else if(n==3)
		{
			Boss.GetComponent<tk2dSprite>().SetSprite("怪物4");
			Boss.transform.localPosition=new Vector3(0f,1.5f,-1f);
			Boss.GetComponent<tk2dSprite>().scale=new Vector3(0.6f,0.6f,1f);
			Font.GetComponent<tk2dSprite>().SetSprite("字体4.1");
			Font.transform.localPosition=new Vector3(0f,-0.6f,0f);
			Font.GetComponent<tk2dSprite>().scale=new Vector3(0.65f,0.65f,1f);
			Title.GetComponent<tk2dSprite>().SetSprite("字体4");
			Title.transform.localPosition=new Vector3(-1.3f,0.2f,0f);
			Title.GetComponent<tk2dSprite>().scale=new Vector3(0.8f,0.8f,1f);
		}
		else if(n==4)
		{
			Boss.GetComponent<tk2dSprite>().SetSprite("怪物5");
			Boss.transform.localPosition=new Vector3(0f,1.5f,-1f);
			Boss.GetComponent<tk2dSprite>().scale=new Vector3(0.6f,0.6f,1f);
			Font.GetComponent<tk2dSprite>().SetSprite("字体5.1");
			Font.transform.localPosition=new Vector3(-0.2f,-0.3f,0f);
			Font.GetComponent<tk2dSprite>().scale=new Vector3(0.6f,0.6f,1f);
			Title.GetComponent<tk2dSprite>().SetSprite("字体5");
			Title.transform.localPosition=new Vector3(-1.3f,0.5f,0f);
			Title.GetComponent<tk2dSprite>().scale=new Vector3(1f,1f,1.2f);
		}
		else if(n==5)
		{
			Boss.GetComponent<tk2dSprite>().SetSprite("怪物6");
			Boss.transform.localPosition=new Vector3(0f,1.5f,-1f);
			Boss.GetComponent<tk2dSprite>().scale=new Vector3(0.6f,0.6f,1f);
			Font.GetComponent<tk2dSprite>().SetSprite("字体6.1");
			Font.transform.localPosition=new Vector3(-0.2f,-0.4f,0f);
			Font.GetComponent<tk2dSprite>().scale=new Vector3(0.6f,0.6f,1f);
			Title.GetComponent<tk2dSprite>().SetSprite("字体6");
			Title.transform.localPosition=new Vector3(-1.3f,0.4f,0f);
			Title.GetComponent<tk2dSprite>().scale=new Vector3(1f,1f,1f);
		}
		else if(n==6)
		{
			Boss.GetComponent<tk2dSprite>().SetSprite("怪物7");
			Boss.transform.localPosition=new Vector3(0f,1.5f,-1f);
			Boss.GetComponent<tk2dSprite>().scale=new Vector3(0.6f,0.6f,1f);
			Font.GetComponent<tk2dSprite>().SetSprite("字体7.1");
			Font.transform.localPosition=new Vector3(-0.2f,-0.4f,0f);
			Font.GetComponent<tk2dSprite>().scale=new Vector3(0.6f,0.6f,1f);
			Title.GetComponent<tk2dSprite>().SetSprite("字体7");
			Title.transform.localPosition=new Vector3(-1.3f,0.4f,0f);
			Title.GetComponent<tk2dSprite>().scale=new Vector3(1f,1f,1f);
		}
		else if(n==7)
		{
			Boss.GetComponent<tk2dSprite>().SetSprite("怪物8");
			Boss.transform.localPosition=new Vector3(0f,1.5f,-1f);
			Boss.GetComponent<tk2dSprite>().scale=new Vector3(0.6f,0.6f,1f);
			Font.GetComponent<tk2dSprite>().SetSprite("字体8.1");
			Font.transform.localPosition=new Vector3(-0.2f,-0.4f,0f);
			Font.GetComponent<tk2dSprite>().scale=new Vector3(0.6f,0.6f,1f);
			Title.GetComponent<tk2dSprite>().SetSprite("字体8");
			Title.transform.localPosition=new Vector3(-1.3f,0.4f,0f);
			Title.GetComponent<tk2dSprite>().scale=new Vector3(1f,1f,1f);
		}
		else if(n==8)
		{
			// Stage 8 repeats the stage 0 layout exactly, with Collection assigned above.
			Boss.GetComponent<tk2dSprite>().SetSprite("怪物1");
			Boss.transform.localPosition=new Vector3(0f,1.4f,-1f);
			Boss.GetComponent<tk2dSprite>().scale=new Vector3(1f,1f,1f);
			Font.GetComponent<tk2dSprite>().SetSprite("字体1.1");
			Font.transform.localPosition=new Vector3(-0.2f,-0.2f,0f);
			Font.GetComponent<tk2dSprite>().scale=new Vector3(1f,1f,1f);
			Title.GetComponent<tk2dSprite>().SetSprite("字体1");
			Title.transform.localPosition=new Vector3(-1.5f,0.3f,0f);
			Title.GetComponent<tk2dSprite>().scale=new Vector3(1.1f,1.1f,1.2f);
		}
		else if(n==9)
		{
			// Stage 9 repeats the stage 1 layout exactly.
			Boss.GetComponent<tk2dSprite>().SetSprite("怪物2");
			Boss.transform.localPosition=new Vector3(0f,1.6f,-1f);
			Boss.GetComponent<tk2dSprite>().scale=new Vector3(0.7f,-0.7f,1f);
			Font.GetComponent<tk2dSprite>().SetSprite("字体2.1");
			Font.transform.localPosition=new Vector3(-0.2f,-0.3f,0f);
			Font.GetComponent<tk2dSprite>().scale=new Vector3(0.6f,0.6f,1f);
			Title.GetComponent<tk2dSprite>().SetSprite("字体2");
			Title.transform.localPosition=new Vector3(-1.3f,0.5f,0f);
			Title.GetComponent<tk2dSprite>().scale=new Vector3(1f,1f,1.2f);
		}
		// A stage is playable once the saved progress reaches its one-based number. For example,
		// with GamePass 3, n=2 gives 3 >= 3 and shows StartButton, while n=3 gives 3 < 4 and shows
		// Tip instead. With no saved key, GetInt returns 0, so every stage, n=0 included, shows
		// Tip.
		if(PlayerPrefs.GetInt("GamePass")<n+1)
		{
			Debug.Log("GamePass");
			Debug.Log(n+1);
			Tip.gameObject.SetActive(true);
			StartButton.gameObject.SetActive(false);
		}
		else if(PlayerPrefs.GetInt("GamePass")>=n+1)
		{
			StartButton.gameObject.SetActive(true);
			Tip.gameObject.SetActive(false);
		}
	}
}
