using UnityEngine;

public class EnemyFactory : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// The boss stops regular spawning, but an active rapid-kill keeps planes coming.
		if(GameControll.IsBoss && !GameControll.RaipidKill)
		{
			GetComponent<EnemyManger>().enabled = false;
		}else if(!GameControll.IsBoss)
		{
			GetComponent<EnemyManger>().enabled = true;
		}
	}
}
