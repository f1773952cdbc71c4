/*
 * Tests the prize wheel on the Reward panel: a spin uses a saved ticket ("lucky") or the new day's
 * free spin, turns for about 2 s, then shows the prize panel and pays the prize. Saved adds up the
 * gold and the three skill stocks, so any prize raises it. Angle reads the wheel's z rotation. The
 * last test measures one spin's turn and then sets the start angle so each of the eight sectors
 * comes up once.
 */
using UnityEngine;
using Xunit;

public class RewardTests
{
	static int Saved()
	{
		// Every prize in the table adds gold or one skill, so a paid spin always raises this sum.
		return PlayerPrefs.GetInt("SumNumGold") + PlayerPrefs.GetInt("Skill1") + PlayerPrefs.GetInt("Skill2") + PlayerPrefs.GetInt("Skill3");
	}

	static float Angle(Player player)
	{
		return player.Find("zhuanpan").transform.eulerAngles.z;
	}

	[Fact]
	public void ASpinTakesATicketTurnsTheWheelAndPaysThePrizeAndBackShowsTheNewCounts()
	{
		Player player = UpgradeTests.Open(("lucky", 2));
		Assert.True(player.Click("Reward"));
		Assert.Equal("2", UpgradeTests.Text(player, "choujiangjuan"));
		int saved = Saved();
		// The ticket is taken as soon as the spin starts.
		Assert.True(player.Click("StartChoujiang"));
		Assert.Equal(1, PlayerPrefs.GetInt("lucky"));
		Assert.Equal("1", UpgradeTests.Text(player, "choujiangjuan"));
		player.Wait(0.5f);
		Assert.NotEqual(0f, Angle(player));
		Assert.False(player.Find("BlackAward").activeSelf);

		// By 2 s the wheel has stopped and the prize panel is open; the angle then stays fixed.
		player.Wait(1.5f);
		Assert.True(player.Find("BlackAward").activeSelf);
		float stop = Angle(player);
		player.Wait(0.5f);
		Assert.Equal(stop, Angle(player));
		Assert.True(Saved() > saved);
		Assert.True(player.Click("Sure"));
		Assert.False(player.Find("BlackAward").activeSelf);

		Assert.True(player.Click("Back"));
		Assert.False(player.Find("RewardBG").activeSelf);
		Assert.Equal(PlayerPrefs.GetInt("SumNumGold").ToString(), UpgradeTests.Text(player, "SumNumGold"));
		for (int i = 1; i <= 3; i++)
			Assert.Equal(PlayerPrefs.GetInt("Skill" + i).ToString(), UpgradeTests.Text(player, "NumSkill" + i));
	}

	[Fact]
	public void TheSignInOfANewDayGivesOneFreeSpin()
	{
		SignInTests.WithTimeServer(() =>
		{
			Player player = Play.Start();
			player.Wait(1);
			// Sure closes the new day's sign-in panel.
			Assert.True(player.Click("Sure"));
			player.Wait(0.1f);
			UpgradeTests.ToUpgradeScreen(player);
			player.Click("Reward");
			Assert.Equal("1", UpgradeTests.Text(player, "meirichoujiang"));
			int saved = Saved();
			// The free spin is used before tickets, so lucky stays 0.
			Assert.True(player.Click("StartChoujiang"));
			Assert.Equal("0", UpgradeTests.Text(player, "meirichoujiang"));
			Assert.Equal(0, PlayerPrefs.GetInt("lucky"));
			player.Wait(2);
			Assert.True(player.Find("BlackAward").activeSelf);
			Assert.True(Saved() > saved);

			player.Click("Sure");
			// With neither a free spin nor a ticket, the spin opens Black3.
			player.Click("StartChoujiang");
			Assert.True(player.Find("Black3").activeSelf);
		});
	}

	[Fact]
	public void WithNoTicketTheWheelRefusesAndThePacksAskForPurchasesThatGrantNothing()
	{
		Player player = UpgradeTests.Open(("SumNumGold", 500));
		player.Click("Reward");
		Assert.True(player.Click("StartChoujiang"));
		Assert.True(player.Find("Black3").activeSelf);
		player.Wait(2);
		// A refused spin leaves the wheel unturned.
		Assert.Equal(0f, Angle(player));
		Assert.False(player.Find("BlackAward").activeSelf);
		Assert.True(player.Click("NoSure"));
		Assert.False(player.Find("Black3").activeSelf);

		Assert.True(player.Click("chaozhilibao"));
		Assert.True(player.Find("black2").activeSelf);
		Assert.True(player.Click("eightyuan"));
		Assert.True(player.Click("close2"));
		Assert.False(player.Find("black2").activeSelf);
		Assert.True(player.Click("dianjihuode"));
		Assert.True(player.Find("black1").activeSelf);
		foreach (string pack in new[] { "fourYuan", "sixyuan", "twelveyuan" })
			Assert.True(player.Click(pack));
		Assert.True(player.Click("close"));
		Assert.False(player.Find("black1").activeSelf);
		// Each pack logs its request, yet the tickets and the 500 gold stay unchanged.
		foreach (string code in new[] { "PAYCODE_8YUAN", "PAYCODE_4YUAN", "PAYCODE_6YUAN", "PAYCODE_12YUAN" })
			Assert.Contains(code + " asked", Play.Log.ToString());
		Assert.Equal(0, PlayerPrefs.GetInt("lucky"));
		Assert.Equal(500, PlayerPrefs.GetInt("SumNumGold"));
		Assert.True(player.Click("Back"));
		Assert.False(player.Find("RewardBG").activeSelf);
	}

	/// <summary>A first spin from 0 measures how far the wheel turns; then each spin starts where it stops mid-sector.</summary>
	[Fact]
	public void EachSectorOfTheWheelPaysItsPrize()
	{
		(string sprite, string key, int amount)[] prizes =
		{
			("2000金币", "SumNumGold", 2000), ("核弹", "Skill3", 1), ("30000金币", "SumNumGold", 30000), ("400金币", "SumNumGold", 400),
			("散弹", "Skill1", 1), ("10000金币", "SumNumGold", 10000), ("1000金币", "SumNumGold", 1000), ("风暴", "Skill2", 1),
		};
		// Nine tickets: one to measure the turn, then one for each of the eight sectors.
		Player player = UpgradeTests.Open(("lucky", 9));
		player.Click("Reward");
		Transform wheel = player.Find("zhuanpan").transform;
		player.Click("StartChoujiang");
		player.Wait(2);
		float turn = Angle(player);
		player.Click("Sure");
		for (int sector = 0; sector < 8; sector++)
		{
			// This sets the start so the wheel stops mid-sector; adding 360 and taking % 360 keeps
			// the angle in 0–360. For example, with turn = 100 and sector 0 the start is (22.5 -
			// 100 + 360) % 360 = 282.5, and the wheel stops at 382.5, that is 22.5.
			wheel.eulerAngles = new Vector3(0, 0, (45 * sector + 22.5f - turn + 360) % 360);
			int before = PlayerPrefs.GetInt(prizes[sector].key);
			Assert.True(player.Click("StartChoujiang"));
			player.Wait(2);
			// The prize panel's sprite and the saved increase must both match this sector's entry.
			Assert.Equal(prizes[sector].sprite, player.Find("AWard").GetComponent<tk2dSprite>().CurrentName);
			Assert.Equal(before + prizes[sector].amount, PlayerPrefs.GetInt(prizes[sector].key));
			player.Click("Sure");
		}
	}
}
