/*
 * Drives the start menu: on enable it starts the background music, wires the button clicks and
 * clears the daily-reward flag, and Start hides the panels and polls TimeManager until it reports
 * a year above 1. Sign then decides whether a reward is due; a due reward shows the Award panel,
 * bumps the stored count and picks one of five slots. While Award is shown, Update disables the
 * menu buttons, and Sure_Click pays gold for the slot, hides the panel and slides Bgameobject in.
 * The other buttons switch between the Set, Help and About panels or toggle sound through
 * PlayerPrefsController.
 */
using UnityEngine;
using System.Collections;

public class StartSceneControll : MonoBehaviour
{
	public tk2dUIItem StartButton;
	public GameObject MainGame;
	public GameObject Bgameobject;
	public tk2dUIItem Help;
	public tk2dUIItem Set;
	public tk2dUIItem About;
	public tk2dUIItem Quit;
	public tk2dUIItem SetBGReturn;
	public tk2dUIItem HelpBGReturn;
	public tk2dUIItem AboutBGReturn;
	public tk2dSprite SetBG;
	public tk2dSprite HelpBG;
	public tk2dSprite AboutBG;
	public tk2dSprite StartBG;
	public GameObject MapScene;
	public AudioClip StartBackMusic;
	public tk2dUIItem Sure;
	public tk2dSprite Award;
	private int rewardSlot;
	public static bool meirichoujiang=false;
	public tk2dUIItem TurnOn;
	public tk2dUIItem TurnOff;
	public AudioClip ClickMusic;
	public tk2dSprite gouxuan;
	static public int i=0;
	void OnEnable ()
	{
		BackgroundMusicController.Instance.Play(StartBackMusic);
		Help.OnClick+=Help_Click;
		Set.OnClick+=Set_Click;
		Quit.OnClick+=Quit_Click;
		About.OnClick+=About_Click;
		SetBGReturn.OnClick+=return_Click;
		HelpBGReturn.OnClick+=return_Click;
		AboutBGReturn.OnClick+=return_Click;
		StartButton.OnClick+=Start_Click;
		Sure.OnClick+=Sure_Click;
		TurnOn.OnClick+=TurnOn_Click;
		TurnOff.OnClick+=TurnOff_Click;
		// Cleared on every enable; only Sign sets it to true, and only when a reward is granted.
		meirichoujiang=false;
		iTween.Init (MainGame);
	}

