/*
 * Moves a star shot along local up at 3 × 0.016 = 0.048 units per frame and destroys it one unit
 * past any screen edge, both only while x is below 1000.
 */
using UnityEngine;

public class threebuletControll : MonoBehaviour 
{
		public float Speed;
	void Start () 
	{
		Speed = 3.0f;
	}
	
	// Update is called once per frame
	void Update () 
	{
			if(transform.position.x<1000)
			{
				transform.Translate(Speed*Vector3.up * 0.016f);
			}
		Return();
	}

		void Return()
		{
				if(transform.position.x<1000)
				{
						if(transform.position.y <Camara.BGbottom-1.0f ||transform.position.y > Camara.BGHeight+1.0f || transform.position.x<Camara.BGleft-1.0f || transform.position.x>Camara.BGright+1.0f)
						{
							Destroy(gameObject);
						}
				}
		}
}
