/*
 * Stand-in for the game's server, which is not here: an HttpListener on 127.0.0.1 that answers
 * the paths the data controllers request with the JSON fields the data structs read. The app's
 * version and ad config come from its settings (server.json shipped beside it, or DATA_DIR's own);
 * users and their high-score records are what was posted, kept in DATA_DIR/server-store.json.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading.Tasks;

public class GameServer
{
	readonly HttpListener listener = new HttpListener();
	readonly JsonObject settings;
	readonly JsonObject store;
	readonly string storePath;

	public string Url { get; private set; }

	GameServer(string dataDir)
	{
		string own = Path.Combine(dataDir, "server.json");
		settings = JsonNode.Parse(File.ReadAllText(File.Exists(own) ? own : Path.Combine(AppContext.BaseDirectory, "server.json"))).AsObject();
		storePath = Path.Combine(dataDir, "server-store.json");
		store = File.Exists(storePath) ? JsonNode.Parse(File.ReadAllText(storePath)).AsObject()
			: new JsonObject { ["users"] = new JsonArray(), ["highscores"] = new JsonArray() };
	}

	/// <summary>An address at a port of 127.0.0.1 where nothing listens.</summary>
	public static string FreeAddress()
	{
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		return "http://127.0.0.1:" + port + "/";
	}

	/// <summary>Starts the server at a free port of 127.0.0.1, keeping its store in dataDir.</summary>
	public static GameServer Start(string dataDir)
	{
		GameServer server = new GameServer(dataDir);
		server.Url = FreeAddress();
		server.listener.Prefixes.Add(server.Url);
		server.listener.Start();
		Task.Run(server.Serve);
		return server;
	}

	public void Stop() { listener.Close(); }

	async Task Serve()
	{
		while (listener.IsListening)
		{
			HttpListenerContext context;
			try { context = await listener.GetContextAsync(); }
			catch (Exception) { return; }
			JsonNode answer;
			lock (store)
			{
				try { answer = Answer(context.Request); }
				catch (Exception) { answer = null; }
			}
			byte[] body = Encoding.UTF8.GetBytes(answer == null ? "" : answer.ToJsonString());
			context.Response.StatusCode = answer == null ? 404 : 200;
			context.Response.ContentType = "application/json";
			context.Response.OutputStream.Write(body, 0, body.Length);
			context.Response.Close();
		}
	}

	JsonArray Users { get { return store["users"].AsArray(); } }
	JsonArray Records { get { return store["highscores"].AsArray(); } }

	JsonNode Answer(HttpListenerRequest request)
	{
		string[] path = request.Url.AbsolutePath.Trim('/').Split('/');
		string arg = path.Length > 1 ? Uri.UnescapeDataString(path[1]) : null;
		JsonObject posted = request.HasEntityBody ? JsonNode.Parse(new StreamReader(request.InputStream).ReadToEnd()).AsObject() : null;
		switch (path[0])
		{
			case "getRefreshToken":
				return new JsonObject { ["id"] = 1, ["device_id"] = request.QueryString["device_id"] ?? "",
					["refresh_token"] = Guid.NewGuid().ToString("N"), ["expires"] = DateTime.UtcNow.AddHours(1).ToString("yyyy-MM-dd HH:mm:ss") };
			case "getplatformversion":
				return new JsonArray(Setting(arg, "version_no", "admobbannerkey", "admobfullscreenkey", "revmobkey", "startappappkey", "startappdevkey"));
			case "getadsconfig":
				return new JsonArray(Setting(arg, "banner_type", "fullscreen_type", "link_type", "popup_type"));
			case "createuser":
				posted["id"] = Users.Count + 1;
				Users.Add(posted);
				return Save(posted);
			case "userbyid":
				return WithRecords(Users.FirstOrDefault(u => (int)u["id"] == int.Parse(arg)));
			case "userbydeviceid":
				return WithRecords(Users.FirstOrDefault(u => (string)u["device_id"] == arg));
			case "updateHighScore":
				JsonObject best = Record(posted);
				best["score"] = Math.Max((int)best["score"], (int)posted["score"]);
				best["level_id"] = (int)posted["level_id"];
				best["total_play"] = (int)posted["total_play"];
				return Save(best);
			case "updateusertracking":
				JsonObject tracked = Record(posted);
				tracked["total_play"] = (int)posted["total_play"];
				tracked["daily_play"] = (int)posted["daily_play"];
				tracked["last_date_play"] = (string)posted["last_date_play"];
				return Save(tracked);
			case "getTopHighScoreWithModeID":
				return Top(r => (int)r["modeid"] == int.Parse(arg));
			case "tophighscore":
				return Top(r => true);
			default:
				return null;
		}
	}

	JsonObject Setting(string id, params string[] names)
	{
		JsonObject config = new JsonObject { ["id"] = int.Parse(id) };
		foreach (string name in names) config[name] = settings[name].DeepClone();
		return config;
	}

	// The user's record for the posted mode, made with score 0 when it has none.
	JsonObject Record(JsonObject posted)
	{
		int user = (int)posted["user_id"], mode = (int)posted["modeid"];
		JsonObject record = (JsonObject)Records.FirstOrDefault(r => (int)r["user_id"] == user && (int)r["modeid"] == mode);
		if (record != null) return record;
		record = new JsonObject { ["id"] = Records.Count + 1, ["user_id"] = user, ["score"] = 0, ["modeid"] = mode, ["level_id"] = 0,
			["total_play"] = 0, ["daily_play"] = 0, ["last_date_play"] = "" };
		Records.Add(record);
		return record;
	}

	JsonObject WithRecords(JsonNode user)
	{
		JsonObject copy = user.DeepClone().AsObject();
		copy["ownHighscore"] = new JsonArray(Records.Where(r => (int)r["user_id"] == (int)user["id"]).Select(r => r.DeepClone()).ToArray());
		return copy;
	}

	// Users with a record that counts, best score first.
	JsonArray Top(Func<JsonNode, bool> counts)
	{
		return new JsonArray(Users
			.Select(u => new { user = u, scores = Records.Where(r => (int)r["user_id"] == (int)u["id"] && counts(r)).Select(r => (int)r["score"]).ToList() })
			.Where(x => x.scores.Count > 0)
			.OrderByDescending(x => x.scores.Max())
			.Select(x => (JsonNode)WithRecords(x.user)).ToArray());
	}

	JsonNode Save(JsonObject answer)
	{
		File.WriteAllText(storePath, store.ToJsonString());
		return answer.DeepClone();
	}
}
