using UnityEngine;

/// <summary>
/// Each frame, this turns a turret sprite so that its up axis points at Target, but only while
/// Target is above it.
/// </summary>
public class PaoControll : MonoBehaviour {
	public Transform Target;
	public float Angle;
	
	private void OnEnable(){
		
		
	}
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		PaoAngleControll();
	}
	void PaoAngleControll(){
		if(Target.transform.position.y>transform.position.y){
		// Atan2 gives the angle from the x axis in degrees, and the -90 turns that into a rotation
		// from up. A target straight above gives 90-90 = 0.
		Angle= Mathf.Atan2(Target.transform.position.y-transform.position.y,Target.transform.position.x-transform.position.x) *180/3.14f-90;
		transform.eulerAngles=new Vector3 (0f,0f,Angle);
		}else if(Target.transform.position.y<=transform.position.y){
			if(Target.transform.position.x>transform.position.x){
				transform.eulerAngles=new Vector3 (0f,0f,-90f);
			}else if(Target.transform.position.x<=transform.position.x){
				transform.eulerAngles=new Vector3 (0f,0f,90f);
			}
			
		}
	}
}
