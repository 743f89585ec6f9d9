// The leaderboard: HighscoreManager against the stand-in server, rows filled by CanvasLeadboardControl.
using System;
using System.Net.Http;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test gets its own server, a three-row board wired to a HighscoreManager, and one entry for
/// Ann with 500 already on the server.
/// </summary>
public class LeaderboardTests : SceneTest, IDisposable
{
	readonly LeaderboardServer server;
	readonly HighscoreManager scores;
	readonly LeadboardScore[] rows = new LeadboardScore[3];

	public LeaderboardTests()
	{
		// Binding to port 0 makes the system pick a free port, which is read and then released so
		// that the leaderboard server can listen on it.
		var free = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
		free.Start();
		int port = ((System.Net.IPEndPoint)free.LocalEndpoint).Port;
		free.Stop();
		server = new LeaderboardServer(port);

		GameObject board = new GameObject("Board");
		// Each row gets three Text components on one object for rank, name and score, a "Frame"
		// child that marks the player's own row, an Animator, and an icon.
		for (int n = 0; n < 3; n++)
		{
			GameObject row = LevelScene.Child("Row" + n, board, Vector3.zero);
			rows[n] = row.AddComponent<LeadboardScore>();
			rows[n].rank = row.AddComponent<Text>();
			rows[n].labelName = row.AddComponent<Text>();
			rows[n].labelScore = row.AddComponent<Text>();
			rows[n].thisplayerframe = LevelScene.Child("Frame", row, Vector3.zero);
			row.AddComponent<Animator>();
			rows[n].icon = row.AddComponent<LiveIconAnimScript>();
		}
		board.AddComponent<CanvasLeadboardControl>().rows = rows;
		scores = Add<HighscoreManager>("Leaderboard");
		scores.callback = board;
		scores.leaderboardUrl = server.Url;
		// One frame runs before Ann is added, so the board starts out empty and is only filled by
		// a download.
		Step();
		Get("add-json/g-ann/500/2/Ann");
	}

	/// <summary>
	/// A blocking GET on the server's "c/" paths, used to seed and inspect it directly, not through
	/// the HighscoreManager.
	/// </summary>
	string Get(string path) { return new HttpClient().GetStringAsync(server.Url + "c/" + path).Result; }

	/// <summary>
	/// Gives e.g. "1 Ann 500 False": rank, name, score and whether the player's frame is shown.
	/// </summary>
	string Row(int n)
	{
		LeadboardScore r = rows[n];
		return r.rank.text + " " + r.labelName.text + " " + r.labelScore.text + " " + r.thisplayerframe.activeSelf;
	}

	// Steps frames while the real HTTP requests run.
	static void Until(Func<bool> done, int frames = 300)
	{
		// Each frame sleeps 10 ms so that the HTTP tasks can finish. The assertion only fires for
		// the default 300 frames, so Until(() => false, 30) is a plain wait of 30 frames, about
		// 300 ms.
		for (int n = 0; n < frames && !done(); n++) { Step(); Thread.Sleep(10); }
		Assert.True(frames < 300 || done());
	}

	[Fact]
	public void NamedHighScoreIsUploadedTheBoardFillsTheRowsAndDeleteRemovesThePlayer()
	{
		GameInformation.PlayerName = "Bob";
		GameInformation.GUID = "g-bob";
		GameInformation.PlayersPlaySelected = 3;
		GameInformation.Score = 120;
		Assert.True(scores.updateHighscoreIfNeeded());
		Assert.Equal(120, GameInformation.HighScore);
		Until(() => rows[1].labelName.text == "Bob");
		// Ann's 500 outranks Bob's 120, and the third row is hidden because the server holds only
		// two entries.
		Assert.Equal("1 Ann 500 False", Row(0));
		Assert.Equal("2 Bob 120 True", Row(1));
		Assert.Equal(3, rows[1].icon.characterId);
		Assert.False(rows[2].gameObject.activeSelf);
		// 120 is now the stored high score, so the same score is not uploaded again.
		Assert.False(scores.updateHighscoreIfNeeded());

		scores.deletePlayerNow();
		Until(() => !Get("json").Contains("g-bob"));
		scores.downloadHighscores(0);
		Until(() => !rows[1].gameObject.activeSelf);
		Assert.Equal("1 Ann 500 False", Row(0));
	}

	[Fact]
	public void UnnamedOrDebugPlayerIsNotUploadedAndOnlyDownloadsTheBoard()
	{
		Get("add-json/g-me/300/1/Me");
		GameInformation.GUID = "g-me";
		GameInformation.Score = 900;
		Assert.False(scores.updateHighscoreIfNeeded());
		Assert.Equal(900, GameInformation.HighScore);
		scores.updateHighscoreNow();
		// Uploaded, 900 would lead; the unnamed "player" never owns a row.
		Until(() => rows[1].labelName.text == "Me");
		Assert.Equal("2 Me 300 False", Row(1));

		GameInformation.PlayerName = GameInformation.DEBUG_PLAYERNAME;
		GameInformation.Score = 950;
		// The debug name still isn't uploaded, since Me keeps 300 rather than 950, but the row
		// with this GUID now gets the player's frame.
		Assert.True(scores.updateHighscoreIfNeeded());
		Until(() => rows[1].thisplayerframe.activeSelf);
		Assert.Equal("2 Me 300 True", Row(1));
	}

	[Fact]
	public void AnAnswerThatCannotBeReadLeavesTheRows()
	{
		scores.downloadHighscores(0);
		Until(() => rows[0].labelName.text == "Ann");
		string before = Row(0);
		// This address deletes Ann and answers a plain "OK"; the other one is not found.
		scores.leaderboardUrl = server.Url + "c/delete/g-ann?";
		scores.downloadHighscores(0);
		Until(() => !Get("json").Contains("g-ann"));
		scores.leaderboardUrl = server.Url + "none/";
		scores.downloadHighscores(0);
		// Gives the failing request 30 frames to be answered.
		Until(() => false, 30);
		// Ann's row stays as it was even though she was deleted from the server, because neither
		// answer could be read as a board.
		Assert.Equal(before, Row(0));
		Assert.True(rows[0].gameObject.activeSelf);
		Assert.False(rows[1].gameObject.activeSelf);
	}

	/// <summary>
	/// The server is stopped before the base scene is torn down.
	/// </summary>
	public new void Dispose()
	{
		server.Dispose();
		base.Dispose();
	}
}
