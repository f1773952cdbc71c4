/*
 * Controls a tank's laser beam and the sprite at its tip. On trigger entry it damages an enemy or
 * the boss by PropertySceneControll.tank.Light, stretches the beam to the target and moves the tip
 * there, and stops enemy and boss bullets it touches. Update clears the static IsStrike, shared by
 * every Lasser, once the target is gone or dead. While IsStrike is false, Update restores full
 * length for the tank named by the beam's grandparent.
 */
using UnityEngine;

public class Lasser : MonoBehaviour
{
		public tk2dSprite lasser;
		public tk2dSpriteAnimator lasserAnimation;
		public tk2dSprite Childrenlasser;
		public tk2dSpriteAnimator ChildrenlasserAnimation;
		public static  bool IsStrike;
		private GameObject Enemy;

		void OnEnable ()
		{
				lasserAnimation = lasser.GetComponent<tk2dSpriteAnimator> ();
				ChildrenlasserAnimation = Childrenlasser.GetComponent<tk2dSpriteAnimator> ();
				lasserAnimation.Play ();
				ChildrenlasserAnimation.Play ();
		}

		// Use this for initialization
		void Start ()
		{
		}
	
		// Update is called once per frame
		void Update ()
		{

				// For Tank and MiddleTank the beam's local position is pinned every frame;
				// HightTank is left where it is.
				if (lasser.transform.parent.transform.parent.name == "MiddleTank" || lasser.transform.parent.transform.parent.name == "Tank") {
						lasser.transform.localPosition = new Vector3 (0.05f, 0, 1);
				}
				if (Enemy == null) {
						IsStrike = false;
				} else if (Enemy.name == "Enemy(Clone)") {
						if (Enemy.GetComponent<EnemyControll> ().HP <= 0 || Enemy.GetComponent<EnemyControll> ().Isdie) {
								IsStrike = false;
						}
				} else if (Enemy.name == "Boss1") {
						if (Enemy.GetComponent<BossControll> ().bossHP <= 0 || BossControll.Die) {
								IsStrike = false;
						}
				}
				if (!IsStrike) {
						if (lasser.transform.parent.transform.parent.name == "Tank") {
				 	// Full length means y scale 5 with the tip at local y 12; only the tip's x
				 	// differs by tank.
				 	lasser.GetComponent<tk2dSprite> ().scale = new Vector3 (lasser.GetComponent<tk2dSprite> ().scale.x, 5f, 1f);
								Childrenlasser.transform.localPosition = new Vector3 (0.05f, 12f, 1f);
						} else if (lasser.transform.parent.transform.parent.name == "MiddleTank") {
				 	lasser.GetComponent<tk2dSprite> ().scale = new Vector3 (lasser.GetComponent<tk2dSprite> ().scale.x, 5f, 1f);
								Childrenlasser.transform.localPosition = new Vector3 (-0.1f, 12f, 1f);
						} else if (lasser.transform.parent.transform.parent.name == "HightTank") {
				 	lasser.GetComponent<tk2dSprite> ().scale = new Vector3 (lasser.GetComponent<tk2dSprite> ().scale.x, 5f, 1f);
								Childrenlasser.transform.localPosition = new Vector3 (0.05f, 12f, 1f);
						}
				} else if (IsStrike) {
						if (lasser.transform.parent.transform.parent.name == "Tank") {
								// While striking, the tip keeps the y set in OnTriggerEnter2D, and
								// only x and z are reset.
								Childrenlasser.transform.localPosition = new Vector3 (0.05f, Childrenlasser.transform.localPosition.y, -1f);
						} else if (lasser.transform.parent.transform.parent.name == "MiddleTank") {
								Childrenlasser.transform.localPosition = new Vector3 (-0.1f, Childrenlasser.transform.localPosition.y, -1f);
						} else if (lasser.transform.parent.transform.parent.name == "HightTank") {
								Childrenlasser.transform.localPosition = new Vector3 (0.05f, Childrenlasser.transform.localPosition.y, -1f);
						}
				}
		}

