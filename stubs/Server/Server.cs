// Stand-in for the game's own HTTP server (score and achievement posts, rankings, cloud backup and restore, game init,
// purchases, promo pictures) and for the Facebook profile-picture host. The game's WWW reaches it as an HTTP proxy
// (http_proxy=http://127.0.0.1:PORT): requests carry absolute URLs and are routed by path (and host where paths are shared).
// Field names, server URLs and the hash secret are read from the game data (BaseValue_S.xml).
// Start: dotnet run --project stubs/Server -- [--port N] [--data DIR] [--xml DIR] [--version X.Y.Z] [--photon N]
// (--photon: the port of the Photon relay in Relay.cs; by default the next port after --port, or a free one with --port 0)
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using System.Xml;

public static class Server
{
	public class Stat
	{
		public int Total;
		public long Time;
		public Dictionary<long, int> Days = new Dictionary<long, int>();
	}

	public class Player
	{
		public int UID;
		public string UDID = "";
		public string Name = "";
		public int Car;
		public int Deduct;
		public Dictionary<string, Stat> Stats = new Dictionary<string, Stat>();
	}

	public class Promo
	{
		public int ID, Visible, ADVPos0, ADVPos1, ADVPos2;
		public string PIC_NAME = "", PIC_LNK = "", LNK_GP = "", LNK_IOS = "", LNK_AMZ = "";
	}

	public class State
	{
		public string Version;
		public string[] ShareTexts = { "", "", "", "" };
		public int NextUID = 1;
		public Dictionary<int, Player> Players = new Dictionary<int, Player>();
		public Dictionary<string, string> Backups = new Dictionary<string, string>();
		public List<Dictionary<string, string>> AddedCoins = new List<Dictionary<string, string>>();
		public List<Dictionary<string, string>> Purchases = new List<Dictionary<string, string>>();
		public int GpicVer = 1;
		public List<Promo> Gpic = new List<Promo>();
	}

	static readonly JsonSerializerOptions g_json = new JsonSerializerOptions { IncludeFields = true, WriteIndented = true };
	static Dictionary<int, string> g_S = new Dictionary<int, string>();
	static State g_state = new State();
	static string g_statePath;
	static List<(string host, string path, Func<Dictionary<string, string>, string> fn)> g_routes = new List<(string, string, Func<Dictionary<string, string>, string>)>();

	static string S(int n) { return g_S.TryGetValue(n, out string s) ? s : ""; }

	public static async Task Main(string[] args)
	{
		int port = 8080, photon = -1;
		string xmlDir = null;
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			switch (args[i])
			{
				case "--port": port = int.Parse(args[i + 1]); break;
				case "--data": g_statePath = Path.Combine(args[i + 1], "state.json"); break;
				case "--xml": xmlDir = args[i + 1]; break;
				case "--version": g_state.Version = args[i + 1]; break;
				case "--photon": photon = int.Parse(args[i + 1]); break;
			}
		}
		string version = g_state.Version;
		if (g_statePath != null && File.Exists(g_statePath))
			g_state = JsonSerializer.Deserialize<State>(File.ReadAllText(g_statePath), g_json);
		if (version != null)
			g_state.Version = version;
		Load_BaseValue_S(xmlDir ?? Find_Xml_Dir());

		Route(S(184), PostScoreT3);
		Route(S(186), PostAddCoins);
		Route(S(187), PostPurchased);
		Route(S(188), PostIndiv);
		Route(S(189), Post_GameInit);
		Route(S(191), GetIndvDailyTotal);
		Route("http://www.wellador.example/app_db/aircombatracing/gpic.php", GetPic);
		Route("http://www.gamestudio.example/app_db/aircombatracing/dataBackup.php", Cloud_Backup);
		Route("http://www.gamestudio.example/app_db/aircombatracing/dataRestore.php", Cloud_Restore);

		TcpListener listener = new TcpListener(IPAddress.Loopback, port);
		listener.Start();
		Console.WriteLine("listening on 127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
		Console.Out.Flush();
		Save();
		Console.WriteLine("photon on 127.0.0.1:" + Relay.Start(photon >= 0 ? photon : port == 0 ? 0 : port + 1));
		Console.Out.Flush();
		while (true)
		{
			TcpClient client = await listener.AcceptTcpClientAsync();
			_ = Task.Run(() => Serve(client));
		}
	}

