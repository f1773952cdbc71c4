using UnityEngine;

public class DangerControlll : MonoBehaviour
{
		public float Speed;
		void OnEnable(){
				transform.position=new Vector3(0,0,0);
				}
		// Use this for initialization
		void Start ()
		{
		
				Speed = 3f;
		}


		// Update is called once per frame
		void Update ()
		{
				// Uses a fixed 0.016 step, so the object moves 3 × 0.016 = 0.048 units per frame
				// whatever the frame time.
				transform.Translate (Vector3.left * Speed * 0.016f);
		}

}
