/*
 * Gets the current time from a web service, turns it into a local DateTime, and uses it for a
 * once-a-day sign-in check. Awake and AskTime start the AskWeb coroutine, which hands the response
 * to SplitString, and SplitString fills dtResult and WebTime. SignInit compares dtResult with a
 * date kept in PlayerPrefs, and Clear resets that date.
 */
using UnityEngine;
using System.Collections;
using System;

public class TimeManager : MonoBehaviour {

	/// <summary>
	/// Holds DateTime's default value, year 1, until a response is parsed, and SignInit checks for
	/// that year.
	/// </summary>
	private DateTime dtResult ;
	public DateTime WebTime;
	private string _timeURL = "http://www.hko.gov.hk/cgi-bin/gts/time5a.pr?a=1" ;

	void Awake(){
		StartCoroutine(AskWeb());
	}

	public IEnumerator AskWeb()
	{
		WWW  www = new WWW (_timeURL);
		while(!www.isDone)
		{	
			yield return www;

			if(!string.IsNullOrEmpty(www.text)){
				SplitString(www);
			}
		}
	}

	//獲取時間
	void SplitString(WWW www)
	{
		string[] parts = www.text.Split(new Char[1]{'='});
		Debug.Log (parts[1])	;	
		// Keeps the first ten characters after the first '=' and reads them as whole seconds since
		// 1970.
		string secondsText = parts[1].Substring(0,10); 

		DateTime epoch = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
		// Adding seven zeros turns seconds into 100-nanosecond ticks, so 5 seconds becomes
		// 50000000 ticks.
		long ticks = long.Parse(secondsText+ "0000000");
		TimeSpan toNow = new TimeSpan(ticks);
		dtResult = epoch.Add(toNow);
		WebTime = dtResult;
		Debug.Log(dtResult);
		Debug.Log(dtResult-DateTime.Now);
	}


		

	
	//給簽到使用
	public int SignInit(){
		Debug.Log(dtResult.Year);
		//判斷年
		if(dtResult.Year!=1){
			if(dtResult.Year>PlayerPrefs.GetInt("signedYear",0)){
				PlayerPrefs.SetInt("signedYear", dtResult.Year);
				PlayerPrefs.SetInt("signedMonth", dtResult.Month);
				PlayerPrefs.SetInt("signedDay", dtResult.Day);
				Debug.Log("true&&year");
				return 0;
			}else if(dtResult.Month>PlayerPrefs.GetInt("signedMonth",0)){
				PlayerPrefs.SetInt("signedYear", dtResult.Year);
				PlayerPrefs.SetInt("signedMonth", dtResult.Month);
				PlayerPrefs.SetInt("signedDay", dtResult.Day);
				Debug.Log("true&&month");
				return 0;
			}else if(dtResult.Day>PlayerPrefs.GetInt("signedDay",0)){
				PlayerPrefs.SetInt("signedYear", dtResult.Year);
				PlayerPrefs.SetInt("signedMonth", dtResult.Month);
				PlayerPrefs.SetInt("signedDay", dtResult.Day);
				Debug.Log("true&&day");
				return 0;
			}else{
				Debug.Log("fales");
				return 1;
			}
		}else{
			Debug.Log("Null&&fales");
			StartCoroutine(AskWeb());
			return 2;
		}
	}

	//Debug
	public void Clear(){
		PlayerPrefs.SetInt("Award",0);
		PlayerPrefs.SetInt("signedYear", 0);
		PlayerPrefs.SetInt("signedMonth", 0);
		PlayerPrefs.SetInt("signedDay", 0);
	}


	public void AskTime(){
		StartCoroutine(AskWeb());
	}

}
