/*
 * Checks the map screen. A stage button opens a card with the stage's boss and title sprites; the
 * card is locked past the saved GamePass and disables every map button until Close destroys the
 * card's clone. Continue opens the saved stage's card on its page and leads on to that stage's
 * backgrounds. The page buttons switch between Map1 and Map2, and Return goes back to the start
 * screen.
 */
using UnityEngine;
using Xunit;

public class MapTests
{
	/// <summary>
	/// These are the buttons that must be disabled while a card is open and enabled again after
	/// Close.
	/// </summary>
	static readonly string[] mapButtons = { "Pass0", "Pass1", "Pass2", "Pass3", "Pass4", "PreviousPage", "NextPage", "Continue", "Return" };

	static string Sprite(Player player, string name)
	{
		return player.Find(name).GetComponent<tk2dBaseSprite>().CurrentName;
	}

	[Fact]
	public void AStageButtonOpensItsCardLockedByGamePassAndCloseRecyclesIt()
	{
		Player player = Play.Start(("isFirst", 1), ("GamePass", 2));
		player.Click("StartButton");
		// With GamePass 2, stage 2 opens and stage 3 shows Tip. Stage 2 comes again to check that
		// a card opens after the clone was recycled.
		foreach (int stage in new[] { 2, 3, 2 })
		{
			string clone = "Pass" + (stage - 1) + "/map(Clone)";
			Assert.True(player.Click("Pass" + (stage - 1)));
			player.Wait(0.5f);
			Assert.Equal(stage, GameControll.Pass);
			Assert.Equal("怪物" + stage, Sprite(player, "Boss"));
			Assert.Equal("字体" + stage, Sprite(player, "Title"));
			Assert.Equal(stage <= 2, player.Find("BlackBG/StartButton").activeSelf);
			Assert.Equal(stage > 2, player.Find("Tip").activeSelf);
			Assert.True(player.Find(clone).activeSelf);
			foreach (string button in mapButtons) Assert.False(player.Find(button).GetComponent<tk2dUIItem>().enabled);

			Assert.True(player.Click("Close"));
			// Find returns null, so the card's clone is gone and not just hidden.
			Assert.Null(player.Find(clone));
			Assert.False(player.Find("BlackBG").activeSelf);
			foreach (string button in mapButtons) Assert.True(player.Find(button).GetComponent<tk2dUIItem>().enabled);
		}
	}

	[Fact]
	public void ContinueOpensTheSavedStagesCardAndItsStartChoosesTheStagesBackgrounds()
	{
		// With nothing saved, Continue opens stage 1 on Map1, even from the second page.
		Player player = Play.Start();
		player.Click("StartButton");
		player.Click("NextPage");
		Assert.True(player.Click("Continue"));
		player.Wait(0.5f);
		Assert.True(player.Find("Map1").activeSelf);
		Assert.Equal(1, GameControll.Pass);
		Assert.True(player.Find("BlackBG/StartButton").activeSelf);

		// Saved values 8 and 10 both open a card on Map2 with the boss sprite the data pairs with
		// them, and both lead to the same backgrounds.
		foreach ((int saved, string boss) in new[] { (8, "怪物8"), (10, "怪物2") })
		{
			player = Play.Start(("isFirst", 1), ("GamePass", saved));
			player.Click("StartButton");
			Assert.True(player.Click("Continue"));
			player.Wait(0.5f);
			Assert.True(player.Find("Map2").activeSelf);
			Assert.False(player.Find("Map1").activeSelf);
			Assert.Equal(boss, Sprite(player, "Boss"));
			Assert.True(player.Click("StartButton"));
			Assert.True(player.Find("PropertyScene").activeSelf);
			Assert.False(player.Find("MapScene").activeSelf);
			Assert.Equal(new[] { "火山10", "火山11", "火山12", "火山10", "火山11", "火山12" },
				System.Array.ConvertAll(new[] { "BG", "BG1", "BG2", "HBG", "HBG1", "HBG2" }, bg => Sprite(player, bg)));
		}
	}

	[Fact]
	public void NextAndPreviousPageSwitchTheMapPagesAndReturnGoesBackToTheStartScreen()
	{
		Player player = Play.Start();
		player.Click("StartButton");
		// Stage 6's button can't be clicked from the first page.
		Assert.False(player.Click("Pass5"));
		Assert.True(player.Click("NextPage"));
		Assert.True(player.Find("Map2").activeSelf);
		Assert.False(player.Find("Map1").activeSelf);
		Assert.True(player.Click("Pass5"));
		player.Wait(0.5f);
		Assert.Equal(6, GameControll.Pass);
		player.Click("Close");
		Assert.True(player.Click("PreviousPage"));
		Assert.True(player.Find("Map1").activeSelf);
		Assert.False(player.Find("Map2").activeSelf);
		Assert.True(player.Click("Return"));
		Assert.True(player.Find("StartScene").activeSelf);
		Assert.False(player.Find("MapScene").activeSelf);
	}
}
