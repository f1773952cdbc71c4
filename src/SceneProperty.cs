/*
 * Builds the upgrade screen under its root. It holds the tank choice tiles, and three showcase
 * tanks given shared showcase bullet and rocket templates. It also holds the sliding upgrade and
 * skill buttons, the promotion, buy, max-level and unlock panels, and the reward wheel, whose
 * panels the screen also keeps. Some buttons are wired by method name to the screen or reward
 * script; the others only have their item assigned. PropertyScreen returns the reward script so
 * Build can pass it to the purchase receiver.
 */
using UnityEngine;

public static partial class Scene
{
	static ReWardControll PropertyScreen (PropertySceneControll p, GameObject map, GameObject mainGame, tk2dSprite[] backgrounds)
	{
		GameObject root = p.gameObject;
		Sprite (root, "PropertyBG", 0, 0, 9.6f, 6.4f);
		Sprite (root, "GoldIcon", -4.4f, 2.9f, 0.4f, 0.4f);
		p.SumNumGold = Text (root, "SumNumGold", -3.8f, 2.9f, "");
		p.Reward = Button (root, "Reward", -0.4f, 2.9f);
		p.Back = Hide (Button (root, "Back", 4.2f, 2.9f, 0.8f, 0.5f));

		// The tank tiles slide in from the left when the screen opens.
		GameObject choose = Child (root, "TankeChoose", -9.6f, 0);
		// With the holder at x -9.6, one screen width, Level1Tank starts at world x -13.2, off the
		// left of the 9.6-wide view.
		p.TankeChoose = choose;
		// GetComponent takes the sprite the Button helper made on the same object, because Wire
		// returns the UI item but the screen keeps its tiles as sprites.
		p.Level1Tank = Wire (Button (choose, "Level1Tank", -3.6f, 1.9f, 1.1f, 0.8f), p, "LowTank_Click").GetComponent<tk2dSprite> ();
		p.Level2Tank = Wire (Button (choose, "Level2Tank", -2.4f, 1.9f, 1.1f, 0.8f), p, "MiddleTank_Click").GetComponent<tk2dSprite> ();
		p.Level3Tank = Wire (Button (choose, "Level3Tank", -1.2f, 1.9f, 1.1f, 0.8f), p, "High_Click").GetComponent<tk2dSprite> ();

		// The showcase templates wait at y 2000 and up, which their scripts leave out of play (the
		// rocket only keeps rising).
		ShowBuletControll showBulet = Sprite (root, "ShowBulet", 1100, 2000, bulets, "子弹").gameObject.AddComponent<ShowBuletControll> ();
		tk2dSprite rocket = Sprite (root, "ShowGuide", 1110, 2000, 0.2f, 0.5f);
		Animator (rocket, "MiddleTank");
		ShowGuideControll showGuide = rocket.gameObject.AddComponent<ShowGuideControll> ();
		// The three showcases share one bullet template, and the low and middle ones share one
		// rocket template.
		p.LowTank = LowShowcase (root, showBulet, showGuide);
		p.MiddleTank = MiddleShowcase (root, showBulet, showGuide);
		p.HighTank = HighShowcase (root, showBulet);

		// The upgrade buttons wait off the right edge, LevelUp and the skills below the screen and
		// GetCold above it, until OnEnable slides them in.
		GameObject upgrade = Child (root, "Upgrade", 3.6f, 0);
		// Upgrade sits at x 3.6 and its buttons at 6 inside it, so they start at world x 9.6,
		// right of the screen.
		p.Shot = Wire (Button (upgrade, "Shot", 6, 1.4f, 2, 0.6f), p, "Shot_Click");
		p.ShotText = Text (p.Shot.gameObject, "ShotText", 0.4f, 0, "");
		p.ShotMax = Hide (Sprite (p.Shot.gameObject, "ShotMax", 0.4f, 0, 0.8f, 0.4f));
		p.Guided = Wire (Button (upgrade, "Guided", 6, 0.6f, 2, 0.6f), p, "Guided_Click");
		// The icon gets a two-sprite collection of its own, made inline and held by no other
		// field, and starts on the first sprite.
		Sprite<tk2dSlicedSprite> (p.Guided.gameObject, "GuidedIcon", -0.6f, 0, Collection ("Upgrade", 0.5f, 0.5f, "导弹升级", "磁暴升级"), "导弹升级");
		p.GuideText = Text (p.Guided.gameObject, "GuideText", 0.4f, 0, "");
		p.GuideMax = Hide (Sprite (p.Guided.gameObject, "GuideMax", 0.4f, 0, 0.8f, 0.4f));
		p.Light = Wire (Button (upgrade, "Light", 6, -0.2f, 2, 0.6f), p, "Light_Click");
		p.LightText = Text (p.Light.gameObject, "LightText", 0.4f, 0, "");
		p.LightMax = Hide (Sprite (p.Light.gameObject, "LightMax", 0.4f, 0, 0.8f, 0.4f));
		p.StartButton = Button (upgrade, "StartButton", 6, -2.6f, 2, 0.6f);
		// LevelUp at y -6.4 and GetCold at 6.4 start one screen height below and above the centre.
		p.LevelUp = Sprite (root, "LevelUp", 2.1f, -6.4f, 2.4f, 0.5f);
		p.GetCold = Button (root, "GetCold", 3.9f, 6.4f, 1.2f, 0.5f);

		// The skill holder also starts one screen height down, so its buttons at local y -2.2
		// start at world y -8.6.
		GameObject skill = Child (root, "Skill", 0, -6.4f);
		p.Skill = skill;
		p.skill1 = Button (skill, "skill1", -3.8f, -2.2f, 0.7f, 0.7f);
		p.NumSkill1 = Text (p.skill1.gameObject, "NumSkill1", 0.3f, -0.3f, "");
		p.skill2 = Button (skill, "skill2", -2.8f, -2.2f, 0.7f, 0.7f);
		p.NumSkill2 = Text (p.skill2.gameObject, "NumSkill2", 0.3f, -0.3f, "");
		p.skill3 = Button (skill, "skill3", -1.8f, -2.2f, 0.7f, 0.7f);
		p.NumSkill3 = Text (p.skill3.gameObject, "NumSkill3", 0.3f, -0.3f, "");

		// The panel's parts Up, WeponSystemUP and GetSkill are hidden themselves, so showing
		// PromoteBG alone shows only Close; each part appears only when it too is activated.
		p.PromoteBG = Hide (Sprite (root, "PromoteBG", 0, 0, 6, 4));
		GameObject promote = p.PromoteBG.gameObject;
		p.Up = Hide (Sprite (promote, "Up", 0, 1.4f, 3, 0.6f));
		p.WeponSystemUP = Hide (Sprite (promote, "WeponSystemUP", 0, 0, 5, 2.4f));
		p.PromoteGold = Text (p.WeponSystemUP.gameObject, "PromoteGold", -1.2f, 0.4f, "");
		p.yuan = Text (p.WeponSystemUP.gameObject, "yuan", 1.2f, 0.4f, "");
		p.GetNow = Wire (Button (p.WeponSystemUP.gameObject, "GetNow", 0, -0.6f), p, "GetNow_Click");
		p.GetSkill = Hide (Sprite (promote, "GetSkill", 0, 0, 5, 2.4f));
		p.Get = Button (p.GetSkill.gameObject, "Get", 0, -0.6f);
		p.Close = Button (promote, "Close", 2.7f, 1.7f, 0.5f, 0.5f);

		// The buy panel holds three wired buy buttons and a plain close button.
		p.Black = Hide (Sprite (root, "Black", 0, 0, 7, 4.4f));
		p.Buy1 = Wire (Button (p.Black.gameObject, "Buy1", -2.2f, -0.8f), p, "Buy1_Click");
		p.Buy2 = Wire (Button (p.Black.gameObject, "Buy2", 0, -0.8f), p, "Buy2_Click");
		p.Buy3 = Wire (Button (p.Black.gameObject, "Buy3", 2.2f, -0.8f), p, "Buy3_Click");
		p.Close1 = Button (p.Black.gameObject, "Close1", 3.2f, 1.9f, 0.5f, 0.5f);

		p.Manji = Hide (Sprite (root, "Manji", 0, 0, 5, 3));
		p.ManjiSure = Button (p.Manji.gameObject, "ManjiSure", 0, -0.8f);

		// Update closes both unlock panels on any mouse-up that is on neither Clear nor MiddleClear;
		// the two alike panels have their button on the same spot.
		p.TankUpToMiddle = Hide (Sprite (root, "TankUpToMiddle", 0, 0, 5, 3));
		p.MiddleClear = Button (p.TankUpToMiddle.gameObject, "MiddleClear", 0, -0.8f);
		p.TankUpToHigh = Hide (Sprite (root, "TankUpToHigh", 0, 0, 5, 3));
		p.Clear = Button (p.TankUpToHigh.gameObject, "Clear", 0, -0.8f);

		// The screen keeps the reward panels under two names each: Black1 and RewardBlack1 both
		// hold black1, and Black2 and Rewardblack2 both hold black2.
		ReWardControll reward = RewardPanel (root);
		p.RewardBG = reward.GetComponent<tk2dSprite> ();
		p.Black1 = reward.black1;
		p.Black2 = reward.black2;
		p.BlackAward = reward.BlackAward;
		p.RewardBlack1 = reward.black1;
		p.Rewardblack2 = reward.black2;
		p.choujiangjuan = reward.choujiangjuan;

		p.MainGame = mainGame;
		p.MapScene = map;
		// The six backgrounds are read by index in the order Backgrounds returns them.
		p.BG = backgrounds[0];
		p.BG1 = backgrounds[1];
		p.BG2 = backgrounds[2];
		p.HBG = backgrounds[3];
		p.HBG1 = backgrounds[4];
		p.HBG2 = backgrounds[5];
		p.scene_city = Sound ("scene_city");
		p.up = Sound ("up");
		p.ClickMusic = Sound ("ClickMusic");
		return reward;
	}

