/*
 * Moves a square shot along its local down at 5 × 0.016 = 0.08 units per frame and destroys it
 * outside the screen bounds, with one extra unit allowed on the right.
 */
using UnityEngine;

public class SquareControll : MonoBehaviour 
{
	public float Speed = 5.0f;
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update () 
	{
		if(transform.position.x<20000.0f)
		{
		transform.Translate(Vector3.down * 0.016f * Speed);
			
		}
		Return();
	}

	void Return()
	{
				if(((transform.position.y < Camara.BGbottom) || (transform.position.x < Camara.BGleft) || (transform.position.x > Camara.BGright + 1) || (transform.position.y > Camara.BGHeight)))
		{
			if(transform.position.x < 1000.0f)
			{
			Destroy(gameObject);
			}
		}
	}
}
