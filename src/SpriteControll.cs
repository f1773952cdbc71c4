using UnityEngine;

public class SpriteControll : MonoBehaviour {
	 public bool IsDie;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Removes the object once flagged and its "Florr" animation has stopped.
		if(IsDie&&!GetComponent<tk2dSpriteAnimator>().IsPlaying("Florr"))
		Destroy(gameObject);
	}
}
