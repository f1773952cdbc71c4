using UnityEngine;

/// <summary>
/// Moves a spinning crosshair to the mouse's world position, except when the pointer is over a UI
/// control, so clicking buttons leaves it in place.
/// </summary>
public class StarControll : MonoBehaviour {
	public Vector3 world;
	public Transform Tank;
	public tk2dUIItem Skill1;
	public tk2dUIItem Skill2;
	public tk2dUIItem Skill3;
	public tk2dUIItem WeponSystem;
	public tk2dUIItem Pause;
	public float Spin;
	// Use this for initialization
	void Start () {
	Spin=5f;
		transform.position=new Vector3(0,1.5f,0);
	}
	
	// Update is called once per frame
	void Update () {
		if(!MainGameControll.IsMainGamePause&&!GameControll.GameOver){
		world = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		// The skill buttons block the pointer within a 0.46 radius and Pause within 1.5.
		// WeaponSystem blocks it inside the rectangle that IsIn tests.
		if(Distance(Skill1.transform.position, world)>0.46f&&Distance(Skill2.transform.position, world)>0.46f&&Distance(Skill3.transform.position, world)>0.46f&&Distance(Pause.transform.position,world)>1.5f&&!IsIn(WeponSystem.transform.position, world)){
			transform.position=new Vector3(world.x,world.y,0);
			
				}
		}
		// Runs even while paused or after game over, adding 5° per frame.
		transform.Rotate(new Vector3(0f,0f,Spin));
	}
	float Distance (Vector3 X, Vector3 Y) {
        // Planar distance that ignores z. The camera's ScreenToWorldPoint z would otherwise
        // distort it.
        return Mathf.Sqrt(Mathf.Pow((Y.x - X.x), 2f) + Mathf.Pow((Y.y - X.y), 2f));
}
	bool IsIn(Vector3 X, Vector3 Y){
		// The half-widths are 1 in x and 0.5 in y around X.
		if(Mathf.Abs(Y.y-X.y)<0.5&&Mathf.Abs(Y.x-X.x)<1f){
			return true;
		}else{
			return false;
		}
	}
}
