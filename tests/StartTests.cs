/*
 * Checks the start menu through Play.Start: each menu button opens its panel and hides
 * Bgameobject, the sound switch writes PlayerPrefs that Play.Restart reads back, and StartButton
 * and Quit leave the menu.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void HelpSetAndAboutOpenTheirPanelAndReturnBringsTheMenuBack()
	{
		Player player = Play.Start();
		foreach ((string button, string panel, string back) in new[] { ("Help", "HelpBG", "HelpBGReturn"), ("Set", "SetBG", "SetBGReturn"), ("About", "AboutBG", "AboutBGReturn") })
		{
			Assert.True(player.Click(button));
			Assert.True(player.Find(panel).activeSelf);
			Assert.False(player.Find("Bgameobject").activeSelf);
			Assert.True(player.Click(back));
			Assert.False(player.Find(panel).activeSelf);
			Assert.True(player.Find("Bgameobject").activeSelf);
		}
	}

	[Fact]
	public void TurnOffSilencesMusicAndEffectsAndTheChoiceSurvivesARestart()
	{
		Player player = Play.Start();
		player.Click("Set");
		player.Click("TurnOff");
		// Sound is saved as 1 for off and 0 for on, beside the Game_BGMusicState value.
		Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
		Assert.Equal((int)AudioState.turnOff, PlayerPrefs.GetInt("Game_BGMusicState"));
		Assert.Equal(0f, player.Find("BackgroundMusicController").GetComponent<AudioSource>().volume);
		Assert.Equal(0f, player.Find("AudioController").GetComponent<AudioSource>().volume);

		player = Play.Restart();
		Assert.Equal(AudioState.turnOff, PlayerPrefsController.Instance.bgMusicState);
		player.Click("Set");
		Assert.Equal(0f, player.Find("AudioController").GetComponent<AudioSource>().volume);
		// A white tint marks TurnOff as the chosen option after the restart.
		Assert.Equal(Color.white, player.Find("TurnOff").GetComponentInChildren<tk2dSlicedSprite>().color);
		player.Click("TurnOn");
		Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
		// Turning on brings music back to 0.3 and effects to 0.5.
		Assert.Equal(0.3f, player.Find("BackgroundMusicController").GetComponent<AudioSource>().volume);
		Assert.Equal(0.5f, player.Find("AudioController").GetComponent<AudioSource>().volume);
	}

	[Fact]
	public void StartOpensTheMapAndQuitEndsTheProgram()
	{
		Player player = Play.Start();
		player.Click("StartButton");
		Assert.True(player.Find("MapScene").activeSelf);
		Assert.False(player.Find("StartScene").activeSelf);

		// A fresh start, since the first player has already left the menu for the map.
		player = Play.Start();
		Assert.True(player.running);
		player.Click("Quit");
		Assert.False(player.running);
	}
}