	static string Find_Xml_Dir()
	{
		foreach (string start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
		{
			for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent)
			{
				string p = Path.Combine(d.FullName, "src", "Resources", "xml");
				if (File.Exists(Path.Combine(p, "BaseValue_S.xml")))
					return p;
			}
		}
		throw new FileNotFoundException("src/Resources/xml/BaseValue_S.xml not found; give --xml DIR");
	}

	static void Load_BaseValue_S(string dir)
	{
		XmlDocument doc = new XmlDocument();
		doc.Load(Path.Combine(dir, "BaseValue_S.xml"));
		foreach (XmlNode n in doc.DocumentElement.ChildNodes)
		{
			if (n is XmlElement e && e.HasAttribute("ID"))
				g_S[int.Parse(e.GetAttribute("ID"))] = e.GetAttribute("Value");
		}
	}

	static void Route(string url, Func<Dictionary<string, string>, string> fn)
	{
		if (Uri.TryCreate(url, UriKind.Absolute, out Uri u))
			g_routes.Add((u.Host.ToLowerInvariant(), u.AbsolutePath, fn));
	}

	static void Save()
	{
		if (g_statePath != null)
			File.WriteAllText(g_statePath, JsonSerializer.Serialize(g_state, g_json));
	}

	//------------------------------------------------------------------ HTTP/1.1 (proxy-form or origin-form request lines)
	static string ReadLine(Stream s)
	{
		List<byte> b = new List<byte>();
		int c;
		while ((c = s.ReadByte()) >= 0 && c != '\n')
			b.Add((byte)c);
		if (c < 0 && b.Count == 0)
			return null;
		return Encoding.ASCII.GetString(b.ToArray()).TrimEnd('\r');
	}

	static async Task Serve(TcpClient client)
	{
		using (client)
		{
			try
			{
				Stream s = new BufferedStream(client.GetStream());
				while (true)
				{
					string line = ReadLine(s);
					if (line == null)
						return;
					if (line == "")
						continue;
					string[] req = line.Split(' ');
					Dictionary<string, string> head = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
					for (string h = ReadLine(s); !string.IsNullOrEmpty(h); h = ReadLine(s))
					{
						int k = h.IndexOf(':');
						if (k > 0)
							head[h.Substring(0, k).Trim()] = h.Substring(k + 1).Trim();
					}
					if (head.TryGetValue("Expect", out string ex) && ex.StartsWith("100", StringComparison.Ordinal))
					{
						await s.WriteAsync(Encoding.ASCII.GetBytes("HTTP/1.1 100 Continue\r\n\r\n"));
						await s.FlushAsync();
					}
					// Only a body announced by Content-Length is read here; a request sent with
					// chunked transfer coding, which an HTTP/1.1 server must accept, is not
					// decoded in this stub.
					byte[] body = new byte[head.TryGetValue("Content-Length", out string cl) ? int.Parse(cl) : 0];
					for (int got = 0, r; got < body.Length; got += r)
					{
						if ((r = await s.ReadAsync(body, got, body.Length - got)) <= 0)
							return;
					}
					string target = req[1].StartsWith("http://", StringComparison.OrdinalIgnoreCase) ? req[1] : "http://" + head.GetValueOrDefault("Host", "localhost") + req[1];
					(int code, string type, byte[] data) = Handle(new Uri(target), Encoding.UTF8.GetString(body));
					bool close = req[2] == "HTTP/1.0" || head.GetValueOrDefault("Connection", "").Equals("close", StringComparison.OrdinalIgnoreCase);
					string status = code == 200 ? "200 OK" : code == 404 ? "404 Not Found" : "500 Internal Server Error";
					await s.WriteAsync(Encoding.ASCII.GetBytes("HTTP/1.1 " + status + "\r\nContent-Type: " + type + "\r\nContent-Length: " + data.Length + "\r\nConnection: " + (close ? "close" : "keep-alive") + "\r\n\r\n"));
					await s.WriteAsync(data);
					await s.FlushAsync();
					if (close)
						return;
				}
			}
			catch (Exception)
			{
			}
		}
	}

