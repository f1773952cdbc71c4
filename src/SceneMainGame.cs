using UnityEngine;

public static partial class Scene
{
	static void BattleScreen (MainGameControll m, GameControll game, GameOverControll over, tk2dSprite won, GameObject property, Camara camara)
	{
		GameObject root = m.gameObject;

		m.Star = Sprite (root, "Star", 0, 1.5f, 0.4f, 0.4f);
		m.Pause = Button (root, "Pause", 4.3f, 2.9f, 0.6f, 0.5f);
		m.WeponSystem = Button (root, "WeponSystem", 3.2f, 2.9f, 1.2f, 0.5f);
		m.Skill1 = Button (root, "Skill1", -4.3f, 0.8f, 0.6f, 0.6f);
		m.NumSkill1 = Text (m.Skill1.gameObject, "NumSkill1", 0.3f, -0.3f, "");
		m.Skill2 = Button (root, "Skill2", -4.3f, 0, 0.6f, 0.6f);
		m.NumSkill2 = Text (m.Skill2.gameObject, "NumSkill2", 0.3f, -0.3f, "");
		m.Skill3 = Button (root, "Skill3", -4.3f, -0.8f, 0.6f, 0.6f);
		m.NumSkill3 = Text (m.Skill3.gameObject, "NumSkill3", 0.3f, -0.3f, "");
		StarControll star = m.Star.gameObject.AddComponent<StarControll> ();
		star.Skill1 = m.Skill1;
		star.Skill2 = m.Skill2;
		star.Skill3 = m.Skill3;
		star.WeponSystem = m.WeponSystem;
		star.Pause = m.Pause;

		// The coins fly to this counter; NumGold counts each one that reaches its box.
		tk2dSprite gold = Sprite (root, "Gold", -4.4f, 2.9f, 0.4f, 0.4f);
		gold.gameObject.AddComponent<BoxCollider2D> ();
		gold.gameObject.AddComponent<NumGold> ().getAward = Sound ("getAward");
		m.NumberGold = Text (root, "NumberGold", -3.8f, 2.9f, "");
		tk2dSprite hp = Sprite (root, "HP", -2.2f, 2.9f, 1.6f, 0.2f);
		m.Tiao = Sprite<tk2dClippedSprite> (root, "Tiao", -2.2f, 2.5f, 1.6f, 0.2f);
		m.NumDiePlane = Text (root, "NumDiePlane", -1.1f, 2.5f, "");
		m.GreenPoint = Sprite (Sprite (root, "TimeBar", 0.6f, 2.9f, 3.3f, 0.2f).gameObject, "GreenPoint", -1.9f, 0, 0.2f, 0.2f);
		m.BossHP = Hide (Sprite (root, "BossHP", 0.6f, 2.4f, 4, 0.3f));
		tk2dClippedSprite[] segments = new tk2dClippedSprite[13];
		for (int i = 0; i < 13; i++)
			segments[i] = Sprite<tk2dClippedSprite> (m.BossHP.gameObject, "HP" + i, -1.8f + 0.3f * i, 0, 0.3f, 0.2f);
		tk2dSprite doubleHit = Sprite (root, "doubleHit", 0, 1.9f, 1.4f, 0.5f);

		m.Tip = Hide (Sprite (root, "Tip", 0, 0, 5, 3));
		m.Sure = Button (m.Tip.gameObject, "Sure", -1.1f, -0.8f);
		m.Close = Button (m.Tip.gameObject, "Close", 1.1f, -0.8f);
		m.PauseBG = Hide (Sprite (root, "PauseBG", 0, 0, 5, 3));
		m.BackGame = Button (m.PauseBG.gameObject, "BackGame", 0, 0.4f);
		m.BackTitle = Button (m.PauseBG.gameObject, "BackTitle", 0, -0.6f);

		tk2dSprite[] lighting = new tk2dSprite[5];
		for (int i = 0; i < 5; i++)
		{
			lighting[i] = Hide (Sprite (root, "Lighting" + (i + 1), -3.6f + 1.8f * i, 0, 1, 6.4f));
			lighting[i].tag = "Lighting";
			lighting[i].gameObject.AddComponent<BoxCollider2D> ();
		}
		m.Lighting1 = lighting[0];
		m.Lighting2 = lighting[1];
		m.Lighting3 = lighting[2];
		m.Lighting4 = lighting[3];
		m.Lighting5 = lighting[4];
		m.DiegameObject = Hide (Sprite (root, "DieGameObject", 0, 0, 9.6f, 6.4f)).gameObject;
		m.DiegameObject.tag = "DieGameObject";
		m.DiegameObject.AddComponent<BoxCollider2D> ();
		// Nothing hides the flash that fades with the bomb, so it goes with the bomb.
		m.Bom = Hide (Sprite (root, "Bom", 0, 0, 9.6f, 6.4f));
		m.Guang = Sprite (m.Bom.gameObject, "Guang", 0, 0, 9.6f, 6.4f);
		m.Target = camara.transform;

		game.kill = Sprite (root, "kill", 13, 0.5f, 4, 1);
		game.Black = Hide (Sprite (root, "Black", 0, 0, 9.6f, 6.4f));
		game.tip = Hide (Sprite (root, "tip", 0, 0.5f, 4, 1));
		game.Dangerous = Hide (Batcher (root, "Dangerous", 0, 0));
		game.Dangerous.gameObject.AddComponent<DangerControlll> ();
		Sprite (game.Dangerous.gameObject, "Danger", 0, 0, 19.2f, 0.8f);

		// Pool templates, each in its own column from x 1000 on, where its script neither moves nor
		// removes it (the missiles' scripts look for y 10000 and up instead); enemy bullets, squares
		// and wan still drift down, so no two share a column.
		tk2dSpriteCollectionData planes = Collection ("Enemy", 1, 0.6f, "helicopter", "fighterPlane", "BallPlane", "redPlane");
		tk2dSpriteCollectionData shots = Collection ("EnemyBulet", 0.2f, 0.3f, "Black", "Yellow", "Guided", "红色炸弹");
		EnemyBuletControll enemyBulet = Projectile<EnemyBuletControll> (Sprite (root, "EnemyBulet", 1000, 0, shots, "Black"), null);
		// Start sets the speed of the fighters' bullets only; the others keep this one.
		enemyBulet.Speed = 3;
		enemyBulet.bomb = Sound ("bomb");
		GoldControll coin = Sprite (root, "Coin", 1010, 0, 0.3f, 0.3f).gameObject.AddComponent<GoldControll> ();
		coin.tag = "Gold";
		coin.gameObject.AddComponent<BoxCollider2D> ();
		coin.Gold = gold;
		// A dying plane plays its default clip and is removed once PlaneBom has run.
		EnemyControll enemy = Projectile<EnemyControll> (Sprite (root, "Enemy", 1020, 0, planes, "helicopter"), "PlaneBom");
		enemy.gameObject.AddComponent<EnemyWeponSystem> ().Pretab = enemyBulet;
		enemy.Pretab = coin;
		enemy.Black = game.Black;
		enemy.doubleHit = doubleHit;
		enemy.destroy = Sound ("destroy");
		// BuletControll and TankGuideControll remove whatever they run on once the tank's health is
		// gone, their templates too: these two wait in a hidden holder, and their clones, made at the
		// root, run as usual.
		GameObject holder = Hide (Child (root, "Templates", 0, 0));
		BuletControll bulet = Projectile<BuletControll> (Sprite (holder, "Bulet", 1030, 0, bulets, "子弹"), null);
		bulet.tag = "Bulet";
		bulet.Target = m.Star.transform;
		BossBuletControll bossBulet = Projectile<BossBuletControll> (Sprite (root, "BossBulet", 1040, 0, 0.3f, 0.5f), null);
		bossBulet.bomb = Sound ("bomb");
		TankGuideControll tankGuide = Projectile<TankGuideControll> (Sprite (holder, "TankGuide", 1050, 10000, 0.2f, 0.5f), null);
		tankGuide.tag = "TankHuide";
		tankGuide.bomb = Sound ("bomb");
		MiddleGuideControll middleGuide = Projectile<MiddleGuideControll> (Sprite (root, "MiddleTankGuide", 1060, 10000, 0.2f, 0.5f), null);
		middleGuide.tag = "TankHuide";
		middleGuide.bomb = Sound ("bomb");
		threebuletControll three = Sprite (root, "threebulet", 1070, 0, 0.2f, 0.2f).gameObject.AddComponent<threebuletControll> ();
		SquareControll square = Sprite (root, "Square", 1080, 0, 0.3f, 0.3f).gameObject.AddComponent<SquareControll> ();
		WanControll wan = Sprite (root, "wan", 1090, 0, 0.3f, 0.3f).gameObject.AddComponent<WanControll> ();

		Transform muzzle;
		TankControll low = BattleTank (root, "Tank", m.Star.transform, bulet, 0.05f, out muzzle);
		low.tan1 = Pad (low.gameObject, "tan1", -0.45f, tankGuide);
		low.tan2 = Pad (low.gameObject, "tan2", 0, tankGuide);
		low.tan3 = Pad (low.gameObject, "tan3", 0.45f, tankGuide);

		TankControll middle = BattleTank (root, "MiddleTank", m.Star.transform, bulet, 0.05f, out muzzle);
		Tube (middle.gameObject, middleGuide);
		middle.MidGuan = Hide (Sprite (middle.gameObject, "Guan", -0.3f, 0.2f, 0.3f, 0.4f));
		Tube (middle.MidGuan.gameObject, middleGuide);
		middle.MidGuan1 = Hide (Sprite (middle.gameObject, "Guan1", 0.3f, 0.2f, 0.3f, 0.4f));
		Tube (middle.MidGuan1.gameObject, middleGuide);
		middle.MidLeft = Hide (Batcher (middle.gameObject, "Left", -0.5f, 0));
		middle.MidRight = Hide (Batcher (middle.gameObject, "Right", 0.5f, 0));
		middle.MidOutLeft = Hide (Batcher (middle.gameObject, "OutLeft", -0.7f, 0));
		middle.MidOutRight = Hide (Batcher (middle.gameObject, "OutRight", 0.7f, 0));

		TankControll high = BattleTank (root, "HightTank", m.Star.transform, bulet, -0.15f, out muzzle);
		high.Lasser1 = Laser (high.Lasser.transform.parent.gameObject, "Lasser1", 0.15f);
		// The shield starts shrunk to nothing: TankControll pulses it from Guided level 1 on.
		high.CiBao = Sprite (high.gameObject, "CiBao", 0, 0, 1.6f, 1.6f);
		high.CiBao.scale = new Vector3 (0, 0, 1);
		high.CiBao.gameObject.AddComponent<PolygonCollider2D> ();
		high.CiBao.gameObject.AddComponent<CiBaoControll> ();
		high.left = Hide (Sprite (high.gameObject, "left", -0.6f, 0, 0.3f, 0.5f));
		high.right = Hide (Sprite (high.gameObject, "right", 0.6f, 0, 0.3f, 0.5f));

		m.Tank = low.GetComponent<tk2dSprite> ();
		m.MiddleTank = middle.GetComponent<tk2dSprite> ();
		m.HighTank = high.GetComponent<tk2dSprite> ();
		bulet.LowTank = m.Tank;
		bulet.MiddleTank = m.MiddleTank;
		bulet.HighTank = m.HighTank;
		// OnEnable takes the barrel of the low or the middle tank; with the high tank this one stays.
		bulet.Tank = muzzle;
		enemyBulet.Tank1 = bossBulet.Tank1 = low.transform;
		enemyBulet.MiddleTank = bossBulet.MiddleTank = middle.transform;
		enemyBulet.HighTank = bossBulet.HighTank = high.transform;
		enemyBulet.Target = bossBulet.Target = low.transform;

		BossControll boss = Boss (root, bossBulet, coin);
		boss.HP = segments;
		boss.BossHP = m.BossHP;
		boss.GameOverScene = over.gameObject;
		boss.BlackSprite = won;
		boss.WeponSystem = m.WeponSystem;
		boss.Pause = m.Pause;
		boss.Skill1 = m.Skill1;
		boss.Skill2 = m.Skill2;
		boss.Skill3 = m.Skill3;
		foreach (GameObject turret in new[] { boss.LeftWeponSystem, boss.MiddleWeponSystem, boss.RightWeponSystem })
		{
			BossWeponSystem wepon = turret.GetComponent<BossWeponSystem> ();
			wepon.BossBulet = enemyBulet;
			wepon.threeBulet = three;
			wepon.SquareBulet = square;
			wepon.wanBulet = wan;
			wepon.Tank = low.transform;
		}
		// The edges the boss turns at stay out of its hierarchy; its OnEnable sets them half a unit
		// inside the screen.
		boss.Left = Edge (root, "Left", -4.3f);
		boss.Right = Edge (root, "Right", 4.3f);

		// Floor.Start lowers the collider 0.25 to 2 units by stage, halved by the scale: from here
		// it lies between the tanks' top and the screen's bottom on every stage, so the bullets
		// reach the tanks first and those that miss land before they leave the screen.
		GameObject floor = Child (root, "Floor", 0, -2.2f);
		floor.transform.localScale = new Vector3 (1, 0.5f, 1);
		floor.AddComponent<BoxCollider2D> ().size = new Vector2 (12, 0.2f);
		floor.AddComponent<Floor> ();
		GameObject factory = Child (root, "EnemyFactory", 0, 0);
		factory.AddComponent<EnemyFactory> ();
		factory.AddComponent<EnemyManger> ().EnemyPretab = enemy;

		TankControll[] tanks = { low, middle, high };
		foreach (TankControll tank in tanks)
		{
			tank.HP = hp;
			tank.Star = m.Star;
			tank.WeponSystem = m.WeponSystem;
			tank.Pause = m.Pause;
			tank.Skill1 = m.Skill1;
			tank.Skill2 = m.Skill2;
			tank.Skill3 = m.Skill3;
			tank.PropertyScene = property;
			tank.MainGame = root;
			tank.GmeOverScene = over.gameObject;
			tank.GameBackMusic = Sound ("GameBackMusic");
			tank.ClickMusic = Sound ("ClickMusic");
		}
		DefeatPanel (over.gameObject, tanks);

		m.PropertyScene = property;
		m.home = Sound ("home");
		m.destroy = Sound ("destroy");
		m.expl_medium = Sound ("expl_medium");
		m.lasser = Sound ("lasser");
		m.ClickMusic = Sound ("ClickMusic");
	}