	// Use this for initialization
	void Start ()
	{
		SetBG.gameObject.SetActive (false);
		AboutBG.gameObject.SetActive (false);
		HelpBG.gameObject.SetActive (false);
		StartCoroutine(SignControll());
	}
	private IEnumerator SignControll()
	{	
		// WebTime is read right after AskTime, so a time that arrives later is only seen on a
		// following pass.
		GetComponent<TimeManager>().AskTime();
		if (GetComponent<TimeManager>().WebTime.Year > 1) 
		{
			Sign();
		}
		else
		{
		    // While no time is known the board is still moved in, and the coroutine restarts
		    // itself every 0.5 seconds with no limit on retries.
		    iTween.MoveTo(Bgameobject.gameObject,iTween.Hash("y", 0f,"time",1f,"easeType",iTween.EaseType.easeInOutBounce));
			yield return new WaitForSeconds (0.5f);
			StartCoroutine (SignControll());
			}			
}
	private void Sign ()
	{
		// A SignInit result of 0 is the case treated as a reward being due.
		if (GetComponent<TimeManager>().SignInit()==0)
		{
			Award.gameObject.SetActive(true);
			// GetInt returns 0 for a missing key, so the first reward stores 1.
			PlayerPrefs.SetInt ("Award",PlayerPrefs.GetInt("Award")+1);
			// The reward slot cycles through five: counts 1,2,3,4,5,6 give rewardSlot = 1,2,3,4,0,1.
			rewardSlot=PlayerPrefs.GetInt ("Award")%5;
			meirichoujiang=true;
		}
		else
		{
			iTween.MoveTo(Bgameobject.gameObject,iTween.Hash("y", 0f,"time",1f,"easeType",iTween.EaseType.easeInOutBounce));
		}
		// rewardSlot stays 0 when no reward is granted, so the check mark then sits on the fifth slot.
		if (rewardSlot==1) 
		{
			// Slots 1 to 4 run left to right at y 0.4, and slot 0 sits furthest right at x 3.6.
			gouxuan.transform.position=new Vector3(-2.4f,0.4f,0);
		}
		else if(rewardSlot==2)
		{
			gouxuan.transform.position=new Vector3(-1f,0.4f,0);
		}
		else if(rewardSlot==3)
		{
			gouxuan.transform.position=new Vector3(0.6f,0.4f,0);
		}
		else if(rewardSlot==4)
		{
			gouxuan.transform.position=new Vector3(2.2f,0.4f,0);
		}
		else if(rewardSlot==0)
		{
			gouxuan.transform.position=new Vector3(3.6f,0.4f,0);
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Checked every frame, so the buttons stay disabled exactly while Award is shown; only
		// StartButton also has its BoxCollider switched.
		if(Award.gameObject.activeSelf==true)
		{
			StartButton.enabled=false;
			StartButton.GetComponent<BoxCollider>().enabled=false;
			About.enabled=false;
			Set.enabled=false;
			Help.enabled=false;
			Quit.enabled=false;
		}
		else if(Award.gameObject.activeSelf==false)
		{
			StartButton.enabled=true;
			StartButton.GetComponent<BoxCollider>().enabled=true;
			About.enabled=true;
			Set.enabled=true;
			Help.enabled=true;
			Quit.enabled=true;
		}
	}
	void Start_Click()
	{
		EffectMusicController.Instance.Play(ClickMusic);
		// Deactivating this object hands over to MapScene; enabling it again reruns OnEnable,
		// restarting the music and clearing meirichoujiang.
		this.gameObject.SetActive(false);
		MapScene.gameObject.SetActive(true);
	}
	void Help_Click()
	{
		EffectMusicController.Instance.Play(ClickMusic);
		Bgameobject.gameObject.SetActive(false);
		SetBG.gameObject.SetActive(false);
		AboutBG.gameObject.SetActive(false);
		HelpBG.gameObject.SetActive(true);
		StartBG.gameObject.SetActive(false);
	}
	void Set_Click()
	{
		EffectMusicController.Instance.Play(ClickMusic);
		Bgameobject.gameObject.SetActive(false);
		SetBG.gameObject.SetActive(true);
		AboutBG.gameObject.SetActive(false);
		HelpBG.gameObject.SetActive(false);
		StartBG.gameObject.SetActive(false);
		// Sound 1 highlights TurnOff and 0 highlights TurnOn, matching what the toggle handlers
		// store; any other value leaves both colors unchanged.
		if(PlayerPrefs.GetInt("Sound")==1)
		{
			TurnOff.GetComponentInChildren<tk2dSlicedSprite>().color=Color.white;
			TurnOn.GetComponentInChildren<tk2dSlicedSprite>().color=Color.clear;
		}
		else if(PlayerPrefs.GetInt("Sound")==0)
		{
			TurnOn.GetComponentInChildren<tk2dSlicedSprite>().color=Color.white;
			TurnOff.GetComponentInChildren<tk2dSlicedSprite>().color=Color.clear;
		}
	}
	void Quit_Click()
	{
		EffectMusicController.Instance.Play(ClickMusic);
		Application.Quit ();
	}
	void About_Click()
	{
		EffectMusicController.Instance.Play(ClickMusic);
		Bgameobject.gameObject.SetActive(false);
		SetBG.gameObject.SetActive(false);
		AboutBG.gameObject.SetActive(true);
		HelpBG.gameObject.SetActive(false);
		StartBG.gameObject.SetActive(false);
	}
	/// <summary>
	/// Shared by the return buttons of all three panels; it restores the main board and the start
	/// background.
	/// </summary>
	void return_Click()
	{
		EffectMusicController.Instance.Play(ClickMusic);
		Bgameobject.gameObject.SetActive(true);
		SetBG.gameObject.SetActive(false);
		AboutBG.gameObject.SetActive(false);
		HelpBG.gameObject.SetActive(false);
		StartBG.gameObject.SetActive(true);
	}
	/// <summary>
	/// Pays gold by rewardSlot: 1 gives 2000, 2 gives 8000, 3 gives 10000, 4 gives 12000, 0 gives
	/// 13000.
	/// </summary>
	void Sure_Click()
	{
		EffectMusicController.Instance.Play(ClickMusic);
		if (rewardSlot==1) {
			PlayerPrefs.SetInt("SumNumGold",PlayerPrefs.GetInt("SumNumGold")+2000);
		}
		else if(rewardSlot==2)
		{
			PlayerPrefs.SetInt("SumNumGold",PlayerPrefs.GetInt("SumNumGold")+8000);
		}
		else if(rewardSlot==3)
		{
			PlayerPrefs.SetInt("SumNumGold",PlayerPrefs.GetInt("SumNumGold")+10000);
		}
		else if(rewardSlot==4)
		{
			PlayerPrefs.SetInt("SumNumGold",PlayerPrefs.GetInt("SumNumGold")+12000);
		}
		else if(rewardSlot==0)
		{
			PlayerPrefs.SetInt("SumNumGold",PlayerPrefs.GetInt("SumNumGold")+13000);
		}
		// Hiding Award lets Update re-enable the menu buttons on the next frame.
		Award.gameObject.SetActive(false);
		iTween.MoveTo(Bgameobject.gameObject,iTween.Hash("y", 0f,"time",1f,"easeType",iTween.EaseType.easeInOutBounce));
	}
	void TurnOn_Click()
	{
		TurnOn.GetComponentInChildren<tk2dSlicedSprite>().color=Color.white;
		TurnOff.GetComponentInChildren<tk2dSlicedSprite>().color=Color.clear;
		// Switches only when the current state differs from the choice, so pressing On twice does
		// not turn sound back off; "Sound" stores 0 for on.
		if(PlayerPrefsController.Instance.bgMusicState==AudioState.turnOff)
		{
			SoundSwitch();
			PlayerPrefs.SetInt("Sound",0);
		}
	}
	void TurnOff_Click()
	{
		TurnOff.GetComponentInChildren<tk2dSlicedSprite>().color=Color.white;
		TurnOn.GetComponentInChildren<tk2dSlicedSprite>().color=Color.clear;
		// Mirrors TurnOn_Click and stores 1 for off.
		if(PlayerPrefsController.Instance.bgMusicState==AudioState.turnOn)
		{
			SoundSwitch();
			PlayerPrefs.SetInt("Sound",1);
		}
	}
	/// <summary>
	/// Flips background music and sound effects together, so they stay matched only if they started
	/// in the same state.
	/// </summary>
	void SoundSwitch()
	{
		EffectMusicController.Instance.PlayButtonAudio();
		PlayerPrefsController.Instance.ChangeBgMusicState();
		PlayerPrefsController.Instance.ChangeSoundEffectState();
	}
}
