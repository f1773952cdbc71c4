/*
 * Plays stages up to and through their bosses: each boss's warning, entrance, health and fire
 * pattern, the win screen with its unpaid gift, and the loss screen with its unpaid revive and
 * three exits. Battle clicks Pass(N-1) for stage N, using NextPage first for stages above 5. It
 * then clicks the card's and the upgrade screen's StartButtons and leaves the star at a point.
 * Every long wait has a cap on its iterations, so a state that never comes fails an assert instead
 * of hanging. Music returns the playing clip's name, or null when nothing is playing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class BossTests
{
	/// <summary>From the start screen: the stage's button on its map page, the card's Start, the upgrade screen's Start; the star then waits at x, y.</summary>
	static Player Battle(int stage, float x, float y, params (string, int)[] saved)
	{
		// Only the caller's pairs are saved, so each test passes its own isFirst and GamePass.
		Player player = Play.Start(saved);
		UnityEngine.Random.source = new System.Random(1);
		player.Click("StartButton");
		if (stage > 5) player.Click("NextPage");
		Assert.True(player.Click("Pass" + (stage - 1)));
		player.Wait(0.5f);
		Assert.True(player.Click("StartButton"));
		Assert.True(player.Click("StartButton"));
		player.Touch(x, y);
		return player;
	}

	static string Music(Player player)
	{
		AudioSource music = player.Find("BackgroundMusicController").GetComponent<AudioSource>();
		return music.isPlaying ? music.clip.name : null;
	}

	[Fact]
	public void KillingTheBossBurstsCoinsShowsTheWinScreenAndCloseUnlocksTheNextStage()
	{
		Player player = Battle(1, 0, 1, ("isFirst", 1), ("GamePass", 1), ("SumNumGold", 5000), ("Skill1", 20));
		BossControll boss = player.Find("Boss1").GetComponent<BossControll>();
		// This waits up to 100 s in half-second steps for the boss to settle, then checks that the
		// bar's thirteenth segment has a clip width under 0.5.
		for (int i = 0; i < 200 && !BossControll.Isyuan; i++) player.Wait(0.5f);
		player.Wait(1);
		Assert.True(boss.HP[12].ClipRect.width < 0.5f);

		// Skill1 is clicked repeatedly, up to 600 times, until the boss's health reaches 0.
		for (int i = 0; i < 600 && boss.bossHP > 0; i++) player.Click("Skill1");
		Assert.True(BossControll.Die);
		// Coins are captured before one frame, and at least 20 new coin clones must appear in that
		// frame.
		HashSet<GameObject> coins = Coins();
		player.Wait(1 / 60f);
		Assert.True(Coins().Count(coin => !coins.Contains(coin)) >= 20);
		Vector3 at = boss.transform.position;
		Assert.True(boss.Spritebom1.GetComponent<tk2dSpriteAnimator>().IsPlaying("BossBom"));
		Assert.All(boss.HP, segment => Assert.True(segment.ClipRect.width <= 0));
		// This waits up to 5 s for BlackSprite, by which time the boss must have dropped more than
		// 5 units.
		for (int i = 0; i < 10 && !player.Find("BlackSprite").activeInHierarchy; i++) player.Wait(0.5f);
		Assert.True(boss.transform.position.y < at.y - 5);
		Assert.True(player.Find("Liwu").activeInHierarchy);
		Assert.Equal("WinGameOverMusic", Music(player));

		// The unpaid gift logs the purchase, Continue can't yet be clicked, and GamePass stays 1
		// until Close.
		Assert.True(player.Click("Get"));
		Assert.Contains("purchase PAYCODE_18YUAN not paid", Play.Log.ToString());
		Assert.False(player.Click("Continue"));
		Assert.Equal(1, PlayerPrefs.GetInt("GamePass"));
		Assert.True(player.Click("Close"));
		// MissionText shows this run's gold: the saved total minus the starting 5000.
		Assert.Equal((PlayerPrefs.GetInt("SumNumGold") - 5000).ToString(), player.Find("MissionText").GetComponent<tk2dTextMesh>().text);
		Assert.Equal(2, PlayerPrefs.GetInt("GamePass"));

		Assert.True(player.Click("Continue"));
		Assert.True(player.Find("MapScene").activeSelf);
		Assert.False(player.Find("StartScene").activeSelf);
		// Stage 2 is now unlocked, so its card shows StartButton.
		Assert.True(player.Click("Pass1"));
		player.Wait(0.5f);
		Assert.True(player.Find("BlackBG/StartButton").activeSelf);
	}

	[Theory]
	[InlineData("TankUp")]
	[InlineData("Continue")]
	[InlineData("Quit")]
	public void AtNoHealthTheLossScreenOffersAnUnpaidReviveThenTheFailPanelWithTheRunsGoldAndItsWayOut(string way)
	{
		Player player = Battle(10, 0, 1, ("isFirst", 1), ("GamePass", 10), ("LowTankShot", 7), ("SumNumGold", 5000), ("Skill1", 5));
		// This waits up to 100 s for FailBG.
		for (int i = 0; i < 200 && !player.Find("FailBG").activeInHierarchy; i++) player.Wait(0.5f);
		Assert.True(TankControll.NumHP <= 0);
		Assert.Equal("LossGameOverMusic", Music(player));
		// Live logs an unpaid revive and shows the fuhuo panel; Close hides it.
		Assert.True(player.Click("Live"));
		Assert.Contains("purchase PAYCODE_PLACEHOLDER not paid", Play.Log.ToString());
		Assert.True(player.Find("fuhuo").activeInHierarchy);
		Assert.True(player.Click("Close"));
		Assert.False(player.Find("fuhuo").activeSelf);
		Assert.True(PlayerPrefs.GetInt("SumNumGold") > 5000);
		// The fail panel shows this run's gold, the saved total minus the starting 5000.
		Assert.Equal((PlayerPrefs.GetInt("SumNumGold") - 5000).ToString(), player.Find("fail/NumGoldMesh").GetComponent<tk2dTextMesh>().text);

		Assert.True(player.Click(way));
		if (way == "TankUp")
		{
			Assert.True(player.Find("PropertyScene").activeSelf);
			Assert.False(player.Find("MainGame").activeSelf);
			Assert.False(player.Find("GameOver").activeSelf);
			Assert.True(player.Click("StartButton"));
			// TankUp and then Start replay the stage from a fresh state: full health and the clock
			// at 0.
			Assert.Equal(100f, TankControll.NumHP);
			Assert.Equal(0f, GameControll.time);
			Assert.True(player.Click("Skill1"));
			// The saved 5 charges were not used during the loss, so one click leaves 4.
			Assert.Equal(4, PlayerPrefs.GetInt("Skill1"));
			Assert.True(player.Click("Pause"));
		}
		else
		{
			// Continue leads to the map, Quit to the start screen.
			Assert.Equal(way == "Continue", player.Find("MapScene").activeSelf);
			Assert.Equal(way == "Quit", player.Find("StartScene").activeSelf);
		}
	}

	[Theory]
	[InlineData(1, "right", 1300, "left:BBB middle:RBB right:BBB")]
	[InlineData(2, "above", 1500, "left:RBB rest right:RBB")]
	[InlineData(3, "above", 1800, "guided middle:RBB")]
	[InlineData(4, "above", 2500, "guided middle:three")]
	[InlineData(5, "above", 2800, "guided left:RBB right:RBB")]
	[InlineData(6, "above", 3000, "guided middle:BBB middle:RBB")]
	[InlineData(7, "above", 3300, "guided left:BBB middle:BBB rest right:BBB")]
	[InlineData(8, "above", 3500, "guided laser:off laser:on left:wan middle:BBB middle:square right:wan")]
	[InlineData(9, "right", 4000, "left:BBB middle:RBB right:BBB")]
	[InlineData(10, "above", 4000, "left:RBB rest right:RBB")]
	public void EachStagesBossArrivesAfterTheWarningAndFiresItsPattern(int stage, string entry, float health, string pattern)
	{
		// Skill1 clears the planes before they fire and counts no kill, so the level clock runs
		// without a rapid kill and the tank meets the boss unhurt.
		Player player = Battle(stage, 0, -2, ("isFirst", 1), ("GamePass", 10), ("LowTankShot", 2), ("Skill1", 500));
		// The card's boss sprite is read here and compared with the arriving boss's sprite below.
		string card = player.Find("BlackBG/Boss").GetComponent<tk2dSprite>().CurrentName;
		GameObject danger = player.Find("Dangerous");
		bool warned = false;
		// This runs up to 400 rounds of Skill1 and 0.4 s (160 s) until the boss starts, noting
		// whether Dangerous was shown while the clock was still short of GameTime.
		for (int i = 0; i < 400 && !GameControll.IsBoss; i++)
		{
			player.Click("Skill1");
			player.Wait(0.4f);
			warned |= danger.activeSelf && GameControll.time < GameControll.GameTime;
		}
		Assert.True(warned);
		BossControll boss = player.Find("Boss1").GetComponent<BossControll>();
		Vector3 start = boss.transform.position;
		// The entrance is classed by the boss's first position: x above 12 is "right", y above 8
		// is "above".
		Assert.Equal(entry, start.x > 12 ? "right" : start.y > 8 ? "above" : "");
		Assert.Equal(card, boss.GetComponent<tk2dSprite>().CurrentName);
		Assert.False(boss.BossHP.gameObject.activeSelf);
		// The health bar must stay hidden until the boss settles, within 600 frames, inside |x| <
		// 4.8 and |y| < 3.2.
		for (int i = 0; i < 600 && !BossControll.Isyuan; i++) player.Wait(1 / 60f);
		Assert.True(Mathf.Abs(boss.transform.position.x) < 4.8f && Mathf.Abs(boss.transform.position.y) < 3.2f);
		Assert.False(danger.activeSelf);
		Assert.True(boss.BossHP.gameObject.activeSelf);
		Assert.Equal(health, boss.bossHP);

		GameObject[] turrets = { boss.LeftWeponSystem, boss.MiddleWeponSystem, boss.RightWeponSystem };
		HashSet<GameObject> shots = new HashSet<GameObject>();
		SortedSet<string> seen = new SortedSet<string>();
		bool laser = false;
		// This runs 630 frames (10.5 s). quiet counts the frames since the last non-guided shot,
		// and more than 210 of them while the game isn't over records "rest".
		for (int i = 0, quiet = 0; i < 630; i++, quiet++)
		{
			player.Wait(1 / 60f);
			if (quiet > 210 && !GameControll.GameOver) seen.Add("rest");
			// laser starts false, so the first switch on records "laser:on".
			if (boss.BossLaser1.gameObject.activeSelf != laser) seen.Add((laser = !laser) ? "laser:on" : "laser:off");
			foreach (GameObject shot in UnityEngine.Engine.objects)
			{
				// Enemy bullets count only when tagged BBB or RBB, and the tag becomes their kind.
				string kind = shot.name == "BossBulet(Clone)" ? "guided" : shot.name == "threebulet(Clone)" ? "three" : shot.name == "Square(Clone)" ? "square"
					: shot.name == "wan(Clone)" ? "wan" : shot.name == "EnemyBulet(Clone)" && (shot.tag == "BBB" || shot.tag == "RBB") ? shot.tag : null;
				// shots.Add returns false for a shot already counted, so each shot is labelled
				// once, at the first frame it is seen.
				if (kind == null || !shot.activeInHierarchy || !shots.Add(shot)) continue;
				// A shot belongs to the turret nearest to it; its label is that turret's tag plus
				// the kind, and guided shots take no turret.
				GameObject turret = turrets.OrderBy(t => (t.transform.position - shot.transform.position).magnitude).First();
				seen.Add(kind == "guided" ? kind : turret.tag + ":" + kind);
				if (kind != "guided") quiet = 0;
			}
		}
		// The sorted set drops repeats, so the pattern lists each label once in sorted order,
		// however often or in whatever order it was fired.
		Assert.Equal(pattern, string.Join(" ", seen));
	}

	static HashSet<GameObject> Coins()
	{
		// This builds a set of the active coin clones, compared by reference.
		return new HashSet<GameObject>(UnityEngine.Engine.objects.Where(g => g.name == "Coin(Clone)" && g.activeInHierarchy));
	}
}
