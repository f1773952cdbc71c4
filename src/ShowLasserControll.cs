using UnityEngine;

/// <summary>
/// Keeps the laser hidden for its first 5 seconds, then shows it until the timer passes 10 and
/// restarts.
/// </summary>
public class ShowLasserControll : MonoBehaviour
{
	public float time;

	// Use this for initialization
	void Start ()
	{
		time=0;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Counts frames as 0.016 seconds each, so the timing depends on the frame rate.
		time+=0.016f;
		if (time < 5) {
			this.transform.localScale = new Vector3 (0, 0, 0);
		} else if (time >= 5 ) {
			this.transform.localScale = new Vector3 (1, 1, 1);
		}
		if (time > 10) {
			time=0;
		}
	}
}
