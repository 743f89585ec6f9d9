// Stand-in of the leaderboard server that HighscoreManager talks to, on 127.0.0.1. Under any code
// in the path's first segment it answers:
//   add-json/{name}/{score}/{seconds}/{text}  keeps the best score of each name, answers the board
//   delete/{name}                             removes that name
//   json                                      the board, best score first:
//   {"dreamlo":{"leaderboard":{"entry":[{"name","score","seconds","text","date"},...]}}}
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

public class LeaderboardServer : IDisposable
{
	class Entry
	{
		public string name { get; set; }
		public int score { get; set; }
		public int seconds { get; set; }
		public string text { get; set; }
		public string date { get; set; }
	}

	readonly Dictionary<string, Entry> entries = new Dictionary<string, Entry>();
	readonly HttpListener listener = new HttpListener();

	/// <summary>The address to give HighscoreManager, ending in a slash.</summary>
	public string Url { get; }

	public LeaderboardServer(int port)
	{
		Url = string.Format("http://127.0.0.1:{0}/", port);
		listener.Prefixes.Add(Url);
		listener.Start();
		Task.Run(Serve);
	}

	async Task Serve()
	{
		while (listener.IsListening)
		{
			HttpListenerContext context;
			try { context = await listener.GetContextAsync(); }
			catch (Exception) { return; }
			string[] parts = context.Request.Url.AbsolutePath.Trim('/').Split('/').Skip(1).Select(Uri.UnescapeDataString).ToArray();
			string answer = Answer(parts, out int status);
			byte[] body = Encoding.UTF8.GetBytes(answer);
			context.Response.StatusCode = status;
			context.Response.ContentType = "application/json";
			await context.Response.OutputStream.WriteAsync(body);
			context.Response.Close();
		}
	}

	string Answer(string[] parts, out int status)
	{
		status = 200;
		lock (entries)
		{
			if (parts.Length == 5 && parts[0] == "add-json" && int.TryParse(parts[2], out int score) && int.TryParse(parts[3], out int seconds))
			{
				if (!entries.TryGetValue(parts[1], out Entry old) || old.score < score)
					entries[parts[1]] = new Entry { name = parts[1], score = score, seconds = seconds, text = parts[4], date = DateTime.UtcNow.ToString("u") };
				return Board();
			}
			if (parts.Length == 2 && parts[0] == "delete")
			{
				entries.Remove(parts[1]);
				return "OK";
			}
			if (parts.Length == 1 && parts[0] == "json") return Board();
		}
		status = 404;
		return "unknown request";
	}

	string Board()
	{
		List<Entry> board = entries.Values.OrderByDescending(e => e.score).ToList();
		return JsonSerializer.Serialize(new { dreamlo = new { leaderboard = new { entry = board } } });
	}

	public void Dispose() { listener.Close(); }
}
