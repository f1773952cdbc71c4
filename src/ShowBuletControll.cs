/*
 * Fires one bullet per enable: picks the sprite for the current tank kind from
 * PropertySceneControll.tank, reads that kind's shot count from PlayerPrefs, and turns the bullet
 * around z by the shared Angle plus a spread offset. The offset comes from a static counter shared
 * by every instance, so consecutive bullets fan out. Each frame the bullet moves along its local
 * up and destroys itself once its world y is above 2.
 */
using UnityEngine;

public class ShowBuletControll : MonoBehaviour
{
	/// <summary>
	/// Incremented before the offset is chosen and never reset, so the first bullet sees 1 and the
	/// pattern carries on from one volley to the next.
	/// </summary>
	private static int spawnCount;
	/// <summary>
	/// Only read here; this class never sets it.
	/// </summary>
	static public float Angle;
	static public float Speed;
	/// <summary>
	/// A float, so the remainder tests are float; a missing key gives 0, making spawnCount%0 NaN so
	/// no branch matches and the rotation is left as it was.
	/// </summary>
	static public float ShowNumBulet=0;
	void OnEnable()
	{
		if(PropertySceneControll.tank.kindtank==PropertySceneControll.KindTank.LowTank)
		{
			this.GetComponent<tk2dSprite>().SetSprite("子弹");
			this.GetComponent<tk2dSprite>().SortingOrder=10;
		}
		else if(PropertySceneControll.tank.kindtank==PropertySceneControll.KindTank.MiddleTank)
		{
			this.GetComponent<tk2dSprite>().SetSprite("黄光");
			this.GetComponent<tk2dSprite>().SortingOrder=10;
		}
		else if(PropertySceneControll.tank.kindtank==PropertySceneControll.KindTank.HighTank)
		{
			this.GetComponent<tk2dSprite>().SetSprite("HighBulet");
			this.GetComponent<tk2dSprite>().SortingOrder=10;
		}
		spawnCount++;
		// Written on every enable and shared by all bullets.
		Speed=6;
		if(PropertySceneControll.tank.kindtank==PropertySceneControll.KindTank.LowTank)
		{
			ShowNumBulet=PlayerPrefs.GetInt ("LowTankShot");
		}
		else if(PropertySceneControll.tank.kindtank==PropertySceneControll.KindTank.MiddleTank)
		{
			ShowNumBulet=PlayerPrefs.GetInt ("MiddleTankShot");
		}
		else if(PropertySceneControll.tank.kindtank==PropertySceneControll.KindTank.HighTank)
		{
			ShowNumBulet=PlayerPrefs.GetInt ("HighTankShot");
		}
		// spawnCount modulo the tank's shot count picks the offset: a count of 3 gives +5, -5 and
		// 0 degrees in turn; indices 3 to 6 add ±15 and ±20.
		if(spawnCount%ShowNumBulet==0)
		{
			this.transform.eulerAngles=new Vector3(0,0,Angle+5);
		}
		else if(spawnCount%ShowNumBulet==1)
		{
			this.transform.eulerAngles=new Vector3(0,0,Angle-5);
		}
		else if(spawnCount%ShowNumBulet==2)
		{
			this.transform.eulerAngles=new Vector3(0,0,Angle);
		}
		else if(spawnCount%ShowNumBulet==3)
		{
			this.transform.eulerAngles=new Vector3(0,0,Angle-15);
		}
		else if(spawnCount%ShowNumBulet==4)
		{
			this.transform.eulerAngles=new Vector3(0,0,Angle+15);
		}
		else if(spawnCount%ShowNumBulet==5)
		{
			this.transform.eulerAngles=new Vector3(0,0,Angle-20);
		}
		else if(spawnCount%ShowNumBulet==6)
		{
			this.transform.eulerAngles=new Vector3(0,0,Angle+20);
		}
	}
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (this.transform.position.y < 2000) {
			// 6 × 0.016 = 0.096 units per frame, not scaled by frame time; Translate uses local
			// space, so a rotated bullet travels along its own angle.
			transform.Translate (Speed*Vector3.Normalize (Vector3.up) * 0.016f);
		}
		// Runs after every move, so a bullet is removed on the first frame its y passes 2.
		Return ();
	}
	void Return ()
	{
		if (this.transform.position.y < 2000) {
				if(this.transform.position.y>2)
				{
					Destroy(this.gameObject);
				}	
		}
	}
}
