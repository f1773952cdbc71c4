using UnityEngine;

public static partial class Scene
{
	/// <summary>A pool template that collides: the sprite's box, an animator and its script.</summary>
	static T Projectile<T> (tk2dSprite sprite, string defaultClip) where T : MonoBehaviour
	{
		sprite.gameObject.AddComponent<PolygonCollider2D> ();
		Animator (sprite, defaultClip);
		return sprite.gameObject.AddComponent<T> ();
	}

	/// <summary>
	/// A battle tank, hidden until the battle shows the chosen one: body, barrel "Pao" with its
	/// "GameObject" muzzle and the laser "Lasser", and the gun that fires the bullets.
	/// </summary>
	static TankControll BattleTank (GameObject parent, string name, Transform star, BuletControll bulet, float laserX, out Transform muzzle)
	{
		GameObject g = Hide (Sprite (parent, name, -4.8f, -2.5f, 1.2f, 0.8f)).gameObject;
		g.AddComponent<BoxCollider2D> ();
		TankControll tank = g.AddComponent<TankControll> ();
		tk2dSprite pao = Sprite (g, "Pao", 0, 0.3f, 0.2f, 0.6f);
		pao.gameObject.AddComponent<PaoControll> ().Target = star;
		muzzle = Child (pao.gameObject, "GameObject", 0, 0.4f).transform;
		tank.Lasser = Laser (pao.gameObject, "Lasser", laserX);
		WeponSystem gun = g.AddComponent<WeponSystem> ();
		gun.Pretab = bulet;
		gun.Target = star;
		gun.Pao = pao.transform;
		gun.ball = Sound ("ball");
		return tank;
	}

	/// <summary>A tank laser under the barrel, so that Lasser reads the tank's name two parents up.</summary>
	static tk2dSprite Laser (GameObject pao, string name, float x)
	{
		tk2dSprite beam = Hide (Sprite (pao, name, x, 0, 0.3f, 2.4f));
		beam.gameObject.AddComponent<BoxCollider2D> ();
		Animator (beam, "Lasser");
		Lasser laser = beam.gameObject.AddComponent<Lasser> ();
		laser.lasser = beam;
		laser.Childrenlasser = Sprite (beam.gameObject, "tou", 0.05f, 12, 0.4f, 0.4f);
		Animator (laser.Childrenlasser, "Lasser");
		return beam;
	}

	/// <summary>A missile launcher of the low tank, hidden until its Guided level shows it.</summary>
	static tk2dSprite Pad (GameObject tank, string name, float x, TankGuideControll missile)
	{
		tk2dSprite pad = Hide (Sprite (tank, name, x, 0.1f, 0.3f, 0.4f));
		TankGuideWeponSystem launcher = pad.gameObject.AddComponent<TankGuideWeponSystem> ();
		launcher.Pretab = missile;
		launcher.rocket = Sound ("rocket");
		return pad;
	}

	/// <summary>A rocket launcher of the middle tank; it fires by its object's name.</summary>
	static void Tube (GameObject g, MiddleGuideControll rocket)
	{
		MiddleGuideWeponSystem launcher = g.AddComponent<MiddleGuideWeponSystem> ();
		launcher.MiddleGuide = rocket;
		launcher.rocket = Sound ("rocket");
	}

	static GameObject Edge (GameObject parent, string name, float x)
	{
		GameObject edge = Child (parent, name, x, 0);
		edge.tag = name;
		edge.AddComponent<BoxCollider2D> ().size = new Vector2 (0.2f, 12);
		return edge;
	}

	/// <summary>
	/// The boss "Boss1", waiting off screen: its turrets tagged by side, the explosions, the smoke,
	/// the lasers, and the coin burst at its death.
	/// </summary>
	static BossControll Boss (GameObject parent, BossBuletControll bulet, GoldControll coin)
	{
		GameObject g = Sprite (parent, "Boss1", 13, 1.3f, bosses, "怪物1").gameObject;
		g.AddComponent<PolygonCollider2D> ();
		BossControll boss = g.AddComponent<BossControll> ();
		g.AddComponent<BossGuidedSystem> ().Guided = bulet;
		g.AddComponent<GoldManager> ().GoldPretab = coin;
		boss.Collection = bosses;
		boss.Collection3 = bosses3;
		boss.LeftWeponSystem = Turret (g, "LeftWeponSystem", "left", -0.8f);
		boss.MiddleWeponSystem = Turret (g, "MiddleWeponSystem", "middle", 0);
		boss.RightWeponSystem = Turret (g, "RightWeponSystem", "right", 0.8f);
		boss.Spritebom1 = Blast (g, "Spritebom1", -0.7f, 0.3f);
		boss.Spritebom2 = Blast (g, "Spritebom2", 0.6f, -0.2f);
		boss.Spritebom3 = Blast (g, "Spritebom3", 0, 0.5f);
		boss.yan = Child (g, "yan", 0, 0).AddComponent<ParticleSystem> ();
		boss.BossLaser1 = BossLaser (g, "Laseer1", -0.6f);
		boss.BossLaser2 = BossLaser (g, "Lasser2", 0.6f);
		boss.bomb = Sound ("bomb");
		boss.destroy = Sound ("destroy");
		return boss;
	}

	static GameObject Turret (GameObject boss, string name, string side, float x)
	{
		GameObject turret = Sprite (boss, name, x, -0.6f, 0.4f, 0.4f).gameObject;
		turret.tag = side;
		turret.AddComponent<BossWeponSystem> ();
		return turret;
	}

	static tk2dSprite Blast (GameObject boss, string name, float x, float y)
	{
		tk2dSprite blast = Sprite (boss, name, x, y, 1.5f, 1.5f);
		Animator (blast, null);
		return blast;
	}

	static tk2dSprite BossLaser (GameObject boss, string name, float x)
	{
		tk2dSprite beam = Hide (Sprite (boss, name, x, -3.5f, 0.3f, 6));
		beam.gameObject.AddComponent<BoxCollider2D> ();
		Animator (beam, "Lasser");
		BossLasserControll laser = beam.gameObject.AddComponent<BossLasserControll> ();
		laser.BossLaser = beam;
		laser.BossLasertou = Sprite (beam.gameObject, "tou", 0, -3, 0.5f, 0.5f);
		Animator (laser.BossLasertou, "Lasser");
		return beam;
	}
}
