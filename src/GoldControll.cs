/*
 * Pulls a gold pickup toward the Gold sprite. Each frame x and y close deltaTime*6 of the gap,
 * about 10% at 60 frames per second, and z stays unchanged.
 */
using UnityEngine;

public class GoldControll : MonoBehaviour {
	public tk2dSprite Gold;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(transform.position.x<1000)
		{
		transform.position = new Vector3(Mathf.Lerp(transform.position.x,Gold.transform.position.x,Time.deltaTime * 6),
		                                 Mathf.Lerp(transform.position.y,Gold.transform.position.y,Time.deltaTime * 6),
		                                 Mathf.Lerp(transform.position.z,transform.position.z,Time.deltaTime * 6));
		}
	}
}
