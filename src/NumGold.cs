using UnityEngine;

public class NumGold : MonoBehaviour {
	public static int numGold;
	public AudioClip getAward;
	void OnEnable()
	{
		numGold = 0;
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.tag == "Gold")
		{
			// Each coin is worth 7 to 11 and is saved immediately, so coins persist even if the
			// level is abandoned.
			int Amount = Random.Range(7,12); 
			numGold += Amount;
			EffectMusicController.Instance.Play(getAward);
			//主城金币数目
			PlayerPrefs.SetInt("SumNumGold",PlayerPrefs.GetInt("SumNumGold") + Amount);
			other.Recycle();
		}
	}
}