	static (int, string, byte[]) Handle(Uri u, string body)
	{
		string host = u.Host.ToLowerInvariant();
		// In this stub every graph.facebook.com request whose path ends in /picture gets the same
		// blank white 200x200 PNG, whatever user or size it names, unlike Facebook, which serves
		// that user's profile picture.
		if (host == "graph.facebook.com" && u.AbsolutePath.EndsWith("/picture", StringComparison.Ordinal))
			return (200, "image/png", Blank_Png(200, 200));
		lock (g_state)
		{
			if (g_state.Gpic.Any(p => Uri.TryCreate(p.PIC_LNK, UriKind.Absolute, out Uri l) && l.Host.ToLowerInvariant() == host && l.AbsolutePath == u.AbsolutePath))
				return (200, "image/png", Blank_Png(128, 128));
			var found = g_routes.Where(r => r.path == u.AbsolutePath).ToList();
			if (found.Count > 1)
				found = found.Where(r => r.host == host).ToList();
			if (found.Count == 0)
				return (404, "text/plain", new byte[0]);
			Dictionary<string, string> form = Parse_Form(u.Query.TrimStart('?'));
			foreach (var kv in Parse_Form(body))
				form[kv.Key] = kv.Value;
			try
			{
				return (200, "text/plain; charset=utf-8", Encoding.UTF8.GetBytes(found[0].fn(form)));
			}
			catch (Exception e)
			{
				Console.Error.WriteLine(e);
				return (500, "text/plain", new byte[0]);
			}
		}
	}

	static Dictionary<string, string> Parse_Form(string s)
	{
		Dictionary<string, string> f = new Dictionary<string, string>();
		foreach (string kv in s.Split('&', StringSplitOptions.RemoveEmptyEntries))
		{
			string[] p = kv.Split('=', 2);
			f[Uri.UnescapeDataString(p[0].Replace('+', ' '))] = p.Length > 1 ? Uri.UnescapeDataString(p[1].Replace('+', ' ')) : "";
		}
		return f;
	}

	//------------------------------------------------------------------ the game's requests
	static string F(Dictionary<string, string> f, string key) { return f.TryGetValue(key, out string v) ? v : ""; }

	static int I(Dictionary<string, string> f, string key) { int.TryParse(F(f, key), out int n); return n; }

	static long Now() { return DateTimeOffset.UtcNow.ToUnixTimeSeconds(); }

	// the client's Md5Sum: SHA-256 of the ASCII bytes of the fields joined with the secret S[235], lower-case hex
	static bool Hash_Ok(Dictionary<string, string> f, string hashField, params string[] fields)
	{
		string input = string.Concat(fields.Select(k => F(f, k))) + S(235);
		string hash = Convert.ToHexString(SHA256.HashData(Encoding.ASCII.GetBytes(input))).ToLowerInvariant();
		return F(f, hashField).ToLowerInvariant() == hash;
	}

	static Player Find_Player(Dictionary<string, string> f, bool create)
	{
		if (g_state.Players.TryGetValue(I(f, S(93)), out Player p))
			return p;
		p = g_state.Players.Values.FirstOrDefault(q => q.UDID != "" && q.UDID == F(f, S(94)));
		if (p != null || !create)
			return p;
		p = new Player { UID = g_state.NextUID++, UDID = F(f, S(94)) };
		g_state.Players[p.UID] = p;
		return p;
	}

	// the client's day: it starts at 16:00 UTC (its server time + 28800 s, cut at whole days)
	static long Day_Start(long t) { return t - (t + 28800) % 86400; }

	// a ranking name is a span prefix and a stat: "TX"/"A_X" all time (the posted total), "DX"/"D_X" today,
	// "W_X"/"M_X"/"Y_X" the daily values of the last 7/30/365 days summed; stats match without case ("TGift" = "gift")
	static (string, int) Col(string t)
	{
		if (t.Length > 2 && t[1] == '_' && "DWMYA".IndexOf(t[0]) >= 0)
			return (t.Substring(2).ToLowerInvariant(), new[] { 1, 7, 30, 365, 0 }["DWMYA".IndexOf(t[0])]);
		if (t.Length > 1 && (t[0] == 'T' || t[0] == 'D') && char.IsUpper(t[1]))
			return (t.Substring(1).ToLowerInvariant(), t[0] == 'D' ? 1 : 0);
		return (t.ToLowerInvariant(), 0);
	}

	static Stat Stat_Of(Player p, string name)
	{
		string key = Col(name).Item1;
		if (!p.Stats.TryGetValue(key, out Stat st))
			p.Stats[key] = st = new Stat();
		st.Time = Now();
		return st;
	}