	/// <summary>The reward wheel with its pack, prize and no-ticket panels.</summary>
	static ReWardControll RewardPanel (GameObject parent)
	{
		// Only the reward root is hidden, not the wheel, counters and buttons inside it, while its
		// four panels are hidden themselves, so showing RewardBG shows the wheel with every panel
		// closed.
		GameObject g = Hide (Sprite (parent, "RewardBG", 0, 0, 9.6f, 6.4f)).gameObject;
		ReWardControll r = g.AddComponent<ReWardControll> ();
		r.zhuanpan = Sprite (g, "zhuanpan", -1.8f, 0.3f, 4, 4);
		r.StartChoujiang = Wire (Button (g, "StartChoujiang", -1.8f, -2.4f), r, "StartChoujiang_Click");
		// meirichoujiang starts showing 0, while choujiangjuan starts empty.
		r.meirichoujiang = Text (g, "meirichoujiang", 2.4f, 1.8f, "0");
		r.choujiangjuan = Text (g, "choujiangjuan", 2.4f, 1.2f, "");
		r.chaozhilibao = Wire (Button (g, "chaozhilibao", 2.4f, 0.2f), r, "chaozhilibao_Click");
		r.dianjihuode = Wire (Button (g, "dianjihuode", 2.4f, -0.6f), r, "dianjihuode_Click");

		r.black1 = Hide (Sprite (g, "black1", 0, 0, 7, 4));
		r.fourYuan = Wire (Button (r.black1.gameObject, "fourYuan", -2.2f, -0.6f), r, "fourYuan_Click");
		r.sixyuan = Wire (Button (r.black1.gameObject, "sixyuan", 0, -0.6f), r, "sixyuan_Click");
		r.twelveyuan = Wire (Button (r.black1.gameObject, "twelveyuan", 2.2f, -0.6f), r, "twelveyuan_Click");
		r.close = Button (r.black1.gameObject, "close", 3.2f, 1.7f, 0.5f, 0.5f);

		r.black2 = Hide (Sprite (g, "black2", 0, 0, 7, 4));
		r.eightyuan = Wire (Button (r.black2.gameObject, "eightyuan", 0, -0.6f), r, "eightyuan_Click");
		r.close2 = Button (r.black2.gameObject, "close2", 3.2f, 1.7f, 0.5f, 0.5f);

		r.BlackAward = Hide (Sprite (g, "BlackAward", 0, 0, 5, 3.6f));
		// The prize collection has eight 1.2 by 1.2 entries, and AWard starts on the first.
		tk2dSpriteCollectionData prizes = Collection ("Prizes", 1.2f, 1.2f, "2000金币", "核弹", "30000金币", "400金币", "散弹", "10000金币", "1000金币", "风暴");
		r.AWard = Sprite (r.BlackAward.gameObject, "AWard", 0, 0.4f, prizes, "2000金币");
		r.Sure = Button (r.BlackAward.gameObject, "Sure", 0, -1.2f);

		r.Black3 = Hide (Sprite (g, "Black3", 0, 0, 5, 3));
		r.NoSure = Button (r.Black3.gameObject, "NoSure", 0, -0.8f);
		return r;
	}

