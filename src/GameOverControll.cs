/*
 * Drives the end-of-round panel. On enable it plays win or loss music, chosen by
 * TankControll.GameLoss, and listens for the close button. Closing, or the purchase reward in
 * SpendTenRMB, shows the mission panel with the gold count, hides the gift sprite, adds one to the
 * saved GamePass counter and wires the continue button. Continue sets GameControll.IsContinue and
 * reloads the "scene" level.
 */
using UnityEngine;

public class GameOverControll : MonoBehaviour
{
		public tk2dUIItem Continue;
		public tk2dUIItem Close;
		public tk2dUIItem Get;
		public tk2dTextMesh NumGetGold;
		public GameObject MapScene;
		public GameObject MainGame;
		public GameObject StartScene;
		public tk2dSprite BG1;
		public tk2dSprite BG2;
		public tk2dSprite Mission;
		public tk2dSprite Liwu;
		public tk2dTextMesh MissionText;
		public tk2dUIItem Live;
		public AudioClip WinGameOverMusic;
		public AudioClip LossGameOverMusic;
		public AudioClip ClickMusic;
		void OnEnable ()
		{
				if (TankControll.GameLoss == false) {
						BackgroundMusicController.Instance.Play (WinGameOverMusic);						
				} else if (TankControll.GameLoss == true) {
						BackgroundMusicController.Instance.Play (LossGameOverMusic);		
				}
				Close.OnClick+=new System.Action(Close_Click);

		}

		// Use this for initialization
		void Start ()
		{
		}
	
		// Update is called once per frame
		void Update ()
		{
	
		}

		void Close_Click ()
		{	
				EffectMusicController.Instance.Play (ClickMusic);
				Mission.gameObject.SetActive (true);
				Continue.gameObject.SetActive (true);
				MissionText.text = NumGold.numGold.ToString ();
				Liwu.gameObject.SetActive (false);
				// PlayerPrefs.GetInt gives 0 for a missing key, so the first close stores 1.
				PlayerPrefs.SetInt ("GamePass", PlayerPrefs.GetInt ("GamePass") + 1);
				Continue.OnClick+=new System.Action(Continue_Click);
		}

		void Get_Click ()
		{
                    //购买18元
				EffectMusicController.Instance.Play (ClickMusic);
				EasySDK.CallPurchases ("PAYCODE_18YUAN");
		}
	
		public void SpendTenRMB ()
		{
				// Grants the purchased bundle: one GamePass step, 120000 gold, 8 lottery tickets
				// and one of each skill, then shows the same panel state as Close_Click.
				PlayerPrefs.SetInt ("GamePass", PlayerPrefs.GetInt ("GamePass") + 1);
				PlayerPrefs.SetInt ("SumNumGold", PlayerPrefs.GetInt ("SumNumGold") + 120000);
				PlayerPrefs.SetInt ("lucky", PlayerPrefs.GetInt ("lucky") + 8);
				PlayerPrefs.SetInt ("Skill1", PlayerPrefs.GetInt ("Skill1") + 1);
				PlayerPrefs.SetInt ("Skill2", PlayerPrefs.GetInt ("Skill2") + 1);
				PlayerPrefs.SetInt ("Skill3", PlayerPrefs.GetInt ("Skill3") + 1);
				Mission.gameObject.SetActive (true);
				Continue.gameObject.SetActive (true);
				MissionText.text = NumGold.numGold.ToString ();
				Liwu.gameObject.SetActive (false);
				Continue.OnClick+=new System.Action(Continue_Click);
		}

		void Continue_Click ()
		{
				EffectMusicController.Instance.Play (ClickMusic);
				// Set before LoadLevel so the flag is already true when the level reloads.
				GameControll.IsContinue = true;
				Application.LoadLevel ("scene");		
		}

}
