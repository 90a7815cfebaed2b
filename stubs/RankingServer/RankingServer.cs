// Stand-in for the game's ranking server (not the real server, which can't be had). It speaks the
// game's protocol through the project's own packet code (src/BrateBex, seen through
// InternalsVisibleTo): PacketFactory and ISmartStream decode each request, the packet classes'
// PrepareSendBuffer encodes the reply. Users and the ranking board live in memory only.
// Start: dotnet run --project stubs/RankingServer -- PORT   (listens on 127.0.0.1, default 50001;
// port 0 takes any free port, and the line printed at the start names it).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using BrateBex.Foundation.Network;
using BrateBex.Ranking.Prilevik.CommGame2Prilevik;

public sealed class RankingServer : IDisposable
{
	// A reply must fit the client's 1,200-byte receive buffer: 4 header bytes, 16 of the stream's
	// own header, then the packet's fields.
	const int ReplyLimit = 1200;

	readonly TcpListener m_listener;
	readonly HashSet<string> m_users = new HashSet<string>();
	readonly Dictionary<string, (uint Level, uint Point)> m_board = new Dictionary<string, (uint, uint)>();
	readonly List<TcpClient> m_clients = new List<TcpClient>();
	readonly object m_lock = new object();

	/// <summary>Where each request and its result are logged (the console program sets the console).</summary>
	public TextWriter Log = TextWriter.Null;

	/// <summary>The port it listens on (the one asked for, or the free one taken for 0).</summary>
	public int Port { get; }

	/// <summary>Starts listening on 127.0.0.1 at once; one thread accepts, one thread serves each connection.</summary>
	public RankingServer(int port)
	{
		m_listener = new TcpListener(IPAddress.Loopback, port);
		m_listener.Start();
		Port = ((IPEndPoint)m_listener.LocalEndpoint).Port;
		new Thread(AcceptLoop) { IsBackground = true, Name = "RankingServer accept" }.Start();
	}

	/// <summary>Stops listening and closes every open connection.</summary>
	public void Dispose()
	{
		m_listener.Stop();
		lock (m_lock)
		{
			foreach (TcpClient client in m_clients) client.Close();
			m_clients.Clear();
		}
	}

	void AcceptLoop()
	{
		while (true)
		{
			TcpClient client;
			try { client = m_listener.AcceptTcpClient(); }
			catch (Exception e) when (e is SocketException || e is ObjectDisposedException || e is InvalidOperationException) { return; }
			lock (m_lock) m_clients.Add(client);
			new Thread(() => Serve(client)) { IsBackground = true, Name = "RankingServer connection" }.Start();
		}
	}

	/// <summary>Reads the 4-byte header (body size, packet code) and the body, answers once, until the client closes.</summary>
	void Serve(TcpClient client)
	{
		try
		{
			NetworkStream stream = client.GetStream();
			byte[] header = new byte[4];
			while (ReadAll(stream, header))
			{
				byte[] body = new byte[(header[0] << 8) + header[1]];
				if (!ReadAll(stream, body)) break;
				SmartPacket reply = Answer((uint)((header[2] << 8) + header[3]), body);
				if (reply == null) break;
				reply.PrepareSendBuffer();
				stream.Write(reply.EncodedBuffer.Buffer, 0, reply.EncodedBuffer.Size);
				reply.Dispose();
			}
		}
		catch (Exception e)
		{
			// A broken or malformed request ends its connection only.
			Log.WriteLine("connection closed: " + e.Message);
		}
		finally
		{
			lock (m_lock) m_clients.Remove(client);
			client.Close();
		}
	}

	static bool ReadAll(NetworkStream stream, byte[] buffer)
	{
		for (int got = 0; got < buffer.Length; )
		{
			int n = stream.Read(buffer, got, buffer.Length - got);
			if (n == 0) return false;
			got += n;
		}
		return true;
	}

	/// <summary>Decodes a request with the game's own packet classes and builds its reply; null for an unknown code.</summary>
	SmartPacket Answer(uint code, byte[] body)
	{
		ISmartStream input = new ISmartStream();
		SmartPacket request = null;
		try
		{
			uint read = 0;
			if (!input.SetBuffer(body, ref read)) return null;
			request = (SmartPacket)PacketFactory.Instance.CreateSmartPacket(code);
			if (request == null || !request.DoDecoding(ref input)) return null;
			lock (m_lock) return Reply(request);
		}
		finally
		{
			if (request != null) request.Dispose();
			input.Dispose();
		}
	}

	SmartPacket Reply(SmartPacket request)
	{
		if (request is HelloPacket hello)
		{
			Log.WriteLine("Hello " + hello.m_ver1 + "." + hello.m_ver2 + "." + hello.m_ver3 + "." + hello.m_ver4);
			return new HelloPacket { m_ver1 = hello.m_ver1, m_ver2 = hello.m_ver2, m_ver3 = hello.m_ver3, m_ver4 = hello.m_ver4 };
		}
		if (request is CheckUserIDPacket check)
		{
			bool exists = m_users.Contains(check.m_userID);
			Log.WriteLine("CheckUserID " + check.m_userID + ": " + (exists ? "taken" : "free"));
			return new CheckUserIDPacket { m_userID = check.m_userID, m_isExist = (byte)(exists ? 1 : 0) };
		}
		if (request is CreateUserPacket create)
		{
			bool added = m_users.Add(create.m_userID);
			Log.WriteLine("CreateUser " + create.m_userID + ": " + (added ? "created" : "taken"));
			return new CreateUserPacket { m_userID = create.m_userID, m_resultCode = added ? 0u : (uint)ERR_CODE.ERR_INVALID_PARAMETER_VALUE };
		}
		if (request is UpdateScorePacket update)
		{
			m_board[update.m_userID] = (update.m_level, update.m_point);
			Log.WriteLine("UpdateScore " + update.m_userID + ": level " + update.m_level + ", point " + update.m_point);
			return new UpdateScoreResPacket();
		}
		if (request is RankingReqPacket ranking)
		{
			UserRankingInfo[] rows = Board();
			Log.WriteLine("RankingReq " + ranking.m_userID + ": " + rows.Length + " rows");
			return new RankingResPacket { m_infos = rows };
		}
		return null;
	}

	/// <summary>The board by score = (level &lt;&lt; 32) + point, highest first, ranks from 1, as many rows as fit a reply.</summary>
	UserRankingInfo[] Board()
	{
		List<UserRankingInfo> rows = new List<UserRankingInfo>();
		int size = 4 + 16 + 4 + 1;
		foreach (var row in m_board.OrderByDescending(r => ((ulong)r.Value.Level << 32) + r.Value.Point).ThenBy(r => r.Key, StringComparer.Ordinal))
		{
			size += 4 + 2 + row.Key.Length + 4 + 4;
			if (size > ReplyLimit || rows.Count == byte.MaxValue) break;
			UserRankingInfo info = new UserRankingInfo();
			info.Rank = (uint)rows.Count + 1;
			info.UserInfo = new UserInfo();
			info.UserInfo.UserID = row.Key;
			info.Level = row.Value.Level;
			info.Point = row.Value.Point;
			rows.Add(info);
		}
		return rows.ToArray();
	}
}

static class Program
{
	static int Main(string[] args)
	{
		int port = args.Length > 0 ? int.Parse(args[0]) : 50001;
		using (RankingServer server = new RankingServer(port))
		{
			server.Log = Console.Out;
			Console.WriteLine("RankingServer (stand-in) listening on 127.0.0.1:" + server.Port);
			Thread.Sleep(Timeout.Infinite);
		}
		return 0;
	}
}