	static TankShowControll Showcase (GameObject parent, string name, ShowBuletControll bulet)
	{
		// Every showcase tank stands at -2.4, -0.8 with its barrel 0.3 above; MiddleShowcase and
		// HighShowcase hide theirs, so only the low tank shows at first.
		tk2dSprite tank = Sprite (parent, name, -2.4f, -0.8f, 1.2f, 0.8f);
		TankShowControll show = tank.gameObject.AddComponent<TankShowControll> ();
		show.Pretab = bulet;
		show.Pao = Sprite (tank.gameObject, "Pao", 0, 0.3f, 0.2f, 0.6f);
		return show;
	}

	static void ShowLaser (GameObject parent, string name, float x)
	{
		// The laser starts hidden and is stored in no field.
		Hide (Sprite (parent, name, x, 1.5f, 0.3f, 2.4f)).gameObject.AddComponent<ShowLasserControll> ();
	}

	static void ShowPad (GameObject tank, string name, float x, ShowGuideControll rocket)
	{
		// Each pad starts hidden, with the shared showcase rocket as its Pretab and the shared
		// rocket sound.
		ShowPaoWeponSystem pad = Hide (Sprite (tank, name, x, 0.1f, 0.3f, 0.4f)).gameObject.AddComponent<ShowPaoWeponSystem> ();
		pad.Pretab = rocket;
		pad.rocket = Sound ("rocket");
	}

