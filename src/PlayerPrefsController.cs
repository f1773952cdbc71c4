/*
 * Holds the background music, sound effect and review settings as a lazily created plain C#
 * singleton. The first access to Instance reads all three from PlayerPrefs. For missing keys it
 * writes defaults of on, on and Off. The toggle methods flip a value, save it as an int and tell
 * the matching audio controller to reapply it.
 */
using UnityEngine;

public class PlayerPrefsController {
	private const string Game_BGMusicState 			= "Game_BGMusicState";
	private const string Game_SoundEffectState		=	"Game_SoundEffectState";
	private const string Game_ReviewState			= "Game_ReviewState";
	
	public AudioState bgMusicState;
	public AudioState soundEffectState;
	
	public ReviewState reviewState;
	
	private static PlayerPrefsController instance;
	public static PlayerPrefsController Instance{
		get{ 
        if (instance == null) { 
            instance = new PlayerPrefsController();
			// Loading here means callers never see the enum fields before they hold saved or
			// default values.
			instance.GetAllPrefs();
        }
			return instance; }
	}
	
	private void GetAllPrefs(){
		if(PlayerPrefs.HasKey(Game_BGMusicState)){
			bgMusicState = (AudioState)PlayerPrefs.GetInt(Game_BGMusicState);
		}else{
			bgMusicState = AudioState.turnOn;
			PlayerPrefs.SetInt(Game_BGMusicState, (int)bgMusicState);
		}
		
		if(PlayerPrefs.HasKey(Game_SoundEffectState)){
			soundEffectState = (AudioState)PlayerPrefs.GetInt(Game_SoundEffectState);
		}else{
			soundEffectState = AudioState.turnOn;
			PlayerPrefs.SetInt(Game_SoundEffectState, (int)soundEffectState);
		}
		
		if(PlayerPrefs.HasKey(Game_ReviewState)){
			reviewState = (ReviewState)PlayerPrefs.GetInt(Game_ReviewState);
		}else{
			reviewState = ReviewState.Off;
			PlayerPrefs.SetInt(Game_ReviewState, (int)reviewState);
		}
		
	}
	
	/// <summary>
	/// Each toggle saves to PlayerPrefs before notifying the controller, so the stored value
	/// matches the field even if the refresh call fails.
	/// </summary>
	public void ChangeBgMusicState(){
		if(bgMusicState == AudioState.turnOn){
			bgMusicState = AudioState.turnOff;
		}else{
			bgMusicState = AudioState.turnOn;
		}
		PlayerPrefs.SetInt(Game_BGMusicState, (int)bgMusicState);
		BackgroundMusicController.Instance.CheckBGMusicState();
	}
	
	public void ChangeSoundEffectState(){
		if(soundEffectState == AudioState.turnOn){
			soundEffectState = AudioState.turnOff;
		}else{
			soundEffectState = AudioState.turnOn;
		}
		Debug.Log(soundEffectState);
		PlayerPrefs.SetInt(Game_SoundEffectState, (int)soundEffectState);
		EffectMusicController.Instance.CheckSoundEffectState();
	}
	
	public void ChangeReviewState(){
		// One-way: once On, further calls change nothing, and nothing here sets it back to Off.
		if(reviewState == ReviewState.Off){
			reviewState = ReviewState.On;
			PlayerPrefs.SetInt(Game_ReviewState, (int)reviewState);
		}
	}
}
