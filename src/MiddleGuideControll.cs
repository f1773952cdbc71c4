/*
 * A homing missile launched by the tank player. Each new instance bumps the shared static counter
 * i and picks one of three rotation patterns from it, so the patterns cycle across launches.
 * Update moves the missile along its own rotated up axis each frame. When one of the listed enemy
 * or boss bullet tags hits it, both objects switch to the "PlaneBom" animation, and Update
 * destroys the missile once that animation ends. Return destroys it as soon as it leaves the
 * Camara background bounds.
 */
using UnityEngine;
using System.Collections;

public class MiddleGuideControll : MonoBehaviour {
	public float Speed;
	public bool die;
	public tk2dSpriteAnimator Animator;
	public AudioClip bomb;
	/// <summary>
	/// Counts every missile started across all instances and is never reset here, so it only
	/// increases.
	/// </summary>
	public static int i=0;
	// Use this for initialization
	void Start () {
		die = false;
		Animator=GetComponent<tk2dSpriteAnimator>();
		Animator.Play("MiddleTank");
		// Incrementing before the modulo means the first missile gets i=1 and runs Controll2, the
		// second runs Controll3 and the third runs Controll, then the cycle repeats.
		i++;
		if(i%3==0){
			StartCoroutine(Controll());
		}
		else if(i%3==1){
			StartCoroutine(Controll2());
		}
		else if(i%3==2){
			StartCoroutine(Controll3());
		}
		// Set after the coroutines start, so any value given in the inspector is replaced by 5.
		Speed=5;
	}
	
	// Update is called once per frame
	void Update () {
		if(!GameControll.GameOver&&!MainGameControll.IsMainGamePause){
			// Positions at or above y 10000 are neither moved nor bounds-checked by Return.
			if(transform.position.y<10000f&&!die){
				// Translate works in local space, so the iTween rotations steer the flight path.
				// At Speed 5 each frame moves 0.08 units.
				transform.Translate(Speed*(Vector3.Normalize(Vector3.up))*0.016f);
			}
		}
		// Waits for the explosion animation started in OnTriggerEnter2D to finish before removing
		// the object.
		if(die&&!Animator.IsPlaying("PlaneBom")){
			Destroy(gameObject);
		}
		Return();
	}
	void OnTriggerEnter2D(Collider2D other){
		if(other.gameObject!=null){
			if(other.tag=="redPlanebulet"||other.tag=="rightfighterbulet"||other.tag=="BallPlanebulet"||other.tag=="BBB"||other.tag=="leftfighterbulet"){
				// Both colliders are disabled first, so one pair of objects cannot trigger this
				// hit again while the explosion plays.
				GetComponent<PolygonCollider2D>().enabled=false;
			other.GetComponent<PolygonCollider2D>().enabled=false;
			other.gameObject.GetComponent<EnemyBuletControll>().Speed=0f;
			other.gameObject.GetComponent<EnemyBuletControll>().IsDie=true;
			other.GetComponent<tk2dSpriteAnimator>().Play("PlaneBom");
				EffectMusicController.Instance.Play(bomb);
			Animator.Play("PlaneBom");
			die=true;
			}
			else if(other.tag=="BossGuided"||other.tag=="BossBulet1"||other.tag=="BossBulet2"||other.tag=="BossBulet3"||other.tag=="BossBulet4"){
				GetComponent<PolygonCollider2D>().enabled=false;
				other.GetComponent<PolygonCollider2D>().enabled=false;
				other.gameObject.GetComponent<BossBuletControll>().Speed=0f;
			other.gameObject.GetComponent<BossBuletControll>().IsDie=true;
			other.GetComponent<tk2dSpriteAnimator>().Play("PlaneBom");
				EffectMusicController.Instance.Play(bomb);
			Animator.Play("PlaneBom");
			die=true;
				
			}
			
				
				
		}
	}
	void Return(){
		if(transform.position.y<10000f){
			if(transform.position.x<Camara.BGleft||transform.position.x>Camara.BGright||transform.position.y>Camara.BGHeight||transform.position.y<Camara.BGbottom){
				Destroy(gameObject);
			}
		}
	}
	IEnumerator Controll () {
        yield return new WaitForSeconds (0.5f);
        // iTween.RotateTo targets absolute z angles. The missile turns to 120° over 1 s, then to
        // -60° over 0.5 s.
        iTween.RotateTo(gameObject,iTween.Hash("z",120,"time",1.0f));
		yield return new WaitForSeconds (1f);
		iTween.RotateTo(gameObject,iTween.Hash("z",-60f,"time",0.5f));
    }
		IEnumerator Controll2 () {
        yield return new WaitForSeconds (0.5f);
        iTween.RotateTo(gameObject,iTween.Hash("z",-120,"time",0.5f));
		yield return new WaitForSeconds (0.5f);
		iTween.RotateTo(gameObject,iTween.Hash("z",60f,"time",0.5f));
    }
		IEnumerator Controll3 () {
        yield return new WaitForSeconds (0.5f);
        iTween.RotateTo(gameObject,iTween.Hash("z",-30f,"time",0.5f));
		yield return new WaitForSeconds (0.5f);
		iTween.RotateTo(gameObject,iTween.Hash("z",90,"time",1f));
		
    }
	
}
