using UnityEngine;

/// <summary>
/// Fires a showcase rocket from this position every 1.5 seconds of frame time.
/// </summary>
public class ShowPaoWeponSystem : MonoBehaviour
{
	public ShowGuideControll Pretab;
	public float time;
	public AudioClip rocket;
	void OnEnable()
	{ 
		time=0;
		// The pool is created on each enable before any Spawn call uses it.
		Pretab.CreatePool();
	}
	// Use this for initialization
	void Start ()
	{}
	
	// Update is called once per frame
	void Update ()
	{
		time+=0.016f;
		if(time>1.5f)
		{
			CreateShowGuide();
			time=0;
		}
	}
	void CreateShowGuide()
	{
		EffectMusicController.Instance.Play(rocket);
		Pretab.Spawn(this.transform.position);
	}
}
