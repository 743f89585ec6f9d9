// Starts the leaderboard server stand-in: dotnet run --project stubs/Leaderboard -- [port]
using System;

public static class Program
{
	public static void Main(string[] args)
	{
		int port = args.Length > 0 ? int.Parse(args[0]) : 8085;
		using (LeaderboardServer server = new LeaderboardServer(port))
		{
			Console.WriteLine("Leaderboard stand-in listening on " + server.Url + " (Enter stops it)");
			Console.ReadLine();
		}
	}
}
