/*
 * Runs the lucky wheel panel and its purchase buttons. OnEnable rebinds the close and confirm
 * handlers, re-enables the buttons and shows the saved "lucky" ticket count. A draw spends a
 * ticket or the daily free draw. SpinControll turns the wheel through Update with a slowing Spin
 * step each frame. Award then pays the prize under the wheel's final angle and shows it until Sure
 * is pressed.
 */
using UnityEngine;
using System.Collections;
using System;


public class ReWardControll : MonoBehaviour
{
		public tk2dTextMesh meirichoujiang;
		public tk2dTextMesh choujiangjuan;
		public tk2dUIItem StartChoujiang;
		public tk2dUIItem chaozhilibao;
		public tk2dUIItem dianjihuode;
		public tk2dUIItem fourYuan;
		public tk2dUIItem sixyuan;
		public tk2dUIItem twelveyuan;
		public tk2dUIItem eightyuan;
		public tk2dUIItem close;
		public tk2dUIItem close2;
		public tk2dSprite zhuanpan;
		public tk2dSprite black1;
		public tk2dSprite black2;
		private float Spin;
		public tk2dSprite BlackAward;
		public tk2dSprite AWard;
		public tk2dUIItem Sure;
		public tk2dSprite Black3;
		public tk2dUIItem NoSure;



		void OnEnable ()
		{
				// Removing before adding keeps repeated enables from stacking handlers, since
				// delegates for the same method and target compare equal.
				close.OnClick -= new System.Action (close_Click);
				close.OnClick += new System.Action (close_Click);
				close2.OnClick -= new System.Action (close2_Click);
				close2.OnClick += new System.Action (close2_Click);
				Sure.OnClick -= new System.Action (Sure_Click);
				Sure.OnClick += new System.Action (Sure_Click);
				NoSure.OnClick -= new System.Action (Nosure_Click);
				NoSure.OnClick += new System.Action (Nosure_Click);
				StartChoujiang.enabled = true;
				chaozhilibao.enabled = true;
				dianjihuode.enabled = true;
				fourYuan.enabled = true;
				sixyuan.enabled = true;
				twelveyuan.enabled = true;
				eightyuan.enabled = true;
				close.enabled = true;
				close2.enabled = true;
				// Spin 0 leaves the wheel still until a draw starts.
				Spin = 0;
				choujiangjuan.text = PlayerPrefs.GetInt ("lucky").ToString ();
				Black3.gameObject.SetActive (false);

				if (StartSceneControll.meirichoujiang == true) {
						meirichoujiang.text = "1";
				}
		}
		//  Use this for initialization
		void Start ()
		{
		}
	
		// Update is called once per frame
		void Update ()
		{
				// Spin is degrees per frame, so wheel speed depends on frame rate.
				zhuanpan.transform.eulerAngles += new Vector3 (0, 0, Spin);
		}

		void StartChoujiang_Click ()
		{
				// Tickets are spent before the daily draw. With lucky 2 and the daily draw
				// available, lucky drops to 1 and the daily draw is kept. The daily draw is used
				// and cleared only when lucky is 0.
				if (PlayerPrefs.GetInt ("lucky") >= 1 || StartSceneControll.meirichoujiang == true) {
						if (PlayerPrefs.GetInt ("lucky") >= 1 && StartSceneControll.meirichoujiang == false) {
								PlayerPrefs.SetInt ("lucky", PlayerPrefs.GetInt ("lucky") - 1);
								choujiangjuan.text = PlayerPrefs.GetInt ("lucky").ToString ();
								StartCoroutine (SpinControll ());
						} else if (StartSceneControll.meirichoujiang == true && PlayerPrefs.GetInt ("lucky") <= 0) {
								meirichoujiang.text = "0";
								StartCoroutine (SpinControll ());
								StartSceneControll.meirichoujiang = false;
						} else if (StartSceneControll.meirichoujiang == true && PlayerPrefs.GetInt ("lucky") >= 1) {
								PlayerPrefs.SetInt ("lucky", PlayerPrefs.GetInt ("lucky") - 1);
								choujiangjuan.text = PlayerPrefs.GetInt ("lucky").ToString ();
								StartCoroutine (SpinControll ());
						}
				} else if (PlayerPrefs.GetInt ("lucky") <= 0 && StartSceneControll.meirichoujiang == false) {
						// With no ticket and no daily draw, the Black3 prompt opens and the main
						// buttons stay locked until Nosure_Click.
						Black3.gameObject.SetActive (true);
						SetActive (false);
				}
		}

		void chaozhilibao_Click ()
		{
				black2.gameObject.SetActive (true);
				SetActive (false);
		}

		void dianjihuode_Click ()
		{
				black1.gameObject.SetActive (true);
				SetActive (false);
		}

		//购买---
		void fourYuan_Click ()
		{
				//购买4元
				EasySDK.CallPurchases ("PAYCODE_4YUAN");
				// Buttons are unlocked right after the purchase call, without waiting for its
				// result.
				SetActive (true);
		}

		void sixyuan_Click ()
		{
				//购买6元
				EasySDK.CallPurchases ("PAYCODE_6YUAN");
				SetActive (true);
		}

