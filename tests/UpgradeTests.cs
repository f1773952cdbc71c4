/*
 * Checks the upgrade screen reached from the first stage of the map: tank choice and unlocking,
 * level rises for Shot, Guided and Light paid in gold, and shops that ask for purchases. Open
 * seeds PlayerPrefs after Play.Start and then walks there with ToUpgradeScreen. Purchases are
 * checked only by PAYCODE lines in Play.Log, and the asserted counts and gold stay as they were.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class UpgradeTests
{
	/// <summary>The first start writes the starting save; these values go over it, then the map's first stage opens the upgrade screen.</summary>
	internal static Player Open(params (string key, int value)[] saved)
	{
		Player player = Play.Start();
		// Set after Start so these values overwrite the starting save rather than being
		// overwritten by it.
		foreach ((string key, int value) in saved) PlayerPrefs.SetInt(key, value);
		ToUpgradeScreen(player);
		return player;
	}

	internal static void ToUpgradeScreen(Player player)
	{
		player.Click("StartButton");
		player.Click("Pass0");
		// After a second's wait the stage's StartButton must take the click that leads to the
		// upgrade screen.
		player.Wait(1);
		Assert.True(player.Click("StartButton"));
	}

	internal static string Text(Player player, string name)
	{
		return player.Find(name).GetComponent<tk2dTextMesh>().text;
	}

	/// <summary>The showcase bullets in flight with that sprite: one volley after a quarter second.</summary>
	static int Volley(Player player, string sprite)
	{
		player.Wait(0.25f);
		// Multiline makes ^ and $ match each line of the Show listing, so the count is the bullets
		// with that sprite; the sprite goes into the pattern unescaped.
		return Regex.Matches(player.Show(), "^ShowBulet\\(Clone\\) .* sprite " + sprite + "$", RegexOptions.Multiline).Count;
	}

	[Fact]
	public void ChoosingATankShowsItAndItsVolleyAndTheMiddleTankUnlocksFor40000Gold()
	{
		Player player = Open(("SumNumGold", 45000), ("LowTankShot", 3), ("MiddleTankShot", 5));
		Assert.True(player.Find("tank1").activeSelf);
		// A saved LowTankShot of 3 gives three bullets per volley, as MiddleTankShot 5 gives five
		// below.
		Assert.Equal(3, Volley(player, "子弹"));

		player.Click("Level2Tank");
		Assert.True(player.Find("TankUpToMiddle").activeSelf);
		Assert.True(player.Click("MiddleClear"));
		Assert.False(player.Find("TankUpToMiddle").activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("MiddleTankIsClear"));
		// 45000 less the unlock price leaves 5000 in the save and on screen, so the middle tank
		// costs 40000.
		Assert.Equal(5000, PlayerPrefs.GetInt("SumNumGold"));
		Assert.Equal("5000", Text(player, "SumNumGold"));
		Assert.True(player.Click("Level2Tank"));
		Assert.False(player.Find("tank1").activeSelf);
		Assert.True(player.Find("MiddleTank").activeSelf);
		Assert.Equal(5, Volley(player, "黄光"));

		player.Click("Level3Tank");
		Assert.True(player.Find("TankUpToHigh").activeSelf);
		Assert.True(player.Click("Clear"));
		// The high tank is not unlocked for gold here; Clear asks for PAYCODE_02 and
		// HighTankIsClear stays 0.
		Assert.Contains("PAYCODE_02 asked", Play.Log.ToString());
		Assert.Equal(0, PlayerPrefs.GetInt("HighTankIsClear"));
		player.Touch(4, -3);
		Assert.False(player.Find("TankUpToHigh").activeSelf);
		Assert.True(player.Find("MiddleTank").activeSelf);
		Assert.True(player.Click("Level1Tank"));
		Assert.True(player.Find("tank1").activeSelf);
	}

	[Fact]
	public void MiddleClearWithTooLittleGoldAsksForAPurchaseAndUnlocksNothing()
	{
		// One gold below 40000, so PAYCODE_12 is asked instead and nothing is spent.
		Player player = Open(("SumNumGold", 39999));
		player.Click("Level2Tank");
		Assert.True(player.Click("MiddleClear"));
		Assert.Contains("PAYCODE_12 asked", Play.Log.ToString());
		Assert.Equal(0, PlayerPrefs.GetInt("MiddleTankIsClear"));
		Assert.Equal(39999, PlayerPrefs.GetInt("SumNumGold"));
		Assert.True(player.Find("TankUpToMiddle").activeSelf);
	}

	[Fact]
	public void ShotRisesToSevenForGoldThenTheManjiPanelAndTooLittleGoldOpensThePricePanel()
	{
		// 57500 is exactly the sum of the three Shot rises, 2 to 3, 3 to 5 and 5 to 7, so the gold
		// ends at 0.
		Player player = Open(("SumNumGold", 57500));
		foreach (int level in new[] { 3, 5, 7 })
		{
			string price = Text(player, "ShotText");
			Assert.True(player.Click("Shot"));
			Assert.Equal(level, PlayerPrefs.GetInt("LowTankShot"));
			Assert.Equal(PlayerPrefs.GetInt("SumNumGold").ToString(), Text(player, "SumNumGold"));
			// At level 7 ShotText is hidden, so only the earlier prices are compared.
			if (level < 7) Assert.NotEqual(price, Text(player, "ShotText"));
		}
		Assert.Equal(0, PlayerPrefs.GetInt("SumNumGold"));
		Assert.True(player.Find("ShotMax").activeSelf);
		Assert.False(player.Find("ShotText").activeSelf);
		player.Click("Shot");
		Assert.True(player.Find("Manji").activeSelf);
		Assert.True(player.Click("ManjiSure"));
		Assert.False(player.Find("Manji").activeSelf);

		Assert.True(player.Click("Guided"));
		Assert.True(player.Find("WeponSystemUP").activeSelf);
		// With no gold left, Guided opens the price panel showing 26000 gold or 6 yuan.
		Assert.Equal("26000", Text(player, "PromoteGold"));
		Assert.Equal("6", Text(player, "yuan"));
		Assert.True(player.Click("GetNow"));
		Assert.Contains("PAYCODE_09 asked", Play.Log.ToString());
		// GetNow only asks for PAYCODE_09; the level does not move.
		Assert.Equal(0, PlayerPrefs.GetInt("LowTankGuide"));
		Assert.True(player.Click("Close"));
		Assert.False(player.Find("PromoteBG").activeSelf);
		Assert.True(player.Click("Guided"));
	}

	/// <summary>
	/// For each tank and level: with no gold the price panel shows a price and nothing changes;
	/// with exactly that price the level rises and the price is taken; at the top, the Manji panel.
	/// </summary>
	[Theory]
	[InlineData("Shot", "Shot", new[] { 2, 3, 5, 7 })]
	[InlineData("Guided", "Guide", new[] { 0, 1, 2, 3 })]
	[InlineData("Light", "Light", new[] { 0, 1, 2, 3 })]
	public void EachLevelCostsThePriceThePanelShows(string button, string suffix, int[] levels)
	{
		string[] tanks = { "LowTank", "MiddleTank", "HighTank" };
		for (int kind = 0; kind < 3; kind++)
		{
			string key = tanks[kind] + suffix;
			// Each tank is chosen through KindTank and marked unlocked, with no gold so the first
			// click must open the price panel.
			Player player = Open(("KindTank", kind), (tanks[kind] + "IsClear", 1), ("SumNumGold", 0));
			for (int i = 0; i < 3; i++)
			{
				Assert.Equal(levels[i], PlayerPrefs.GetInt(key));
				Assert.True(player.Click(button));
				Assert.True(player.Find("WeponSystemUP").activeSelf, key + " " + levels[i]);
				Assert.NotEqual("", Text(player, "yuan"));
				// The price shown is the one the next click must take in full.
				int price = int.Parse(Text(player, "PromoteGold"));
				Assert.Equal(levels[i], PlayerPrefs.GetInt(key));
				player.Click("Close");

				// Gold is written straight to the save as exactly the price, so a rise must leave
				// 0; for Shot, level 2 must reach 3.
				PlayerPrefs.SetInt("SumNumGold", price);
				Assert.True(player.Click(button));
				Assert.False(player.Find("PromoteBG").activeSelf, key + " " + levels[i] + " at " + price);
				Assert.Equal(levels[i + 1], PlayerPrefs.GetInt(key));
				Assert.Equal(0, PlayerPrefs.GetInt("SumNumGold"));
			}
			// After three rises the last entry of levels is the top, and one more click shows
			// Manji.
			player.Click(button);
			Assert.True(player.Find("Manji").activeSelf);
		}
	}

	[Fact]
	public void TheSkillShopAndTheGoldShopAskForPurchasesAndShowTheSavedCounts()
	{
		Player player = Open(("SumNumGold", 1234), ("Skill1", 2), ("Skill2", 3), ("Skill3", 4));
		Assert.True(player.Click("StartButton"));
		Assert.True(player.Click("WeponSystem"));
		Assert.Equal("1234", Text(player, "SumNumGold"));
		for (int i = 1; i <= 3; i++)
		{
			// Saved Skill1 to Skill3 of 2, 3 and 4 show as i + 1.
			Assert.Equal((i + 1).ToString(), Text(player, "NumSkill" + i));
			Assert.True(player.Click("skill" + i));
			Assert.True(player.Find("GetSkill").activeSelf);
			Assert.True(player.Click("Get"));
			Assert.Equal(i + 1, PlayerPrefs.GetInt("Skill" + i));
			Assert.True(player.Click("Close"));
			Assert.False(player.Find("PromoteBG").activeSelf);
		}
		// Each skill's Get asks the same PAYCODE_03, three in all, and leaves its saved count
		// unchanged.
		Assert.Equal(3, Regex.Matches(Play.Log.ToString(), "PAYCODE_03 asked").Count);

		Assert.True(player.Click("GetCold"));
		Assert.True(player.Find("Black").activeSelf);
		foreach ((string buy, string code) in new[] { ("Buy1", "PAYCODE_04"), ("Buy2", "PAYCODE_05"), ("Buy3", "PAYCODE_06") })
		{
			Assert.True(player.Click(buy));
			Assert.Contains(code + " asked", Play.Log.ToString());
		}
		// Buy1 to Buy3 ask PAYCODE_04 to PAYCODE_06 and leave the 1234 gold as it was.
		Assert.Equal(1234, PlayerPrefs.GetInt("SumNumGold"));
		Assert.True(player.Click("Close1"));
		Assert.False(player.Find("Black").activeSelf);
		Assert.True(player.Click("GetCold"));
	}
}
