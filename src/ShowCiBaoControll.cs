using UnityEngine;

/// <summary>
/// Pulse effect: grows the sprite by 0.05 a frame, then drops it back to zero scale to restart.
/// </summary>
public class ShowCiBaoControll : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (GetComponent<tk2dSprite> ().scale.x <= 1 && GetComponent<tk2dSprite> ().scale.y <= 1) {
			GetComponent<tk2dSprite> ().scale = GetComponent<tk2dSprite> ().scale + new Vector3 (0.05f, 0.05f, 0);
		}
		else if(GetComponent<tk2dSprite> ().scale.x >= 1)
		{
			// Resets once x reaches past 1; growth runs about 21 frames from zero.
			GetComponent<tk2dSprite> ().scale=new Vector3(0,0,0);
		}
	}
}