		void eightyuan_Click ()
		{
				//购买8元
				EasySDK.CallPurchases ("PAYCODE_8YUAN");
				SetActive (true);
		}


		/// <summary>
		/// Purchase reward: 10 tickets, plus 5, 5 and 3 of Skill1 to Skill3. Then the black2
		/// overlay closes and the buttons unlock.
		/// </summary>
		public void SpendEightRMB ()
		{
				Debug.Log ("Spend ten RMB");
				PlayerPrefs.SetInt ("lucky", PlayerPrefs.GetInt ("lucky") + 10);
				choujiangjuan.text = "" + PlayerPrefs.GetInt ("lucky");
				PlayerPrefs.SetInt ("Skill1", PlayerPrefs.GetInt ("Skill1") + 5);
				PlayerPrefs.SetInt ("Skill2", PlayerPrefs.GetInt ("Skill2") + 5);
				PlayerPrefs.SetInt ("Skill3", PlayerPrefs.GetInt ("Skill3") + 3);
				black2.gameObject.SetActive (false);
				SetActive (true);
		}

		void twelveyuan_Click ()
		{
				//购买12元
				EasySDK.CallPurchases ("PAYCODE_12YUAN");
		}
		//---
	
		void close_Click ()
		{
				black1.gameObject.SetActive (false);
				SetActive (true);
		}

		void close2_Click ()
		{
				black2.gameObject.SetActive (false);
				SetActive (true);
		}

		/// <summary>
		/// Only the draw and two gift buttons are toggled; the purchase and close buttons stay
		/// enabled.
		/// </summary>
		void SetActive (bool active)
		{
				StartChoujiang.enabled = active;
				chaozhilibao.enabled = active;
				dianjihuode.enabled = active;
		}

		void Nosure_Click ()
		{
				Black3.gameObject.SetActive (false);
				SetActive (true);
		}

		IEnumerator SpinControll ()
		{
				// Buttons stay locked through the spin, and Sure_Click unlocks them after the
				// prize is shown.
				SetActive (false);
				// The wheel slows from 9 to 2 degrees per frame over 1.7 seconds (0.5 + 0.5 + 0.3
				// + 0.2 + 0.2) before stopping.
				Spin = 9;
				yield return new WaitForSeconds (0.5f);
				Spin = 8;
				yield return new WaitForSeconds (0.5f);
				Spin = 6f;
				yield return new WaitForSeconds (0.3f);
				Spin = 4;
				yield return new WaitForSeconds (0.2f);
				Spin = 2;
				yield return new WaitForSeconds (0.2f);
				Spin = 0;
				Award ();
		}

		void Award ()
		{
				BlackAward.gameObject.SetActive (true);
				// eulerAngles.z lies in [0, 360), and the eight ranges below split it into sectors
				// of about 45 degrees. For example, 100 falls in [89, 135) and adds 30000 to
				// SumNumGold.
				float angle = zhuanpan.transform.eulerAngles.z;
				if (angle >= 0 && angle < 45) {
						AWard.GetComponent<tk2dSprite> ().SetSprite ("2000金币");
						PlayerPrefs.SetInt ("SumNumGold", PlayerPrefs.GetInt ("SumNumGold") + 2000);
				} else if (angle >= 45 && angle < 89) {
						AWard.GetComponent<tk2dSprite> ().SetSprite ("核弹");
						PlayerPrefs.SetInt ("Skill3", PlayerPrefs.GetInt ("Skill3") + 1);
				} else if (angle >= 89 && angle < 135) {
						AWard.GetComponent<tk2dSprite> ().SetSprite ("30000金币");
						PlayerPrefs.SetInt ("SumNumGold", PlayerPrefs.GetInt ("SumNumGold") + 30000);
				} else if (angle >= 135 && angle < 180) {
						AWard.GetComponent<tk2dSprite> ().SetSprite ("400金币");
						PlayerPrefs.SetInt ("SumNumGold", PlayerPrefs.GetInt ("SumNumGold") + 400);
				} else if (angle >= 180 && angle < 225) {
						AWard.GetComponent<tk2dSprite> ().SetSprite ("散弹");
						PlayerPrefs.SetInt ("Skill1", PlayerPrefs.GetInt ("Skill1") + 1);
				} else if (angle >= 225 && angle < 270) {
						AWard.GetComponent<tk2dSprite> ().SetSprite ("10000金币");
						PlayerPrefs.SetInt ("SumNumGold", PlayerPrefs.GetInt ("SumNumGold") + 10000);
				} else if (angle >= 270 && angle < 315) {
						AWard.GetComponent<tk2dSprite> ().SetSprite ("1000金币");
						PlayerPrefs.SetInt ("SumNumGold", PlayerPrefs.GetInt ("SumNumGold") + 1000);
				} else if (angle >= 315 && angle < 360) {
						AWard.GetComponent<tk2dSprite> ().SetSprite ("风暴");
						PlayerPrefs.SetInt ("Skill2", PlayerPrefs.GetInt ("Skill2") + 1);
				}
		}

		void Sure_Click ()
		{
				BlackAward.gameObject.SetActive (false);
				SetActive (true);
		}
}
