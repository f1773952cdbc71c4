/*
 * On enable, copies the lower-left and upper-right anchor positions into static screen bounds that
 * bullet scripts read to destroy themselves off screen; until then the statics are 0.
 */
using UnityEngine;

public class Camara : MonoBehaviour
{
		public static float BGHeight;
		public static float BGbottom;
		public static float BGleft;
		public static float BGright;
		public tk2dCameraAnchor lowleft;
		public tk2dCameraAnchor center;
		public tk2dCameraAnchor upright;
	void OnEnable()
	{
		BGHeight = upright.transform.position.y;
		BGbottom = lowleft.transform.position.y;
		BGleft = lowleft.transform.position.x; 
		BGright = upright.transform.position.x;

	}
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{

	}
		
}