		void OnTriggerEnter2D (Collider2D other)
		{
				if (other.name == "Enemy(Clone)") {
						IsStrike = true;
						Enemy = other.gameObject;
						float dis = Distance (this.transform.position, other.transform.position);
						// Damage is applied once per trigger entry. With Light 10, each entry
						// takes 1 HP from an enemy, while the boss loses 0.5 × Light, that is 5.
						other.GetComponent<EnemyControll> ().HP = other.GetComponent<EnemyControll> ().HP - 0.1f * PropertySceneControll.tank.Light;
						// Beam length follows the 2D distance. At dis 3.24 the y scale is
						// 3.24/3.24 + 0.05 = 1.05, and the tip goes to local y 9.72/3.24 − 0.3 =
						// 2.7.
						lasser.GetComponent<tk2dSprite> ().scale = new Vector3 (lasser.GetComponent<tk2dSprite> ().scale.x, (dis / 3.24f + 0.05f), 1f);
						Childrenlasser.transform.localPosition = new Vector3 (Childrenlasser.transform.position.x, ((dis * 3) / 3.24f - 0.3f), -1f);
						if (other.GetComponent<EnemyControll> ().HP <= 0) {
						
								Enemy.GetComponent<EnemyControll> ().Isdie = true;
								IsStrike = false;
						}
				} else if (other.name == "Boss1") {
						// The boss takes laser damage only while BossControll.Isyuan is true;
						// otherwise the contact is ignored.
						if (BossControll.Isyuan) {
								IsStrike = true;
								Enemy = other.gameObject;
								float bossDis = Distance (this.transform.position, other.transform.position);
								other.GetComponent<BossControll> ().bossHP = other.GetComponent<BossControll> ().bossHP - 0.5f * PropertySceneControll.tank.Light;
								lasser.GetComponent<tk2dSprite> ().scale = new Vector3 (lasser.GetComponent<tk2dSprite> ().scale.x, (bossDis / 3.24f + 0.05f), 1f);
								Childrenlasser.transform.localPosition = new Vector3 (Childrenlasser.transform.position.x, ((bossDis * 3) / 3.24f - 0.3f), 1f);
								if (other.GetComponent<BossControll> ().bossHP <= 0) {
										BossControll.Die = true;
										IsStrike = false;
								}
						}
				} else if (other.name == "EnemyBulet(Clone)" && other.tag != "helicopterbulet") {
						other.GetComponent<PolygonCollider2D> ().enabled = false;
						other.gameObject.GetComponent<EnemyBuletControll> ().Speed = 0;
						other.gameObject.GetComponent<EnemyBuletControll> ().IsDie = true;
						other.GetComponent<tk2dSpriteAnimator> ().Play ("PlaneBom");
						other.transform.eulerAngles = new Vector3 (0, 0, 0);
				} else if (other.name == "BossBulet(Clone)" && other.tag != "RBB") {
						other.GetComponent<PolygonCollider2D> ().enabled = false;
						other.gameObject.GetComponent<BossBuletControll> ().Speed = 0;
						other.gameObject.GetComponent<BossBuletControll> ().IsDie = true;
						other.GetComponent<tk2dSpriteAnimator> ().Play ("PlaneBom");
						other.transform.eulerAngles = new Vector3 (0, 0, 0);
				}


		}

		void OnTriggerExit2D (Collider2D other)
		{
				// Leaving any trigger, including a bullet's, ends the strike, so Update restores
				// the full beam on the next frame.
				IsStrike = false;
		}

		float Distance (Vector3 X, Vector3 Y)
		{
				// Planar distance: z is ignored, so (0,0,5) to (3,4,0) gives 5.
				return Mathf.Sqrt (Mathf.Pow (Y.x - X.x, 2) + Mathf.Pow (Y.y - X.y, 2));
		}
}