	static string Clean(string s) { return s.Replace('\t', ' ').Replace('\n', ' ').Replace('\r', ' '); }

	static string PostScoreT3(Dictionary<string, string> f)
	{
		if (!Hash_Ok(f, S(146), S(93), S(95), S(155), S(156), S(157)))
			return "error";
		Player p = Find_Player(f, true);
		p.Name = Clean(F(f, S(95)));
		p.Car = I(f, S(157));
		Stat_Of(p, S(155)).Total = I(f, S(155));
		Stat_Of(p, S(156)).Days[Day_Start(Now())] = I(f, S(156));
		Save();
		return p.UID == I(f, S(93)) ? "done0" : "done1_" + p.UID;
	}

	// type t ("TScenes", "gift") stores the total and today's value of stat Col(t)
	static string PostIndiv(Dictionary<string, string> f)
	{
		if (!Hash_Ok(f, S(146), S(93), S(95), S(132), S(144), S(145)))
			return "error";
		Player p = Find_Player(f, true);
		p.Name = Clean(F(f, S(95)));
		Stat st = Stat_Of(p, F(f, S(132)));
		st.Total = I(f, S(144));
		st.Days[Day_Start(Now())] = I(f, S(145));
		Save();
		return "done0_" + p.UID;
	}

	static Dictionary<string, string> Record(Dictionary<string, string> f, params int[] fields)
	{
		Dictionary<string, string> r = fields.ToDictionary(n => S(n), n => F(f, S(n)));
		r["Time"] = Now().ToString(CultureInfo.InvariantCulture);
		return r;
	}

	static string PostAddCoins(Dictionary<string, string> f)
	{
		if (!Hash_Ok(f, S(146), S(96)))
			return "error";
		g_state.AddedCoins.Add(Record(f, 93, 94, 95, 96, 97));
		Save();
		return "done";
	}

	static string PostPurchased(Dictionary<string, string> f)
	{
		if (!Hash_Ok(f, S(146), S(98)))
			return "error";
		g_state.Purchases.Add(Record(f, 93, 94, 98, 99, 100, 97, 101));
		Save();
		return "done";
	}

	static int[] Ver(string v)
	{
		string[] a = (v ?? "").Split('.');
		int[] n = new int[3];
		for (int i = 0; i < 3; i++)
		{
			if (i >= a.Length || !int.TryParse(a[i], out n[i]))
				return null;
		}
		return n;
	}

	static bool Newer(string server, string client)
	{
		int[] s = Ver(server), c = Ver(client);
		return s != null && c != null && s[0] * 10000 + s[1] * 100 + s[2] > c[0] * 10000 + c[1] * 100 + c[2];
	}

	// PassInit<0 known UID|1 other UID>_<server time>_<version>_<UID>_<4 share texts>_<coins to deduct>__<"upgrade"|"ok">
	static string Post_GameInit(Dictionary<string, string> f)
	{
		if (!Hash_Ok(f, S(146), S(94), S(93), S(97), S(136), S(137), S(138), S(139), S(140), S(141), S(142), S(143)))
			return "error";
		Player p = Find_Player(f, false);
		int uid = p == null ? 0 : p.UID;
		string client = F(f, S(136));
		string ver = g_state.Version ?? client;
		int deduct = p == null ? 0 : p.Deduct;
		if (p != null)
			p.Deduct = 0;
		Save();
		IEnumerable<string> share = Enumerable.Range(0, 4).Select(i => i < g_state.ShareTexts.Length ? Clean(g_state.ShareTexts[i] ?? "").Replace('_', ' ') : "");
		return "PassInit" + (uid == I(f, S(93)) ? "0" : "1") + "_" + Now() + "_" + ver + "_" + uid + "_" + string.Join("_", share)
			+ "_" + deduct + "__" + (Newer(ver, client) ? "upgrade" : "ok");
	}

	// rows "name\tscore\tcar\n" of the stat and span named by Type (see Col), best first, at most `limit`;
	// the spans count from the day start the client sends (BaseTimeStart)
	static string GetIndvDailyTotal(Dictionary<string, string> f)
	{
		(string key, int days) = Col(F(f, S(132)));
		long from = I(f, S(135)) - (days - 1) * 86400L;
		int limit = I(f, S(130)) > 0 ? I(f, S(130)) : 10;
		var rows = new List<(Player p, int value, long time)>();
		foreach (Player p in g_state.Players.Values)
		{
			if (!p.Stats.TryGetValue(key, out Stat st))
				continue;
			var inSpan = st.Days.Where(d => d.Key >= from).ToList();
			if (days == 0 || inSpan.Count > 0)
				rows.Add((p, days == 0 ? st.Total : inSpan.Sum(d => d.Value), st.Time));
		}
		if (rows.Count == 0)
			return "Empty";
		return string.Concat(rows.OrderByDescending(r => r.value).ThenBy(r => r.time).Take(limit)
			.Select(r => r.p.Name + "\t" + r.value + "\t" + r.p.Car + "\n"));
	}

