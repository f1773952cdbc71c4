/*
 * Plays one-shot sound effects through a single AudioSource that survives scene loads. Instance
 * returns the copy found in the scene or creates one. Awake keeps the first copy, destroys later
 * ones and loads the button click clip. Setup attaches an AudioSource and sets its volume from the
 * saved sound effect setting. Play and PlayButtonAudio move the object to the main camera's
 * position before playing.
 */
using UnityEngine; 

public class EffectMusicController : MonoBehaviour { 
	private static EffectMusicController instance; 
	private GameObject mainCamera;
    private AudioSource audioSrc; 
    private AudioClip buttonAudioClip;
   
    public static EffectMusicController Instance { 
        get { 
            if (instance == null) { 
                instance = FindObjectOfType(typeof(EffectMusicController)) as EffectMusicController; 
                if (instance == null) { 
                    // AddComponent runs Awake at once, so the new object registers itself and is
                    // marked to persist before this assignment runs.
                    instance = new GameObject("AudioController").AddComponent<EffectMusicController>(); 
                } 
            } 
            return instance; 
        } 
    }
   
    void Awake() { 
		mainCamera = GameObject.FindGameObjectWithTag ("MainCamera");
        if (instance == null) { 
            instance = this; 
            DontDestroyOnLoad(gameObject);
            buttonAudioClip = Resources.Load("button_click") as AudioClip;
        } else if (instance != this) { 
            // Returning here keeps a duplicate from running Setup.
            Destroy(gameObject); 
            return; 
        }
        Setup(); 
    }
   
    void Setup() { 
        if (audioSrc == null) { 
            audioSrc = gameObject.GetComponent<AudioSource>(); 
        }
        if (audioSrc == null) { 
            audioSrc = gameObject.AddComponent<AudioSource>(); 
            audioSrc.playOnAwake = false; 
			// Volume is applied here only when a new AudioSource is added; CheckSoundEffectState
			// is public so it can be called again to reapply it.
			CheckSoundEffectState();
        } 
    }
   
    public void Play(AudioClip clip) {
		if (camera == null) {
			mainCamera = GameObject.FindGameObjectWithTag ("MainCamera");
		}
		
		gameObject.transform.position = mainCamera.transform.position;
        audioSrc.PlayOneShot(clip); 
    }
   
    public void Stop() { 
        audioSrc.Stop(); 
    }
	
    public void PlayButtonAudio(){
		if (camera == null) {
			mainCamera = GameObject.FindGameObjectWithTag ("MainCamera");
		}
		
		gameObject.transform.position = mainCamera.transform.position;
		audioSrc.PlayOneShot(buttonAudioClip); 
  	}
	
	public void CheckSoundEffectState(){
		if(PlayerPrefsController.Instance.soundEffectState == AudioState.turnOn){
			// With sound effects on the source plays at half volume; off mutes the source instead
			// of skipping playback.
			audioSrc.volume = 0.5f;
		}else{
			audioSrc.volume = 0.0f;
		}
	}
    
} 
