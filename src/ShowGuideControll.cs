/*
 * Plays the attached sprite animation on enable, then moves the object along its local up by 0.08
 * units per frame and destroys it once its world y exceeds 2.
 */
using UnityEngine;

public class ShowGuideControll : MonoBehaviour
{
	public tk2dSpriteAnimator ShowGuideAnimation;
	static private float Speed;
	void OnEnable ()
	{
		Speed=5f;
		ShowGuideAnimation=GetComponent<tk2dSpriteAnimator>();
		ShowGuideAnimation.Play();
	}
	// Use this for initialization
	void Start ()
	{	

	}
	
	// Update is called once per frame
	void Update ()
	{
		transform.Translate (Speed*Vector3.up * 0.016f);
		Return ();
	}
	void Return ()
	{
		if (this.transform.position.y < 2000) {
				if(this.transform.position.y>2)
				{
					Destroy(this.gameObject);
				}	
		}
	}
}
