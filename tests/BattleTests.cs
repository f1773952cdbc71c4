/*
 * Drives the battle scene through Player and checks tank choice and movement, firing, pause,
 * skills, upgrades made mid-battle, enemy damage and the rapid kill, using PlayerPrefs and the
 * game's static fields. Each test starts a new game through Battle, which clicks the screens in
 * their required order: start, stage, card, tank tile, upgrade Start. The helpers Shown, WaitFor
 * and Volley step time in 1/60 s frames and poll Engine.objects or the BuletControll.n counter.
 * Play.Restart clears the static fields such as DiePlane, NumHP and time, and the tests run one at
 * a time, so no test sees another's values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class BattleTests
{
	/// <summary>
	/// From the start screen into the battle of a stage, every stage and tank unlocked:
	/// StartButton, the stage (Pass0 is stage 1), the card's StartButton, a tank (null keeps the low
	/// one), the upgrade screen's StartButton.
	/// </summary>
	static Player Battle(string stage, string tank, params (string, int)[] saved)
	{
		// The caller's pairs are saved first and the unlock pairs after, so a caller passing
		// GamePass or a tank's IsClear key would have it overwritten by these values.
		Player player = Play.Start(saved.Concat(new[] { ("isFirst", 1), ("GamePass", 10), ("LowTankIsClear", 1), ("MiddleTankIsClear", 1), ("HighTankIsClear", 1) }).ToArray());
		// A fixed seed makes every run draw the same random numbers, so the planes spawn the same
		// way from run to run.
		UnityEngine.Random.source = new System.Random(1);
		player.Click("StartButton");
		// Stage 9 is on the second map page, so NextPage must come before its button can be
		// clicked.
		if (stage == "Pass8") player.Click("NextPage");
		Assert.True(player.Click(stage));
		// These waits give the card, and then the upgrade screen, time to appear before their
		// StartButtons are clicked.
		player.Wait(1);
		Assert.True(player.Click("StartButton"));
		player.Wait(1.2f);
		if (tank != null) Assert.True(player.Click(tank));
		Assert.True(player.Click("StartButton"));
		return player;
	}

	/// <summary>
	/// Clone names carry the "(Clone)" suffix, so callers pass for example "Enemy(Clone)"; objects
	/// that are destroyed or inactive are left out.
	/// </summary>
	static List<GameObject> Shown(string name)
	{
		return Engine.objects.Where(g => !g.destroyed && g.activeInHierarchy && g.name == name).ToList();
	}

	/// <summary>
	/// Runs at most seconds×60 frames (600 for 10 s) and stops early once the condition holds. The
	/// condition is checked again after the loop, so the result reflects the state after the last
	/// step. The condition may also change state, as the rapid-kill test does.
	/// </summary>
	static bool WaitFor(Player player, Func<bool> condition, float seconds)
	{
		for (int i = 0; i < seconds * 60 && !condition(); i++) player.Wait(1 / 60f);
		return condition();
	}

	/// <summary>The most bullets fired in one frame over the given time.</summary>
	static int Volley(Player player, float seconds)
	{
		int most = 0;
		for (int i = 0; i < seconds * 60; i++)
		{
			// BuletControll.n is read as a running count, so its change across one 1/60 s step is
			// that frame's bullets; 0.5 s gives 30 frames.
			int fired = BuletControll.n;
			player.Wait(1 / 60f);
			most = Math.Max(most, BuletControll.n - fired);
		}
		return most;
	}

	[Theory]
	[InlineData(null, "MainGame/Tank", "TankGuide(Clone)")]
	[InlineData("Level2Tank", "MainGame/MiddleTank", "MiddleTankGuide(Clone)")]
	[InlineData("Level3Tank", "MainGame/HightTank", "CiBao")]
	public void OnStageOneTheChosenTankFollowsTheStarFiresAllItsWeaponsAndKillsPlanesForCoins(string choice, string tank, string guided)
	{
		// The 1000 starting gold lets the last asserts separate this run's coins from the saved
		// total.
		Player player = Battle("Pass0", choice, ("SumNumGold", 1000), ("LowTankLight", 2), ("MiddleTankLight", 2), ("HighTankLight", 2));
		// Single throws unless exactly one tank object is active, so this also checks that the
		// other two stay hidden.
		Assert.Equal(tank, new[] { "MainGame/Tank", "MainGame/MiddleTank", "MainGame/HightTank" }.Single(t => player.Find(t).activeSelf));
		Transform bg = player.Find("BG").transform;
		float bgAt = bg.position.x;
		player.Touch(-1, 2);
		HashSet<float> sides = new HashSet<float>();
		bool guidedSeen = false;
		for (int i = 0; i < 480; i++)
		{
			player.Wait(1 / 60f);
			// Over 480 frames (8 s) this collects every visible plane's x direction; both -1 and 1
			// are expected, meaning planes come from both sides.
			foreach (GameObject plane in Shown("Enemy(Clone)")) sides.Add(plane.GetComponent<EnemyControll>().direction.x);
			// The high tank's guided weapon is its child sprite CiBao, seen once its x scale turns
			// positive; the other tanks must spawn a clone with the guided name.
			guidedSeen |= guided == "CiBao" ? player.Find(tank + "/CiBao").GetComponent<tk2dSprite>().scale.x > 0 : Shown(guided).Count > 0;
		}
		Assert.NotEqual(bgAt, bg.position.x);
		// Precision 0 compares the values rounded to whole numbers, so the tank has to end near x
		// = -1, where the star was touched.
		Assert.Equal(-1, player.Find(tank).transform.position.x, 0);
		Assert.Equal(7, Volley(player, 0.5f));
		Assert.True(guidedSeen);
		tk2dSprite laser = player.Find(tank + "/Pao/Lasser").GetComponent<tk2dSprite>();
		// The laser may take up to 600 frames to switch on; 0.6 is its expected x scale at the
		// saved Light level 2.
		Assert.True(WaitFor(player, () => laser.gameObject.activeSelf, 10));
		Assert.Equal(0.6f, laser.scale.x);
		Assert.Equal(new HashSet<float> { -1, 1 }, sides);
		Assert.True(MainGameControll.DiePlane > 0);
		Assert.Equal(MainGameControll.DiePlane.ToString(), player.Find("NumDiePlane").GetComponent<tk2dTextMesh>().text);
		// The bar's width is kills divided by 50, so 10 kills give 0.2.
		Assert.Equal(MainGameControll.DiePlane / 50f, player.Find("Tiao").GetComponent<tk2dClippedSprite>().ClipRect.width);
		Assert.True(NumGold.numGold > 0);
		// The saved gold must be the starting 1000 plus this run's coins.
		Assert.Equal(1000 + NumGold.numGold, PlayerPrefs.GetInt("SumNumGold"));
		Assert.Equal((1000 + NumGold.numGold).ToString(), player.Find("NumberGold").GetComponent<tk2dTextMesh>().text);
	}

	[Fact]
	public void PauseStopsTheBattleBackGameResumesItAndBackTitleReturnsToTheStartScreen()
	{
		Player player = Battle("Pass0", null, ("LowTankShot", 2));
		player.Touch(1, 2);
		player.Wait(3);
		Assert.True(player.Click("Pause"));
		Assert.True(player.Find("PauseBG").activeSelf);
		float clock = GameControll.time;
		// The planes and their positions are captured as they are at the pause, for comparison
		// after one second.
		List<GameObject> planes = Shown("Enemy(Clone)");
		Assert.NotEmpty(planes);
		List<Vector3> at = planes.Select(p => p.transform.position).ToList();
		// While paused the skill button must not take the click.
		Assert.False(player.Click("Skill1"));
		player.Wait(1);
		// The level clock and plane positions must stay exactly equal through a whole second of
		// paused time.
		Assert.Equal(clock, GameControll.time);
		Assert.Equal(at, planes.Select(p => p.transform.position));
		Assert.True(player.Click("BackGame"));
		Assert.False(player.Find("PauseBG").activeSelf);
		// Half a second after resuming, both the clock and the planes must have moved on.
		player.Wait(0.5f);
		Assert.True(GameControll.time > clock);
		Assert.NotEqual(at, planes.Select(p => p.transform.position));
		Assert.True(player.Click("Pause"));
		Assert.True(player.Click("BackTitle"));
		Assert.True(player.Find("StartScene").activeSelf);
		Assert.False(player.Find("MainGame").activeSelf);
	}

	[Theory]
	[InlineData("Skill1", "DieGameObject")]
	[InlineData("Skill2", "Lighting1")]
	[InlineData("Skill3", "Bom")]
	public void ASkillTakesOneFromStockAndKillsThePlanesItCatchesAndAnEmptyStockAsksToBuyOne(string skill, string effect)
	{
		// Stage 2 and the star below the barrel: the tank's own bullets fly sideways and kill nothing.
		Player player = Battle("Pass1", null, ("LowTankShot", 2), (skill, 1));
		player.Touch(4, -3);
		player.Wait(3);
		Assert.True(Shown("Enemy(Clone)").Count > 0);
		Assert.True(player.Click(skill));
		// The single saved charge of the skill drops to 0, both in PlayerPrefs and on its label.
		Assert.Equal(0, PlayerPrefs.GetInt(skill));
		Assert.Equal("0", player.Find("MainGame/" + skill + "/Num" + skill).GetComponent<tk2dTextMesh>().text);
		Assert.True(player.Find(effect).activeSelf);
		// 2.6 s gives the effect time to kill the planes it catches.
		player.Wait(2.6f);
		Assert.True(MainGameControll.DiePlane > 0);

		// With the stock at 0, the same click opens the buy tip and pauses the battle.
		Assert.True(player.Click(skill));
		Assert.True(player.Find("MainGame/Tip").activeSelf);
		Assert.True(MainGameControll.IsMainGamePause);
		// Play.Restart sets answerPaid to false, so Sure logs an unpaid purchase and the stock
		// stays 0.
		Assert.True(player.Click("MainGame/Tip/Sure"));
		Assert.Contains("purchase YOUR_FEE_ID not paid", Play.Log.ToString());
		Assert.Equal(0, PlayerPrefs.GetInt(skill));
		Assert.True(player.Click("MainGame/Tip/Close"));
		Assert.False(player.Find("MainGame/Tip").activeSelf);
		Assert.False(MainGameControll.IsMainGamePause);
	}

	[Fact]
	public void TheWeaponSystemButtonOpensTheUpgradeScreenMidBattleAndItsStartResumesTheSameBattle()
	{
		Player player = Battle("Pass1", null, ("SumNumGold", 5000), ("LowTankShot", 2));
		player.Touch(1, 2);
		player.Wait(2);
		// At the saved shot level 2, the most bullets fired in one frame is 2.
		Assert.Equal(2, Volley(player, 0.5f));
		Assert.True(player.Click("WeponSystem"));
		Assert.True(player.Find("PropertyScene").activeSelf);
		float clock = GameControll.time;
		player.Wait(1);
		// The level clock stays still while the upgrade screen is open.
		Assert.Equal(clock, GameControll.time);
		// The tank can't be changed mid-battle: the upgrade goes to the low tank.
		Assert.True(player.Click("Level2Tank"));
		Assert.True(player.Click("Shot"));
		Assert.Equal(3, PlayerPrefs.GetInt("LowTankShot"));
		// The shot upgrade from 2 to 3 took 4000 of the 5000 gold.
		Assert.Equal(1000, PlayerPrefs.GetInt("SumNumGold"));
		Assert.True(player.Click("PropertyScene/Upgrade/StartButton"));
		Assert.False(player.Find("PropertyScene").activeSelf);
		Assert.Equal(3, Volley(player, 0.5f));
		// The 0.5 s of the volley should move the clock by about 0.5, which shows the battle
		// resumed rather than restarted.
		Assert.InRange(GameControll.time, clock + 0.4f, clock + 0.6f);
	}

	[Theory]
	[InlineData("Pass0", 2)]
	[InlineData("Pass3", 5)]
	[InlineData("Pass8", 10)]
	public void EnemyShotsCostTheTankHpByKindAndStageAndThoseThatMissLandOnTheFloor(string stage, int heavy)
	{
		// Before the planes come (the first second), through the planes' own bullet pool.
		Player player = Battle(stage, null, ("LowTankShot", 2));
		player.Touch(-3, 1);
		// Bullets are spawned directly from the planes' pool, and the tag set on each one decides
		// how much damage it does.
		EnemyBuletControll pool = player.Find("MainGame/EnemyBulet").GetComponent<EnemyBuletControll>();
		Transform tank = player.Find("MainGame/Tank").transform;
		pool.Spawn(tank.position + new Vector3(0, 0.5f, 0)).tag = "redPlanebulet";
		player.Wait(1 / 60f);
		// The red plane's shot leaves 98 on every stage in the data.
		Assert.Equal(98, TankControll.NumHP);
		pool.Spawn(tank.position + new Vector3(0, 0.5f, 0)).tag = "rightfighterbulet";
		player.Wait(1 / 60f);
		// The heavy shot's cost depends on the stage: 2, 5 and 10 for stages 1, 4 and 9.
		Assert.Equal(98 - heavy, TankControll.NumHP);
		// A bullet spawned away from the tank must reach the floor animation within 48 frames and
		// cost no health.
		EnemyBuletControll miss = pool.Spawn(new Vector3(3, -1.5f, 0));
		miss.tag = "redPlanebulet";
		Assert.True(WaitFor(player, () => miss.GetComponent<tk2dSpriteAnimator>().IsPlaying("Florr"), 0.8f));
		Assert.Equal(98 - heavy, TankControll.NumHP);
	}

	[Theory]
	[InlineData(3.1f, true)]
	[InlineData(3f, false)]
	public void TheFiftiethKillInARowStartsARapidKillUnlessTheBossIsThreeSecondsAway(float secondsLeft, bool rapid)
	{
		Player player = Battle("Pass1", null, ("LowTankShot", 5), ("LowTankGuide", 3));
		player.Touch(1, 2);
		// 49 kills in a row so far, and the level clock held that many seconds before the boss.
		GameControll.NumDie = 49;
		// Each frame the clock is set so the boss stays secondsLeft away, until the first kill,
		// which is the 50th in a row. By the data, 3.1 s starts a rapid kill and exactly 3 s does
		// not.
		Assert.True(WaitFor(player, () => { GameControll.time = GameControll.GameTime - secondsLeft; return MainGameControll.DiePlane > 0; }, 10));
		Assert.Equal(rapid, GameControll.RaipidKill);
		Assert.Equal(rapid, player.Find("MainGame/Black").activeSelf);
		// A rapid kill runs the game at 1.5 times normal speed.
		Assert.Equal(rapid ? 1.5f : 1, Time.timeScale);
		// Starting a rapid kill resets the streak below 50; without one, the 50th kill stays
		// counted.
		Assert.Equal(rapid, GameControll.NumDie < 50);
	}

	[Fact]
	public void ARapidKillStopsTheLevelClockAndEndsAfterTwentyFiveSecondsWithTheSavedShotLevelBack()
	{
		Player player = Battle("Pass1", null, ("LowTankShot", 5), ("LowTankGuide", 3));
		player.Touch(1, 2);
		GameControll.NumDie = 49;
		Assert.True(WaitFor(player, () => GameControll.RaipidKill, 10));
		float clock = GameControll.time;
		player.Wait(2);
		Assert.Equal(clock, GameControll.time);
		// During the rapid kill the shot level reads 7, although 5 is saved.
		Assert.Equal(7, PropertySceneControll.tank.Shot);
		Assert.Equal(0, GameControll.NumDie);
		Assert.True(player.Find("kill").transform.position.x < 13);
		// Half a second of scaled time before the 25 s are up.
		player.Find("GameControll").GetComponent<GameControll>().RaipidKillTime = 24.5f;
		// At a time scale of 1.5, 0.2 s adds 0.3 s, so the rapid-kill time reaches 24.8 and it is
		// still on; the next 0.2 s takes it to 25.1 and it ends.
		player.Wait(0.2f);
		Assert.True(GameControll.RaipidKill);
		player.Wait(0.2f);
		Assert.False(GameControll.RaipidKill);
		Assert.Equal(1, Time.timeScale);
		Assert.False(player.Find("MainGame/Black").activeSelf);
		Assert.Equal(13, player.Find("kill").transform.position.x);
		Assert.Equal(5, PropertySceneControll.tank.Shot);
		player.Wait(0.5f);
		Assert.True(GameControll.time > clock);
	}
}
