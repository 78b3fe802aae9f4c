using System;
using UnityEngine;

// Starts the game server stand-in (unless GAME_SERVER points at a server) and the game in the stand-in engine, and prints the state the launch leaves.
public static class Program
{
	public static int Main(string[] args)
	{
		GameServer server = System.Environment.GetEnvironmentVariable("GAME_SERVER") == null ? LowriderScene.StartServer() : null;
		GameObject lowrider = LowriderScene.Build();
		LowriderScene.Launch(lowrider);
		Console.WriteLine("game server: " + System.Environment.GetEnvironmentVariable("GAME_SERVER"));
		Console.WriteLine("started: " + Globals.started);
		Console.WriteLine("username: " + Globals.username);
		Console.WriteLine("cash: " + Globals.cash);
		Console.WriteLine("slots: " + Globals.logindata["slots"]);
		Console.WriteLine("pirata: " + Globals.logindata["pirata"]);
		Console.WriteLine("site version: " + Globals.siteversion);
		Console.WriteLine("DataPath: " + Globals.DataPath);
		if (server != null)
			server.Stop();
		return 0;
	}
}
