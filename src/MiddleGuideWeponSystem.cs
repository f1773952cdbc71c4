using UnityEngine;

/// <summary>
/// Fires a missile from its own position about every 2 seconds while the game is neither paused nor
/// over.
/// </summary>
public class MiddleGuideWeponSystem : MonoBehaviour {
	
	public MiddleGuideControll MiddleGuide;
	public float time;
	public AudioClip rocket;
	// Use this for initialization
	void Start () {
		// Must run before any Spawn call in CreateMiddleGuide.
		MiddleGuide.CreatePool();
	}
	
	// Update is called once per frame
	void Update () {
		if(!MainGameControll.IsMainGamePause){
			// Adds a fixed 0.016 per frame rather than real elapsed time, so it passes 2 after
			// roughly 125 frames.
			time+=0.016f;
			if(time>2f){
				CreateMiddleGuide();
				time=0f;
			}
		}
	}
	void CreateMiddleGuide(){
		if(!GameControll.GameOver&&MainGameControll.IsCreate){
			// The GameObject's name selects the launch point: "MiddleTank" uses its local
			// position, while "Guan" and "Guan1" fire 0.3 units left or right of the parent's
			// position.
			if(name=="MiddleTank"){
				EffectMusicController.Instance.Play(rocket);
			MiddleGuide.Spawn(transform.localPosition);
			}
			else if(name=="Guan"){
				EffectMusicController.Instance.Play(rocket);
				MiddleGuide.Spawn(new Vector3(transform.parent.position.x-0.3f,transform.parent.position.y,transform.parent.position.z));
			}else if(name=="Guan1"){
				EffectMusicController.Instance.Play(rocket);
				MiddleGuide.Spawn(new Vector3(transform.parent.position.x+0.3f,transform.parent.position.y,transform.parent.position.z));
			}
		}
		
	}
}
