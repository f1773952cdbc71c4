/*
 * Cancels enemy and boss bullets that touch this trigger, except those tagged helicopterbulet or
 * RBB, by stopping them and playing their explosion; EnemyBuletControll destroys its bullet once
 * that animation ends.
 */
using UnityEngine;

public class CiBaoControll : MonoBehaviour {
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () {
	    
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		// Matched by the "(Clone)" suffix Unity adds to instantiated copies.
		if(other.name == "EnemyBulet(Clone)" || other.name == "BossBulet(Clone)")
		{
			if(other.tag != "helicopterbulet" && other.tag != "RBB")
			{
				if(other.name == "EnemyBulet(Clone)")
				{
					// Turning the collider off first keeps the exploding bullet from triggering
					// anything again.
					other.GetComponent<PolygonCollider2D>().enabled = false;
					other.gameObject.GetComponent<EnemyBuletControll>().Speed = 0;
					other.gameObject.GetComponent<EnemyBuletControll>().IsDie = true;
					other.GetComponent<tk2dSpriteAnimator>().Play("PlaneBom");
				}
				else if(other.name == "BossBulet(Clone)")
				{
					other.GetComponent<PolygonCollider2D>().enabled = false;
					other.gameObject.GetComponent<BossBuletControll>().Speed = 0;
					other.gameObject.GetComponent<BossBuletControll>().IsDie = true;
					other.GetComponent<tk2dSpriteAnimator>().Play("PlaneBom");
				}


			}
		}
	}
}