	/// <summary>A showcase rocket launcher; it fires by its object's name.</summary>
	static void ShowTube (GameObject g, ShowGuideControll rocket)
	{
		ShowMiddleTankWeponSystem launcher = g.AddComponent<ShowMiddleTankWeponSystem> ();
		launcher.MiddleGuide = rocket;
		launcher.rocket = Sound ("rocket");
	}

	static tk2dSprite LowShowcase (GameObject parent, ShowBuletControll bulet, ShowGuideControll rocket)
	{
		TankShowControll show = Showcase (parent, "tank1", bulet);
		GameObject tank = show.gameObject;
		// The pads take the same x offsets, -0.45, 0 and 0.45, as the battle tank's pads.
		ShowPad (tank, "Paotai1", -0.45f, rocket);
		ShowPad (tank, "Paotai2", 0, rocket);
		ShowPad (tank, "Paotai3", 0.45f, rocket);
		// This showcase's laser goes on the tank body, while the middle and high showcases put
		// theirs under the barrel.
		ShowLaser (tank, "Lasser", 0);
		return tank.GetComponent<tk2dSprite> ();
	}

	static tk2dSprite MiddleShowcase (GameObject parent, ShowBuletControll bulet, ShowGuideControll rocket)
	{
		TankShowControll show = Showcase (parent, "MiddleTank", bulet);
		GameObject tank = show.gameObject;
		ShowTube (tank, rocket);
		ShowLaser (show.Pao.gameObject, "Lasser", 0);
		// The side tubes hang under a holder 0.2 up, so they end at -0.3 and 0.3 across and 0.2 up
		// from the tank, where the battle's middle tank has Guan and Guan1.
		GameObject tubes = Child (tank, "GameObject", 0, 0.2f);
		ShowTube (Hide (Sprite (tubes, "Guan", -0.3f, 0, 0.3f, 0.4f)).gameObject, rocket);
		ShowTube (Hide (Sprite (tubes, "Guan1", 0.3f, 0, 0.3f, 0.4f)).gameObject, rocket);
		show.Left = Hide (Batcher (tank, "Left", -0.5f, 0));
		show.Right = Hide (Batcher (tank, "Right", 0.5f, 0));
		show.OutLeft = Hide (Batcher (tank, "OutLeft", -0.7f, 0));
		show.OutRight = Hide (Batcher (tank, "OutRight", 0.7f, 0));
		return Hide (tank.GetComponent<tk2dSprite> ());
	}

	static tk2dSprite HighShowcase (GameObject parent, ShowBuletControll bulet)
	{
		TankShowControll show = Showcase (parent, "HightTank", bulet);
		GameObject tank = show.gameObject;
		ShowLaser (show.Pao.gameObject, "Lasser", -0.15f);
		ShowLaser (show.Pao.gameObject, "Lasser1", 0.15f);
		// The showcase shield starts hidden, whereas the battle's shield is shown but scaled to
		// nothing.
		Hide (Sprite (tank, "CiBao", 0, 0, 1.6f, 1.6f)).gameObject.AddComponent<ShowCiBaoControll> ();
		Hide (Sprite (tank, "left", -0.6f, 0, 0.3f, 0.5f));
		Hide (Sprite (tank, "right", 0.6f, 0, 0.3f, 0.5f));
		return Hide (tank.GetComponent<tk2dSprite> ());
	}
}
