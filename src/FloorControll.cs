using UnityEngine;

public class FloorControll : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter2D(Collider2D other)
	{
		// Destroys any enemy bullet that reaches the floor.
		if(other.tag == "enemyBulet")
		{
			Destroy(other.gameObject);
		}
	}
}
