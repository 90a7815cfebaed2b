// Online ranking against the ranking server stand-in (stubs/RankingServer), run in this process on
// 127.0.0.1 at a free port: sign-up, upload, the list, refusals, and a server that is down.
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using BrateBex.Ranking.Prilevik.CommGame2Prilevik;
using UnityEngine;
using Xunit;

public class RankingTests
{
	const string RankingButton = "MenuImage/ui_main_Ranking00_e";
	const string YesLabel = "Background/ui_yes_button01_e";

	/// <summary>
	/// These settings point the game at the local test server on the given port.
	/// </summary>
	static string[] Address(int port) { return new[] { "ServerIp=127.0.0.1", "ServerPort=" + port }; }

	/// <summary>
	/// Port 0 lets the system pick a free port. The listener is stopped at once, so nothing listens
	/// there and connecting to it fails.
	/// </summary>
	static int ClosedPort()
	{
		TcpListener l = new TcpListener(IPAddress.Loopback, 0);
		l.Start();
		int port = ((IPEndPoint)l.LocalEndpoint).Port;
		l.Stop();
		return port;
	}

	static UserInfo User(string id) { UserInfo u = new UserInfo(); u.UserID = id; return u; }

	/// <summary>
	/// Returns the library's result code; every test treats 0 as success.
	/// </summary>
	static uint Upload(string id, uint level, uint point)
	{
		UserRankingInfo info = new UserRankingInfo();
		info.UserInfo = User(id);
		info.Level = level;
		info.Point = point;
		return SecondWorldWar.Instance.UpdateRankingData(info);
	}

	/// <summary>Main menu: ranking button, then Yes on the data-charge popup.</summary>
	static void OpenRanking()
	{
		Play.ClickOn(RankingButton);
		Play.ClickOn(YesLabel, "Label");
		Host.Wait(0.5f);
	}

	static void SignUp(string id)
	{
		Host.Type(id);
		Play.ClickOn(YesLabel, "Label");
		Host.Wait(0.5f);
	}

	/// <summary>
	/// Play.Drawn gives the first label with that text, so a missing row throws instead of
	/// returning a position.
	/// </summary>
	static float RowY(string text) { return Play.Drawn(text, "Label").Rect.y; }

	[Fact]
	public void FirstVisitSignsUpUploadsAndShowsTheRankingByScore()
	{
		using RankingServer server = new RankingServer(0);
		// The ranking is seeded through the library before the game starts. The two rows sit on
		// either side of the new player: level 30 ranks above level 0, and at level 0, 1800 points
		// rank above 5.
		SecondWorldWar.Instance.Initialize("127.0.0.1", server.Port, 2000);
		Assert.Equal(0u, Upload("general", 30, 0));
		Assert.Equal(0u, Upload("private", 0, 5));

		Play.Start(Address(server.Port));
		OpenRanking();
		Assert.Contains("Create ID", Play.Show());
		SignUp("pilot1");
		Host.Wait(0.5f);

		string shown = Play.Show();
		Assert.StartsWith("scene RankingScene", shown);
		Assert.Equal("pilot1", Play.SavedValue("UserID"));
		// The new player uploaded level 0 and 2*150 + 2*300 + 900 points for the starting items.
		Assert.NotNull(Play.Drawn("1800", "Label"));
		Assert.True(RowY("general") < RowY("pilot1") && RowY("pilot1") < RowY("private"), shown);
		// Rank numbers 1 to 3 run from top to bottom, in the same order as the names.
		Assert.True(RowY("1") < RowY("2") && RowY("2") < RowY("3"), shown);
		Assert.NotNull(Play.Drawn("Ranking/ui_Ranking_bg_MYRANK-10_00", "Button"));
	}

	[Fact]
	public void SignUpRefusesShortAndTakenIDs()
	{
		using RankingServer server = new RankingServer(0);
		SecondWorldWar.Instance.Initialize("127.0.0.1", server.Port, 2000);
		Assert.Equal(0u, SecondWorldWar.Instance.CreateUser(User("taken1")));

		Play.Start(Address(server.Port));
		OpenRanking();
		// "abc" has 3 characters, one fewer than the 4 required. After both refusals the scene is
		// still the main menu and UserID stays empty.
		SignUp("abc");
		Assert.Contains("The ID must be 4 to 45 characters long.", Play.Show());
		SignUp("taken1");
		Assert.Contains("This ID is already taken.", Play.Show());
		Assert.StartsWith("scene Mainmenu", Play.Show());
		Assert.Equal("", Play.SavedValue("UserID"));

		Play.ClickOn("Background/ui_cancel_button01_e", "Label");
		Host.Wait(0.5f);
		Assert.DoesNotContain("Create ID", Play.Show());
		Assert.NotNull(Play.Drawn(RankingButton, "Button"));
	}

	[Fact]
	public void LaterVisitGoesStraightToTheRanking()
	{
		using RankingServer server = new RankingServer(0);
		Play.Start();
		// A saved UserID skips the sign-up dialog and goes straight to the ranking, which shows
		// that name.
		Play.Restart(Address(server.Port).Concat(new[] { "UserID=veteran" }).ToArray());
		OpenRanking();
		Host.Wait(0.5f);
		Assert.StartsWith("scene RankingScene", Play.Show());
		Assert.NotNull(Play.Drawn("veteran", "Label"));
	}

