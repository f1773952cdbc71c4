/*
 * Checks each purchase, paid and unpaid. EasySDK.answerPaid starts false after Play.Restart, and
 * the paid tests set it to true once they reach their screen. UpgradeScreen clicks space-separated
 * button names to a stage card and then its Start; Battle also clicks the upgrade screen's Start
 * and leads the tank to the middle. The paid tests check PlayerPrefs and labels. The unpaid test
 * checks that the save file's text is unchanged and that the log has a "not paid" line for each
 * pay code.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class PurchaseTests
{
	/// <summary>Start, the stage's card (by the map buttons to it) and its Start: the upgrade screen.</summary>
	static Player UpgradeScreen(string stage, params (string key, int value)[] saved)
	{
		UnityEngine.Random.source = new System.Random(1);
		Player player = Play.Start(saved);
		player.Click("StartButton");
		// A path such as "NextPage Pass8" is clicked one name at a time.
		foreach (string name in stage.Split(' ')) player.Click(name);
		player.Wait(1);
		player.Click("BlackBG/StartButton");
		return player;
	}

	/// <summary>The stage under way, the tank led to the middle, the billing switched to paid.</summary>
	static Player Battle(string stage, params (string key, int value)[] saved)
	{
		Player player = UpgradeScreen(stage, saved);
		player.Click("Upgrade/StartButton");
		player.Touch(0, 0);
		// Payment is turned on only after the screens are passed, so only purchases made from here
		// on are answered as paid.
		EasySDK.answerPaid = true;
		return player;
	}

	[Fact]
	public void PaidGiftAfterAWonStagePaysGoldTicketsSkillsAndTheNextStage()
	{
		Player player = Battle("Pass0", ("Skill1", 20));
		// This waits up to 200 s for the boss's health bar, then up to 40 rounds of Skill1 and 0.5
		// s until the gift panel shows.
		for (int i = 0; i < 200 && !player.Find("BossHP").activeInHierarchy; i++) player.Wait(1);
		for (int i = 0; i < 40 && !player.Find("Liwu").activeInHierarchy; i++)
		{
			player.Click("Skill1");
			player.Wait(0.5f);
		}
		int gold = PlayerPrefs.GetInt("SumNumGold"), skill1 = PlayerPrefs.GetInt("Skill1");
		Assert.True(player.Click("Liwu/Get"));
		// The paid gift unlocks stage 2 and adds 120000 gold, 8 tickets, one Skill1 and one
		// Skill3.
		Assert.Equal(2, PlayerPrefs.GetInt("GamePass"));
		Assert.Equal(gold + 120000, PlayerPrefs.GetInt("SumNumGold"));
		Assert.Equal(8, PlayerPrefs.GetInt("lucky"));
		Assert.Equal(skill1 + 1, PlayerPrefs.GetInt("Skill1"));
		Assert.Equal(1, PlayerPrefs.GetInt("Skill3"));
		Assert.False(player.Find("Liwu").activeSelf);
		Assert.True(player.Click("Mission/Continue"));
	}

	[Fact]
	public void PaidSkillFromTheBattleTipAddsTheMissingSkillAndResumes()
	{
		Player player = Battle("Pass0");
		player.Wait(1);
		// With no Skill2 saved, this click opens the buy tip.
		player.Click("Skill2");
		Assert.True(player.Click("Tip/Sure"));
		Assert.Equal(1, PlayerPrefs.GetInt("Skill2"));
		Assert.Equal("1", UpgradeTests.Text(player, "Skill2/NumSkill2"));
		Assert.False(player.Find("Tip").activeSelf);
		Assert.False(MainGameControll.IsMainGamePause);
		Assert.True(player.Click("Skill2"));
		Assert.Equal(0, PlayerPrefs.GetInt("Skill2"));
	}

	[Fact]
	public void PaidReviveAfterADefeatRestoresHealthAndTheBattle()
	{
		// Stage 9's boss comes after 30 s and its heavy shots cost 10 each.
		Player player = Battle("NextPage Pass8", ("isFirst", 1), ("GamePass", 9), ("LowTankShot", 2));
		for (int i = 0; i < 200 && !player.Find("Live").activeInHierarchy; i++) player.Wait(1);
		Assert.True(player.Click("Live"));
		Assert.Equal(100, TankControll.NumHP);
		Assert.False(GameControll.GameOver);
		Assert.False(player.Find("FailBG").activeInHierarchy);
		Assert.True(player.Click("Pause"));
	}

	[Fact]
	public void PaidShopSkillAddsTheChosenSkill()
	{
		Player player = UpgradeScreen("Pass0");
		EasySDK.answerPaid = true;
		player.Click("skill3");
		Assert.True(player.Click("GetSkill/Get"));
		Assert.Equal(1, PlayerPrefs.GetInt("Skill3"));
		// Only the chosen skill is added.
		Assert.Equal(0, PlayerPrefs.GetInt("Skill1"));
		Assert.Equal("1", UpgradeTests.Text(player, "skill3/NumSkill3"));
		Assert.False(player.Find("PromoteBG").activeSelf);
	}

	[Fact]
	public void PaidUpgradeOnThePricePanelRaisesTheLevelWithoutGold()
	{
		Player player = UpgradeScreen("Pass0");
		EasySDK.answerPaid = true;
		player.Click("Light");
		Assert.True(player.Click("GetNow"));
		Assert.Equal(1, PlayerPrefs.GetInt("LowTankLight"));
		// The level rises while the gold stays 0, and LightText then reads 3000.
		Assert.Equal(0, PlayerPrefs.GetInt("SumNumGold"));
		Assert.Equal("3000", UpgradeTests.Text(player, "LightText"));
		Assert.False(player.Find("PromoteBG").activeSelf);
	}

	[Theory]
	[InlineData("Level2Tank", "MiddleClear", "MiddleTankIsClear", "PropertyScene/MiddleTank")]
	[InlineData("Level3Tank", "Clear", "HighTankIsClear", "PropertyScene/HightTank")]
	public void PaidUnlockOpensTheLockedTank(string tile, string button, string key, string showcase)
	{
		Player player = UpgradeScreen("Pass0");
		EasySDK.answerPaid = true;
		player.Click(tile);
		Assert.True(player.Click(button));
		Assert.Equal(1, PlayerPrefs.GetInt(key));
		Assert.Equal(0, PlayerPrefs.GetInt("SumNumGold"));
		// Once unlocked, the tile shows the tank itself instead of the unlock panel.
		Assert.True(player.Click(tile));
		Assert.True(player.Find(showcase).activeSelf);
	}

	[Theory]
	[InlineData("GetCold", "Buy1", 15000, 5)]
	[InlineData("GetCold", "Buy2", 40000, 1)]
	[InlineData("GetCold", "Buy3", 70000, 2)]
	[InlineData("Reward dianjihuode", "fourYuan", 40000, 1)]
	[InlineData("Reward dianjihuode", "sixyuan", 70000, 2)]
	[InlineData("Reward dianjihuode", "twelveyuan", 15000, 5)]
	public void PaidGoldPackPaysGoldAndTicketsAndClosesItsPanel(string open, string button, int gold, int tickets)
	{
		Player player = UpgradeScreen("Pass0");
		EasySDK.answerPaid = true;
		foreach (string name in open.Split(' ')) player.Click(name);
		Assert.True(player.Click(button));
		// The data gives each button's gold and tickets, starting from nothing saved; the gold
		// label must match.
		Assert.Equal(gold, PlayerPrefs.GetInt("SumNumGold"));
		Assert.Equal(tickets, PlayerPrefs.GetInt("lucky"));
		Assert.Equal(gold.ToString(), UpgradeTests.Text(player, "SumNumGold"));
		// The button's parent panel closes after the purchase.
		Assert.False(player.Find(button).transform.parent.gameObject.activeSelf);
	}

	[Fact]
	public void PaidEightYuanPackPaysTicketsAndSkills()
	{
		Player player = UpgradeScreen("Pass0");
		EasySDK.answerPaid = true;
		player.Click("Reward");
		player.Click("chaozhilibao");
		Assert.True(player.Click("eightyuan"));
		Assert.Equal(10, PlayerPrefs.GetInt("lucky"));
		Assert.Equal(5, PlayerPrefs.GetInt("Skill1"));
		Assert.Equal(5, PlayerPrefs.GetInt("Skill2"));
		Assert.Equal(3, PlayerPrefs.GetInt("Skill3"));
		Assert.Equal("10", UpgradeTests.Text(player, "choujiangjuan"));
		Assert.False(player.Find("black2").activeSelf);
		Assert.True(player.Click("StartChoujiang"));
	}

	[Fact]
	public void UnpaidPurchasesGrantNothing()
	{
		Player player = UpgradeScreen("Pass0");
		// The save file's text is kept so the end can check that no purchase wrote anything.
		string saved = File.ReadAllText(PlayerPrefs.FilePath);
		string[][] purchases = {
			new[] { "skill1", "GetSkill/Get", "Close" }, new[] { "Light", "GetNow", "Close" },
			new[] { "Level2Tank", "MiddleClear" }, new[] { "Level3Tank", "Clear" },
			new[] { "GetCold", "Buy1", "Buy2", "Buy3", "Close1" },
			new[] { "Reward", "dianjihuode", "fourYuan", "sixyuan", "twelveyuan", "close", "chaozhilibao", "eightyuan", "close2", "Back" } };
		foreach (string[] clicks in purchases)
		{
			// Each name is passed as the message, so a failed click names its button.
			foreach (string name in clicks) Assert.True(player.Click(name), name);
			// A tap beside the unlock panel closes it.
			player.Touch(0, 2.5f);
		}
		Assert.Equal(saved, File.ReadAllText(PlayerPrefs.FilePath));
		// Each pay code must appear in the log as unpaid.
		foreach (string code in new[] { "03", "10", "12", "02", "04", "05", "06", "4YUAN", "6YUAN", "12YUAN", "8YUAN" })
			Assert.Contains("purchase PAYCODE_" + code + " not paid", Play.Log.ToString());
		// Shot still responds after all the panels are closed.
		Assert.True(player.Click("Shot"));
	}
}
