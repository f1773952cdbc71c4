/*
 * Runs sign-in through Play.Start and Play.Restart with Play.TimeProxy pointed at a TimeServer on
 * a loopback port, then checks the award panel, gold and the signed date saved in PlayerPrefs. The
 * theory also runs once without the server, to check the result and the log when the time is not
 * fetched.
 */
using System;
using UnityEngine;
using Xunit;

public class SignInTests
{
	/// <summary>Runs with the web time asked of a time stand-in on a loopback port.</summary>
	internal static void WithTimeServer(Action run)
	{
		TimeServer server = new TimeServer(0);
		string proxy = Play.TimeProxy;
		try
		{
			Play.TimeProxy = "http://127.0.0.1:" + server.Port;
			run();
		}
		finally
		{
			// Restored in finally so a failing run still leaves the previous proxy for later
			// tests.
			Play.TimeProxy = proxy;
			server.Stop();
		}
	}

	[Fact]
	public void FirstStartOfADayShowsTheAwardAndSurePaysTheDaysGold()
	{
		WithTimeServer(() =>
		{
			Player player = Play.Start(("isFirst", 1), ("Award", 3), ("SumNumGold", 500));
			player.Wait(1);
			Assert.True(player.Find("Award").activeSelf);
			Assert.Equal(2.2f, player.Find("gouxuan").transform.position.x, 3);
			Assert.False(player.Click("Help"));
			Assert.True(player.Click("Sure"));
			// The 500 saved becomes 12500, so Sure adds 12000 for this day.
			Assert.Equal(12500, PlayerPrefs.GetInt("SumNumGold"));
			Assert.False(player.Find("Award").activeSelf);
			player.Wait(0.1f);
			Assert.True(player.Click("Help"));

			// A restart on the same day shows no award, and Award has moved from 3 to 4.
			player = Play.Restart();
			player.Wait(1);
			Assert.False(player.Find("Award").activeSelf);
			Assert.Equal(4, PlayerPrefs.GetInt("Award"));
		});
	}

	[Theory]
	[InlineData(1, 0, 0, true, 0)]
	[InlineData(0, 1, 0, true, 0)]
	[InlineData(0, 0, 1, true, 0)]
	[InlineData(0, 0, 0, true, 1)]
	[InlineData(0, 0, 1, false, 2)]
	public void SignInitCountsANewYearMonthOrDayOnceAndWaitsForTheTime(int years, int months, int days, bool time, int expected)
	{
		DateTime now = DateTime.Now;
		int[] signed = { now.Year - years, now.Month - months, now.Day - days };
		int result = 0;
		Action run = () =>
		{
			Player player = Play.Start(("isFirst", 1), ("signedYear", signed[0]), ("signedMonth", signed[1]), ("signedDay", signed[2]));
			result = player.Find("StartScene").GetComponent<TimeManager>().SignInit();
		};
		if (time) WithTimeServer(run);
		else run();
		// 0 means a new year, month or day was counted with the time known, 1 means the same day,
		// and 2 means the time was not fetched.
		Assert.Equal(expected, result);
		// Only a counted sign-in rewrites the saved date to today; the other cases leave it as
		// seeded.
		if (expected == 0) signed = new[] { now.Year, now.Month, now.Day };
		Assert.Equal(signed, new[] { PlayerPrefs.GetInt("signedYear"), PlayerPrefs.GetInt("signedMonth"), PlayerPrefs.GetInt("signedDay") });
		// Without the server the log holds a failure line but no exception.
		if (!time) Assert.Contains("failed", Play.Log.ToString());
		if (!time) Assert.DoesNotContain("Exception", Play.Log.ToString());
	}
}