	/// <summary>The game-over screen's defeat panel: the revive offer, then the fail panel.</summary>
	static void DefeatPanel (GameObject over, TankControll[] tanks)
	{
		tk2dSprite failBG = Hide (Sprite (over, "FailBG", 0, 0, 9.6f, 6.4f));
		tk2dSprite fuhuo = Sprite (failBG.gameObject, "fuhuo", 0, 0, 6, 3.6f);
		tk2dUIItem live = Button (fuhuo.gameObject, "Live", -1.2f, -1.2f);
		tk2dUIItem sure = Button (fuhuo.gameObject, "Sure", 1.2f, -1.2f);
		tk2dUIItem close = Button (fuhuo.gameObject, "Close", 2.7f, 1.5f, 0.5f, 0.5f);
		tk2dSprite fail = Hide (Sprite (failBG.gameObject, "fail", 0, 0, 6, 3.6f));
		tk2dTextMesh gold = Text (fail.gameObject, "NumGoldMesh", 0, 0.4f, "");
		tk2dUIItem quit = Button (fail.gameObject, "Quit", -2, -1.2f);
		tk2dUIItem tankUp = Button (fail.gameObject, "TankUp", 0, -1.2f);
		tk2dUIItem resume = Button (fail.gameObject, "Continue", 2, -1.2f);
		foreach (TankControll tank in tanks)
		{
			tank.FailBG = failBG;
			tank.fuhuo = fuhuo;
			tank.fail = fail;
			tank.Live = live;
			tank.Sure = sure;
			tank.Close = close;
			tank.NumGoldMesh = gold;
			tank.Quit = quit;
			tank.TankUp = tankUp;
			tank.Continue = resume;
		}
	}

