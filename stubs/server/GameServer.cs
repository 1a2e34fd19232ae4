// Stand-in for the game's online competition server (login.php, register.php, info.php,
// high_score.php, rank.php): serves the form posts the scripts send on 127.0.0.1, whatever host they
// name, keeps the players it is given in memory and answers the JSON the scripts read.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Web;

/// <summary>
/// Answers each request on a background task: the form body is parsed, Answer picks the reply by
/// the path's last segment under a lock on players, and the reply goes out as JSON, or as 404 with
/// an empty body for an unknown page. Register, login and rank replies sit under key "0"; ranks
/// order by score, then id.
/// </summary>
public class GameServer : IDisposable
{
	class Player
	{
		public int id, score;
		public string email, phone, name, city;
	}

	readonly HttpListener listener = new HttpListener();
	readonly List<Player> players = new List<Player>();

	public GameServer(int port)
	{
		listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
		listener.Start();
		Task.Run(Serve);
	}

	static void Main(string[] args)
	{
		int port = args.Length > 0 ? int.Parse(args[0]) : 8085;
		using (new GameServer(port))
		{
			Console.WriteLine("Game server on http://127.0.0.1:" + port + "/ (set GAME_SERVER to this address)");
			Thread.Sleep(Timeout.Infinite);
		}
	}

	public void Dispose() { listener.Close(); }

	async Task Serve()
	{
		while (listener.IsListening)
		{
			HttpListenerContext context;
			try { context = await listener.GetContextAsync(); }
			catch (Exception) { return; }
			NameValueCollection form;
			using (StreamReader reader = new StreamReader(context.Request.InputStream))
				form = HttpUtility.ParseQueryString(reader.ReadToEnd());
			object answer;
			lock (players) answer = Answer(Path.GetFileName(context.Request.Url.AbsolutePath), form);
			context.Response.StatusCode = answer == null ? 404 : 200;
			byte[] body = Encoding.UTF8.GetBytes(answer == null ? "" : JsonSerializer.Serialize(answer));
			context.Response.ContentType = "application/json";
			context.Response.OutputStream.Write(body, 0, body.Length);
			context.Response.Close();
		}
	}

	object Answer(string page, NameValueCollection form)
	{
		Player player = players.FirstOrDefault(p => p.email == form["email"]);
		switch (page)
		{
			case "register.php":
				if (player != null) return First(new { code = "101" });
				player = new Player { id = players.Count + 1, email = form["email"], phone = form["ph_no"], name = form["name"], city = form["city"], score = Score(form) };
				players.Add(player);
				return First(new { code = "200", user_id = player.id.ToString() });
			case "login.php":
				if (player == null || player.phone != form["ph_no"]) return First(new { code = "401", error = "Email or phone number is not registered." });
				player.score = Math.Max(player.score, Score(form));
				return First(new { code = "200", user_id = player.id.ToString() });
			case "info.php":
				return new { information = "Run as far as you can: the best scores of the week lead the competition. Register once with your email and phone, and your high score is sent each time you log in." };
			case "high_score.php":
				return new { score = Ranked().Select(Row).ToArray() };
			case "rank.php":
				Player me = players.FirstOrDefault(p => p.id.ToString() == form["user_id"]);
				return me == null ? First(new { error = "Unknown user." }) : First(Row(me));
		}
		return null;
	}

	static int Score(NameValueCollection form)
	{
		int score;
		return int.TryParse(form["score"], out score) ? score : 0;
	}

	static Dictionary<string, object> First(object entry) { return new Dictionary<string, object> { { "0", entry } }; }

	List<Player> Ranked() { return players.OrderByDescending(p => p.score).ThenBy(p => p.id).ToList(); }

	object Row(Player p)
	{
		return new { rank = (Ranked().IndexOf(p) + 1).ToString(), name = p.name, city = p.city, score = p.score.ToString() };
	}
}
