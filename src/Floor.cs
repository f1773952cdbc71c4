/*
 * Acts as the ground. Its trigger box is placed higher or lower by level, and enemy bullets, boss
 * bullets and sprites that touch it stop and play the Florr animation.
 */
using UnityEngine;

public class Floor : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// The offset depends on the level: Pass 1 uses -2, Pass 2 uses -1, Pass 4 uses -0.4 and
		// Pass 8 uses -0.27. Any other level, such as 3, uses -0.25.
		if(GameControll.Pass == 1)
		{
			GetComponent<BoxCollider2D>().center = new Vector2(0,-2);			
		}else if(GameControll.Pass == 2)
		{
			GetComponent<BoxCollider2D>().center = new Vector2(0,-1);
		}else if(GameControll.Pass == 4)
		{
			GetComponent<BoxCollider2D>().center = new Vector2(0,-0.4f);
		}else if(GameControll.Pass == 8)
		{
			GetComponent<BoxCollider2D>().center = new Vector2(0,-0.27f);
		}else 
		{
			GetComponent<BoxCollider2D>().center = new Vector2(0,-0.25f);
		}
			
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter2D(Collider2D other)
	{
		// Objects are recognised by their instance name, so an object with any other name passes
		// through.
		if(other.name == "EnemyBulet(Clone)")
		{
			// Disabling the collider first stops further triggers while the impact plays, and
			// zeroing the rotation shows the animation upright.
			other.GetComponent<PolygonCollider2D>().enabled = false;
			other.gameObject.GetComponent<EnemyBuletControll>().Speed = 0;
			other.gameObject.GetComponent<EnemyBuletControll>().IsDie = true;
			other.transform.eulerAngles = new Vector3(0,0,0);
			other.GetComponent<tk2dSpriteAnimator>().Play("Florr");
		}else if(other.name =="BossBulet(Clone)")
		{
			other.GetComponent<PolygonCollider2D>().enabled = false;
			other.gameObject.GetComponent<BossBuletControll>().Speed = 0;
			other.gameObject.GetComponent<BossBuletControll>().IsDie = true;
			other.transform.eulerAngles = new Vector3(0,0,0);
			other.GetComponent<tk2dSpriteAnimator>().Play("Florr");
		}else if(other.name =="Sprite")
		{
			other.transform.eulerAngles = new Vector3(0,0,0);
			other.GetComponent<tk2dSpriteAnimator>().Play("Florr");
			other.GetComponent<SpriteControll>().IsDie = true;
		}else if(other.name =="Sprite1")
		{
			other.transform.eulerAngles = new Vector3(0,0,0);
			other.GetComponent<tk2dSpriteAnimator>().Play("Florr");
			other.GetComponent<SpriteControll>().IsDie = true;
		}
	}
}
