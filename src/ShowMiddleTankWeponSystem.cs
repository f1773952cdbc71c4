/*
 * Adds a fixed 0.016 to a timer each frame; once it passes 2 it plays the rocket clip, calls Spawn
 * on MiddleGuide at a point chosen by this object's name, and resets the timer.
 */
using UnityEngine;

public class ShowMiddleTankWeponSystem : MonoBehaviour
{
	public ShowGuideControll MiddleGuide;
	public float time;
	public AudioClip rocket;
	// Use this for initialization
	void Start ()
	{
		time=0;
	}
	
	// Update is called once per frame
	void Update ()
	{
		time+=0.016f;
		if(time>2)
		{
			CreateShowMiddleGuide();
			time=0;
		}
	}
	void CreateShowMiddleGuide()
	{
		if(this.name=="MiddleTank")
		{
			EffectMusicController.Instance.Play(rocket);
			MiddleGuide.Spawn(this.transform.localPosition);
		}
		else if(this.name=="Guan")
		{
			EffectMusicController.Instance.Play(rocket);
			// Guan and Guan1 spawn 0.3 units left and right of the parent's world position; any
			// other name only resets the timer.
			MiddleGuide.Spawn(new Vector3(this.transform.parent.position.x-0.3f,this.transform.parent.position.y,this.transform.parent.position.z));
		}
		else if(this.name=="Guan1")
		{
			EffectMusicController.Instance.Play(rocket);
			MiddleGuide.Spawn(new Vector3(this.transform.parent.position.x+0.3f,this.transform.parent.position.y,this.transform.parent.position.z));
		}
	}
}