	[Fact]
	public void ServerDownShowsCantConnectAndBackReturnsToTheMenu()
	{
		Play.Start();
		Play.Restart(Address(ClosedPort()).Concat(new[] { "UserID=veteran" }).ToArray());
		// Each of the four calls waits out the library's timeout: shortened from 10 s.
		typeof(GMain).GetField("m_SocketTimeout", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(GMain.GetInstance(), 200);
		OpenRanking();
		Host.Wait(0.5f);
		Assert.StartsWith("scene RankingScene", Play.Show());
		// The message ends with the numeric value of the can't-connect code.
		Assert.Contains("Network Can't Connect : " + (uint)ERR_CODE.ERR_NETWORK_CANT_CONNECT, Play.Show());

		Play.ClickOn("Background/ui_previous_button01_c");
		Assert.StartsWith("scene Mainmenu", Play.Show());
	}

	[Fact]
	public void LibraryCallsRoundTripAgainstTheStandIn()
	{
		using RankingServer server = new RankingServer(0);
		SecondWorldWar lib = SecondWorldWar.Instance;
		// Uninitialize first, because the singleton may still hold a connection from an earlier
		// test.
		lib.Uninitialize();
		Assert.Equal(0u, lib.Initialize("127.0.0.1", server.Port, 2000));

		bool exists = true;
		Assert.Equal(0u, lib.CheckUserID(User("alpha1"), ref exists));
		Assert.False(exists);
		Assert.Equal(0u, lib.CreateUser(User("alpha1")));
		Assert.Equal(0u, lib.CheckUserID(User("alpha1"), ref exists));
		Assert.True(exists);
		// CheckUserID reports false before the user exists and true after; a second CreateUser
		// with the same ID returns a nonzero code.
		Assert.NotEqual(0u, lib.CreateUser(User("alpha1")));

		Assert.Equal(0u, Upload("alpha1", 1, 10));
		Assert.Equal(0u, Upload("beta22", 0, 999));
		Assert.Equal(0u, Upload("gamma3", 1, 20));
		UserRankingInfo[] rows = null;
		Assert.Equal(0u, lib.GetRankingInfo(User("alpha1"), ref rows));
		// Rows order by level first, then by points within a level: gamma3 (1, 20) ranks above
		// alpha1 (1, 10), and beta22's 999 points at level 0 come last.
		Assert.Equal(new[] { "gamma3", "alpha1", "beta22" }, rows.Select(r => r.UserInfo.UserID));
		Assert.Equal(new uint[] { 1, 2, 3 }, rows.Select(r => r.Rank));
		Assert.Equal(new uint[] { 1, 1, 0 }, rows.Select(r => r.Level));
		Assert.Equal(new uint[] { 20, 10, 999 }, rows.Select(r => r.Point));
		lib.Uninitialize();
	}

	/// <summary>A server that answers every request on every connection with a hello whose result is a refusal, until the client resets.</summary>
	static void RefuseEachRequest(TcpClient client)
	{
		NetworkStream stream = client.GetStream();
		byte[] header = new byte[4];
		try
		{
			// Each request starts with a 4-byte header whose first two bytes give the body length,
			// high byte first: 0x00, 0x10 means 16 bytes. With throwOnEndOfStream false, a closed
			// connection makes a read return fewer bytes and ends the loop; a zero-length body
			// also ends it, because that read returns 0.
			while (stream.ReadAtLeast(header, 4, false) == 4 && stream.ReadAtLeast(new byte[(header[0] << 8) + header[1]], (header[0] << 8) + header[1], false) > 0)
			{
				HelloPacket refusal = new HelloPacket { m_resultCode = (uint)ERR_CODE.ERR_INVALID_PARAMETER_VALUE };
				refusal.PrepareSendBuffer();
				stream.Write(refusal.EncodedBuffer.Buffer, 0, refusal.EncodedBuffer.Size);
			}
		}
		catch (System.IO.IOException) { }
	}

	[Fact]
	public void AConnectionWhoseHelloIsRefusedIsNotUsedAgain()
	{
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		int connections = 0;
		new Thread(() =>
		{
			// Each accepted client is counted and served on its own background thread. Stop on the
			// listener ends the accept loop through one of the two exceptions caught.
			try { while (true) { TcpClient c = listener.AcceptTcpClient(); connections++; new Thread(() => RefuseEachRequest(c)) { IsBackground = true }.Start(); } }
			catch (System.Exception e) when (e is SocketException || e is System.InvalidOperationException) { }
		}) { IsBackground = true }.Start();
		SecondWorldWar lib = SecondWorldWar.Instance;
		lib.Uninitialize();
		lib.Initialize("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port, 2000);

		bool exists = false;
		// Both calls get the refusal code. Two connections show that the second call opened a new
		// connection rather than reuse the refused one.
		Assert.Equal((uint)ERR_CODE.ERR_INVALID_PARAMETER_VALUE, lib.CheckUserID(User("alpha1"), ref exists));
		Assert.Equal((uint)ERR_CODE.ERR_INVALID_PARAMETER_VALUE, lib.CheckUserID(User("alpha1"), ref exists));
		Assert.Equal(2, connections);
		lib.Uninitialize();
		listener.Stop();
	}

	[Fact]
	public void LibraryCallToAClosedPortGivesCantConnect()
	{
		SecondWorldWar lib = SecondWorldWar.Instance;
		lib.Uninitialize();
		// A 300 ms timeout keeps the failing call short.
		lib.Initialize("127.0.0.1", ClosedPort(), 300);
		bool exists = false;
		Assert.Equal((uint)ERR_CODE.ERR_NETWORK_CANT_CONNECT, lib.CheckUserID(User("alpha1"), ref exists));
		lib.Uninitialize();
	}
}