	/// <summary>The six battle backgrounds, roots that the upgrade screen's Start shows: BG, BG1, BG2, HBG, HBG1, HBG2.</summary>
	static tk2dSprite[] Backgrounds ()
	{
		// BGControll and BG3Controll place and wrap the layers by sprite id, so the order is fixed.
		tk2dSpriteCollectionData layers = Collection ("Backgrounds", 13.6f, 6.4f,
			"孤岛10", "孤岛11", "孤岛12", "孤岛20", "孤岛21", "孤岛22",
			"市政中心10", "市政中心11", "市政中心12", "市政中心21", "市政中心22", "市政中心23",
			"迷雾10", "迷雾11", "迷雾12", "迷雾20", "迷雾21", "迷雾22",
			"工厂10", "工厂11", "工厂13",
			"沙漠10", "沙漠11", "沙漠12", "沙漠20", "沙漠21", "沙漠22",
			"牧场10", "牧场11", "牧场12", "牧场20", "牧场21", "牧场22",
			"火山10", "火山11", "火山12");
		tk2dSprite bg = Background ("BG", layers, "孤岛10", 0, -0.8f, -3);
		bg.gameObject.AddComponent<BGControll> ();
		tk2dSprite bg1 = Background ("BG1", layers, "孤岛11", 0, 0, 1);
		tk2dSprite bg2 = Background ("BG2", layers, "孤岛12", 0, 2, 0);
		bg2.gameObject.AddComponent<BG3Controll> ();
		tk2dSprite hbg = Background ("HBG", layers, "孤岛20", 13.6f, -0.8f, -3);
		hbg.gameObject.AddComponent<BGControll> ();
		tk2dSprite hbg1 = Background ("HBG1", layers, "孤岛21", 13.6f, 0, 1);
		tk2dSprite hbg2 = Background ("HBG2", layers, "孤岛22", 13.6f, 2, 0);
		hbg2.gameObject.AddComponent<BG3Controll> ();
		return new[] { bg, bg1, bg2, hbg, hbg1, hbg2 };
	}

	static tk2dSprite Background (string name, tk2dSpriteCollectionData layers, string sprite, float x, float y, float z)
	{
		GameObject g = new GameObject (name);
		g.transform.position = new Vector3 (x, y, z);
		g.SetActive (false);
		tk2dSprite layer = g.AddComponent<tk2dSprite> ();
		layer.Collection = layers;
		layer.SetSprite (sprite);
		return layer;
	}
}
