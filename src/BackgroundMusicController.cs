/*
 * Keeps one music player alive across scene loads and drives its looping AudioSource. Instance
 * finds an existing controller in the scene or builds one on a new GameObject, and Awake keeps the
 * first one and destroys later copies. Volume follows PlayerPrefsController's bgMusicState:
 * CheckBGMusicState applies it, and ChangePositionAndLoud moves the player to the main camera and
 * stores the level that CheckBGMusicState reuses.
 */
using UnityEngine;

public class BackgroundMusicController : MonoBehaviour {
	
	private static BackgroundMusicController instance;
	
	private AudioSource audioSrc;
	private float volume;
	
	public static BackgroundMusicController Instance
	{
		get{
			// The scene search comes first, and a new GameObject is created only if none is found,
			// so callers never get null back.
			if(instance == null)
			{
				instance = FindObjectOfType(typeof (BackgroundMusicController)) as BackgroundMusicController;
				
				if (instance == null )
				{
					instance = new GameObject ("BackgroundMusicController").AddComponent<BackgroundMusicController>();
				}
				
			}
			return instance;
		}
	}
	
	void Awake () {
		Debug.Log("awake+++++++BackgroundMusicController");
		if(instance == null)
		{
			instance = this;
			DontDestroyOnLoad (gameObject);
		}else if (instance != this)
		{
			Destroy (gameObject);
			return;
		}
		Setup ();
	}
	
	
	private void Setup()
	{
		if(audioSrc == null)
		{
			audioSrc= gameObject.GetComponent<AudioSource>();
		}
		
		// Sound setup and the first state check run only when the component had to be added; an
		// AudioSource already on the object keeps its own settings.
		if(audioSrc == null)
		{
			audioSrc= gameObject.AddComponent<AudioSource>();
			audioSrc.playOnAwake = false;
			audioSrc.loop = true;
			
			CheckBGMusicState();
		}
	}
	
	public void Play(AudioClip clip)
	{
		if(!audio.isPlaying)
		{
			ChangePositionAndLoud();
				
			audioSrc.clip = clip;
			audioSrc.Play();
		}else
		{
			ChangePositionAndLoud();
			if(audio.clip != clip)
			{
				audioSrc.Stop();
				audioSrc.clip = clip;
				audioSrc.Play();
			}
		}
	}
	
	public void ChangePositionAndLoud()
	{
		GameObject mainCamera = GameObject.FindGameObjectWithTag("MainCamera");
		gameObject.transform.position = mainCamera.transform.position;
		if(PlayerPrefsController.Instance.bgMusicState == AudioState.turnOn)
		{
			if(Application.loadedLevelName == "GameScene")
			{
				audioSrc.volume =0.4f;
			}else
			{
				audioSrc.volume =0.4f;
			}
			volume = audioSrc.volume;
		}
	}
	
	public void ChangePosition()
	{
		GameObject mainCamera = GameObject.FindGameObjectWithTag("MainCamera");
		gameObject.transform.position = mainCamera.transform.position;
	}
	

	public void CheckBGMusicState()
	{
		if(PlayerPrefsController.Instance.bgMusicState == AudioState.turnOn)
		{
			// volume stays 0 until ChangePositionAndLoud stores a level, so the first turn-on
			// falls back to 0.3.
			if(volume == 0f)
			{
				audioSrc.volume = 0.3f;
			}else{
				audioSrc.volume = volume;
			}
		}else
		{
			audioSrc.volume = 0.0f;
		}
	}
	
}