	static string Cloud_Backup(Dictionary<string, string> f)
	{
		string id = F(f, "FBID");
		if (id == "" || !Hash_Ok(f, "hash", "FBID", "datainfo"))
			return "error";
		bool had = g_state.Backups.ContainsKey(id);
		g_state.Backups[id] = F(f, "datainfo");
		Save();
		return had ? "001P" : "000P";
	}

	static string Cloud_Restore(Dictionary<string, string> f)
	{
		string id = F(f, "FBID");
		if (!Hash_Ok(f, "hash", "FBID"))
			return "error";
		return g_state.Backups.TryGetValue(id, out string data) ? "Done0%" + id + "%" + data : "Done1";
	}

	// NEWGP_<ver>@<GPIC><ADV>..</ADV></GPIC> when the stored promo list is newer than the client's VerID, else nothing
	static string GetPic(Dictionary<string, string> f)
	{
		if (g_state.GpicVer <= I(f, "VerID"))
			return "";
		StringBuilder sb = new StringBuilder("NEWGP_" + g_state.GpicVer + "@<GPIC>");
		foreach (Promo p in g_state.Gpic)
		{
			sb.Append("<ADV><ID>" + p.ID + "</ID><Visible>" + p.Visible + "</Visible><ADVPos0>" + p.ADVPos0 + "</ADVPos0><ADVPos1>" + p.ADVPos1
				+ "</ADVPos1><ADVPos2>" + p.ADVPos2 + "</ADVPos2>");
			foreach (var kv in new[] { ("PIC_NAME", p.PIC_NAME), ("PIC_LNK", p.PIC_LNK), ("LNK_GP", p.LNK_GP), ("LNK_IOS", p.LNK_IOS), ("LNK_AMZ", p.LNK_AMZ) })
				sb.Append("<" + kv.Item1 + ">" + SecurityElement.Escape(kv.Item2 ?? "").Replace("@", "%40") + "</" + kv.Item1 + ">");
			sb.Append("</ADV>");
		}
		return sb.Append("</GPIC>").ToString();
	}

	//------------------------------------------------------------------ blank (white) RGBA PNG
	static byte[] Blank_Png(int w, int h)
	{
		MemoryStream raw = new MemoryStream();
		using (ZLibStream z = new ZLibStream(raw, CompressionLevel.Optimal, true))
		{
			byte[] row = Enumerable.Repeat((byte)255, 1 + w * 4).ToArray();
			row[0] = 0;
			for (int y = 0; y < h; y++)
				z.Write(row);
		}
		MemoryStream png = new MemoryStream();
		png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
		byte[] ihdr = new byte[13];
		BE(ihdr, 0, (uint)w);
		BE(ihdr, 4, (uint)h);
		ihdr[8] = 8;
		ihdr[9] = 6;
		Chunk(png, "IHDR", ihdr);
		Chunk(png, "IDAT", raw.ToArray());
		Chunk(png, "IEND", new byte[0]);
		return png.ToArray();
	}

	static void BE(byte[] b, int at, uint v)
	{
		b[at] = (byte)(v >> 24);
		b[at + 1] = (byte)(v >> 16);
		b[at + 2] = (byte)(v >> 8);
		b[at + 3] = (byte)v;
	}

	static void Chunk(Stream s, string type, byte[] data)
	{
		byte[] b = new byte[12 + data.Length];
		BE(b, 0, (uint)data.Length);
		Encoding.ASCII.GetBytes(type, 0, 4, b, 4);
		data.CopyTo(b, 8);
		uint crc = 0xFFFFFFFF;
		for (int i = 4; i < 8 + data.Length; i++)
		{
			crc ^= b[i];
			for (int k = 0; k < 8; k++)
				crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
		}
		BE(b, 8 + data.Length, ~crc);
		s.Write(b);
	}
}
