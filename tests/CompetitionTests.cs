/*
 * Plays the online competition through the StandIn Play harness: the menu's competition button,
 * the info page, the disclaimer, registering, logging in and the leaderboard. Each test gets its
 * own GameServer with no players, because xUnit builds a new instance per test and Dispose closes
 * the listener afterwards. GAME_SERVER points the scripts at that server; a test that clears it
 * sees the no-connection path and sets it back. Steps go through Do commands ("click", "type",
 * "prefs", "wait"), and results are read from Shown, Scene, Text, PlayerPrefs and the Log.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using StandIn;
using UnityEngine;
using Xunit;

// The online competition against the stand-in game server, started here on a free loopback port.
public class CompetitionTests : Play, IDisposable
{
	readonly GameServer server;
	readonly string address;

	public CompetitionTests()
	{
		// Binding port 0 makes the system pick an unused loopback port; the probe is stopped so
		// the GameServer can bind that same port.
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		server = new GameServer(port);
		address = "http://127.0.0.1:" + port;
		Environment.SetEnvironmentVariable("GAME_SERVER", address);
	}

	public void Dispose() { server.Dispose(); }

	// Another player, registering from another phone.
	void Register(string name, int score)
	{
		// Posts straight to the server rather than through the game, and Wait blocks until the
		// player exists. Every player gets the same phone, so any of them can log in with
		// 9876543210; GameServer gives ids in order, so the first registered is user 1.
		using (HttpClient client = new HttpClient())
			client.PostAsync(address + "/register.php", new FormUrlEncodedContent(new Dictionary<string, string> {
				{ "email", name + "@example.com" }, { "name", name }, { "city", "Moga" }, { "ph_no", "9876543210" }, { "score", score.ToString() } })).Wait();
	}

	[Fact]
	public void TheCompetitionButtonNeedsAConnectionThenALogin()
	{
		Start("GameScene");
		// With no server address the button shows the internet pop-up and stays in GameScene.
		Environment.SetEnvironmentVariable("GAME_SERVER", null);
		Do("click buttonEvents.competetionClicked");
		Assert.True(Shown("internetPopUp"));
		Assert.Equal("GameScene", Scene());
		Do("click buttonEvents.internetPopUpOkClicked");
		Assert.False(Shown("internetPopUp"));

		Environment.SetEnvironmentVariable("GAME_SERVER", address);
		Do("click buttonEvents.competetionClicked");
		Assert.Equal("competetionInfo", Scene());
		// A logged-in player skips the info page and goes straight to the leaderboard.
		Do("prefs user_loggedin true");
		Reopen("GameScene");
		Do("click buttonEvents.competetionClicked");
		Assert.Equal("highScore", Scene());
	}

	[Fact]
	public void CompetitionInfoShowsTheServersTextAndLeadsOn()
	{
		Start("competetionInfo");
		// The content starts empty and fills only once info.php answers, so the test waits up to 2
		// s for it.
		Assert.True(WaitFor(() => Text("content") != "", 2));
		Assert.StartsWith("Run as far as you can", Text("content"));
		Do("click competetionInfo.nextClicked");
		Assert.Equal("Disclaimr", Scene());
		Reopen("competetionInfo");
		Do("click competetionInfo.backClicked");
		Assert.Equal("GameScene", Scene());
	}

	[Fact]
	public void TheDisclaimerLetsOnOnlyOnceAccepted()
	{
		Start("Disclaimr");
		// Next without accepting brings up the pop-up and keeps the player on the disclaimer.
		Do("click disclaimerScript.nextClicked");
		Assert.True(Shown("popUp"));
		Assert.Equal("Disclaimr", Scene());
		Do("click disclaimerScript.okCLick", "click disclaimerScript.iAccpetClicked");
		Assert.False(Shown("popUp"));
		Assert.True(Shown("tickObject"));
		// A second click on accept takes the tick away again and stores "false" in iAccept.
		Do("click disclaimerScript.iAccpetClicked");
		Assert.False(Shown("tickObject"));
		Assert.Equal("false", PlayerPrefs.GetString("iAccept"));
		Do("click disclaimerScript.iAccpetClicked", "click disclaimerScript.nextClicked");
		Assert.Equal("loginScene", Scene());
	}

	[Fact]
	public void RegisteringChecksTheFormThenLogsTheNewPlayerIn()
	{
		Start("registerScene");
		// An empty form is stopped first at invalidCity.
		Do("click registerScript.sumbitBtnClicked");
		Assert.True(Shown("invalidCity"));
		Do("type nameField Asha", "type cityField Moga", "type emailField asha@", "click registerScript.sumbitBtnClicked");
		Assert.False(Shown("invalidCity"));
		Assert.True(Shown("invalidEmail"));
		Do("type emailField asha@example.com", "type phoneNumberField 98765", "click registerScript.sumbitBtnClicked");
		Assert.False(Shown("invalidEmail"));
		Assert.True(Shown("invalidPhoneNumber"));
		// GameScore 250 is sent as the new player's score; the server is fresh, so the id is "1".
		Do("type phoneNumberField 9876543210", "prefs GameScore 250", "click registerScript.sumbitBtnClicked");
		Assert.True(WaitFor(() => Scene() == "highScore", 2));
		Assert.Equal("1", PlayerPrefs.GetString("user_id"));
		Assert.Equal("true", PlayerPrefs.GetString("user_loggedin"));
		Assert.True(WaitFor(() => Text("myScore") == "250", 2));

		// Same email with another phone: the server answers code 101, and the form shows its
		// pop-up without leaving the scene.
		Start("registerScene");
		Do("type nameField Asha", "type cityField Moga", "type emailField asha@example.com", "type phoneNumberField 1234567890", "click registerScript.sumbitBtnClicked");
		Assert.True(WaitFor(() => Shown("checkPopUp"), 2));
		Assert.Equal("USER ALREADY RESGISTERED. ", Text("popUpText"));
		Assert.Equal("registerScene", Scene());
	}

	[Fact]
	public void LoggingInChecksTheFieldsAndTheServersAnswer()
	{
		Register("asha", 100);
		Start("loginScene");
		// Empty fields, then an email without @, then a nine-digit phone are each rejected before
		// anything is sent.
		Do("click login.submitClicked");
		Assert.True(Shown("emptyData"));
		Do("type email_field asha.example.com", "click login.submitClicked");
		Assert.True(Shown("invalidEmail"));
		Do("type email_field asha@example.com", "type phoneNumber_Field 987654321", "click login.submitClicked");
		Assert.False(Shown("invalidEmail"));
		Assert.True(Shown("invalidPhoneNumber"));

		// With GAME_SERVER cleared the request fails at once; one frame ("wait 0") is enough for
		// the pop-up with the host error and for the indicator to be switched off.
		Environment.SetEnvironmentVariable("GAME_SERVER", null);
		Do("type phoneNumber_Field 9876543210", "click login.submitClicked", "wait 0");
		Assert.True(Shown("checkPopUp"));
		Assert.Equal("Could not resolve host: api.example", Text("popUpContent"));
		Assert.Contains("[indicator] off", Log);
		Environment.SetEnvironmentVariable("GAME_SERVER", address);

		// An unregistered email gets the server's own 401 message in the pop-up, and the player
		// stays on the login scene.
		Do("click login.popUpClickedOk", "type email_field ravi@mail.example.info", "click login.submitClicked");
		Assert.True(WaitFor(() => Shown("checkPopUp"), 2));
		Assert.Equal("Email or phone number is not registered.", Text("popUpContent"));
		Assert.Equal("loginScene", Scene());
		// Two "[indicator] off" lines so far: one after the failed host, one after the 401 answer.
		Assert.Equal(2, Log.Split("[indicator] off").Length - 1);
		Do("click login.popUpClickedOk");
		Assert.False(Shown("checkPopUp"));

		// The server keeps the higher of 100 and 700, so the leaderboard then shows 700 for this
		// player.
		Do("prefs GameScore 700", "type email_field asha@example.com", "click login.submitClicked");
		Assert.True(WaitFor(() => Scene() == "highScore", 2));
		Assert.Equal("1", PlayerPrefs.GetString("user_id"));
		Assert.Contains("[indicator] off", Log);
		Assert.True(WaitFor(() => Text("myScore") == "700", 2));
	}

	[Fact]
	public void TheLeaderboardPagesThroughTheBestScores()
	{
		// Twelve players with scores 100 to 1200; player12 ranks first.
		for (int i = 1; i <= 12; i++) Register("player" + i, i * 100);
		Start("loginScene");
		Do("type email_field player5@example.com", "type phoneNumber_Field 9876543210", "click login.submitClicked");
		Assert.True(WaitFor(() => Scene() == "highScore", 2));
		Assert.True(WaitFor(() => Text("name1") != "" && Text("myRank") != "", 2));
		Assert.Equal(new[] { "player12", "1", "Moga", "1200" }, new[] { Text("name1"), Text("rank1"), Text("city1"), Text("score1") });
		// Nine rows per page: ranks 1 to 9 are player12 down to player4.
		Assert.Equal("player4", Text("name9"));
		// Seven players score above 500, so player5 is rank 8.
		Assert.Equal(new[] { "8", "player5", "500" }, new[] { Text("myRank"), Text("myName"), Text("myScore") });

		// The second page begins at rank 10 with player3 and ends at player1; the fourth row has
		// no player, so it reads null.
		Do("click leaderBoardScript.nextClicked");
		Assert.True(WaitFor(() => Text("name1") == "player3", 2));
		Assert.Equal("10", Text("rank1"));
		Assert.Equal("player1", Text("name3"));
		Assert.Null(Text("name4"));
		Assert.Equal("2/10", Text("pageCountText"));
		Do("click leaderBoardScript.previousClicked");
		Assert.True(WaitFor(() => Text("name1") == "player12", 2));
		Do("click leaderBoardScript.homeClicked");
		Assert.Equal("GameScene", Scene());
	}

	[Fact]
	public void WithoutTheServerTheLeaderboardOnlyLogs()
	{
		// Without a server both leaderboard requests fail: one logs "WWW error", the other "WWW
		// Error", and the rows stay empty.
		Environment.SetEnvironmentVariable("GAME_SERVER", null);
		Start("highScore");
		Do("wait 0.1");
		Assert.Contains("WWW error: Could not resolve host: scores.example", Log);
		Assert.Contains("WWW Error: Could not resolve host: scores.example", Log);
		Assert.Equal("", Text("name1"));
		Assert.Equal("highScore", Scene());
	}
}
