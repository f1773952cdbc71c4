/*
 * Drops one burst of 20 gold pieces around this object after BossControll.Die becomes true. time
 * is set to 0 only in Start.
 */
using UnityEngine;

public class GoldManager : MonoBehaviour {
	public GoldControll GoldPretab;
	public int time;
	// Use this for initialization
	void Start () {
		GoldPretab.CreatePool();
		time = 0;
	}
	
	// Update is called once per frame
	void Update () {
		while(BossControll.Die)
		{
			if(time >= 1)
			{
				break;
			}
			time ++;
			CreateGold();
		}
	}
	void CreateGold()
	{
		for(int i = 0;i <20;i ++)
		{
			// Integer division truncates toward zero, so -50 to 49 becomes -5 to 4.
			int offsetX = Random.Range(-50,50)/10;
			int offsetY = Random.Range(-50,50)/10;
			GoldPretab.Spawn(new Vector3(transform.position.x + offsetX,transform.position.y + offsetY,transform.position.z));
		}
	}
}
