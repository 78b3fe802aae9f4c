using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game as the example does, in a process of its own: a fresh data folder, the game's
// statics as a new process has them, the example's scene and its launch.
public static class Game
{
	/// <summary>
	/// Created on first use and shared by every test class. Sharing works only because the assembly
	/// attribute above turns off parallel test runs; Globals and the environment variables are
	/// process-wide.
	/// </summary>
	static GameServer server;

	// The game server stand-in of the test run, started once, in this process.
	public static GameServer Server
	{
		get
		{
			if (server == null)
				server = LowriderScene.StartServer();
			return server;
		}
	}

	// Points the game's requests at the server stand-in, or at a closed port (the server down).
	public static void ServerUp(bool up)
	{
		// Port 9 on loopback is taken as closed, so the game's requests fail to connect.
		Environment.SetEnvironmentVariable("GAME_SERVER", up ? Server.address : "http://127.0.0.1:9");
	}

	static HttpListener answering;
	static string answer;

	// Points the game's requests at a server that answers every request with this text: the replies
	// that the server stand-in never gives.
	public static void ServerAnswers(string text)
	{
		// Set on every call, before the check, so a later call changes what the already running
		// listener replies.
		answer = text;
		if (answering == null)
		{
			// Binding to port 0 lets the OS pick a free port. The listener is stopped so that
			// HttpListener can take the same port.
			TcpListener free = new TcpListener(IPAddress.Loopback, 0);
			free.Start();
			int port = ((IPEndPoint)free.LocalEndpoint).Port;
			free.Stop();
			answering = new HttpListener();
			answering.Prefixes.Add("http://127.0.0.1:" + port + "/");
			answering.Start();
			// This loop runs for the rest of the process, and one listener serves every later
			// call.
			Task.Run(() =>
			{
				while (true)
				{
					HttpListenerContext context = answering.GetContext();
					// Read per request, so each reply is the text of the latest ServerAnswers
					// call.
					byte[] body = Encoding.UTF8.GetBytes(answer);
					context.Response.OutputStream.Write(body, 0, body.Length);
					context.Response.Close();
				}
			});
		}
		Environment.SetEnvironmentVariable("GAME_SERVER", answering.Prefixes.First().TrimEnd('/'));
	}

	/// <summary>
	/// Gives each test a folder of its own, so no test reads another's save files. GAME_DATA_PATH
	/// is set before the scene launches.
	/// </summary>
	public static string NewDataFolder()
	{
		string folder = Path.Combine(Path.GetTempPath(), "lowrider-tests", Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(folder);
		Environment.SetEnvironmentVariable("GAME_DATA_PATH", folder);
		return folder;
	}

	// The example's scene, launched on the current data folder (a new one when none is given).
	public static functions Start(string dataFolder = null)
	{
		if (dataFolder == null)
			NewDataFolder();
		else
			Environment.SetEnvironmentVariable("GAME_DATA_PATH", dataFolder);
		// The reset comes before the scene is built, so the launch starts from first-process
		// values and not from those of the previous test.
		ResetStatics();
		ServerUp(true);
		GameObject lowrider = LowriderScene.Build();
		LowriderScene.Launch(lowrider);
		return lowrider.GetComponent<functions>();
	}

	// Puts a car in the garage as the missing menu does: Globals.carnum, carsavedata and loaddata's
	// fields (named as Car's), and its decoded upgrades.
	public static Car LoadCar(functions game, int carnum, string name, string model, string carclass, string upgrades = "1111000000000000")
	{
		// carid is 1000 + carnum, so car 1 gets "1001". The colour and part values are fixed for
		// every test car.
		Car car = new Car { name = name, username = Globals.username.ToString(), c1_carmodel = model, c1_carclass = carclass, c1_carid = (1000 + carnum).ToString(), c1_carcolors = "1222331312777766666", c1_color1 = "9999990", c1_color2 = "cccccc2", c1_color3 = "FFFFFF0", c1_color4 = "FFFFFF0", c1_color5 = "0000000", c1_color6 = "3737370", c1_color7 = "0000000", c1_cartexture1 = "http://www.blankassets.example/blank.png", c1_cartexture2 = "http://www.blankassets.example/blank.png", c1_plaque = "0", c1_carupgrades = upgrades, sp = "000100", dp = "000100", st = "000100", backbumperhits = "0", dancingscore = "0", dancingmultiplier = "0", dancingfinalscore = "0" };
		Globals.carnum = carnum;
		Globals.carsavedata = car;
		// Each public field of Car becomes a loaddata key under its own name, such as
		// "c1_carupgrades".
		foreach (FieldInfo f in typeof(Car).GetFields())
			Globals.loaddata[f.Name] = f.GetValue(car);
		// Called with the same code, so Globals.upgrades agrees with loaddata.
		game.getupgrades(1, upgrades);
		return car;
	}

	// A player signed in on this device through savescore (password "pw-" + name), with car 1 loaded
	// and its score saved.
	public static functions Racer(string name, string car, int score = 500, string carclass = "1", string model = "3", string upgrades = "1111000000000000")
	{
		functions game = Start();
		LoadCar(game, 1, car, model, carclass, upgrades);
		Globals.c1_maxheightc = score;
		Run(game, game.savescore(name, car, "pw-" + name, name + "@example.com", 3));
		return game;
	}

	// Starts a coroutine of the game as its menu would, and runs frames until everything has settled.
	public static void Run(functions game, IEnumerator routine)
	{
		game.StartCoroutine(routine);
		Settle();
	}

	// A challenge car as the server keeps it after an account uploaded it.
	public static GameServer.ChallengeCar ChallengeCar(string user, string name, string carclass, string model)
	{
		GameServer.ChallengeCar car = new GameServer.ChallengeCar();
		// carid is "77" followed by the model, so model "3" gives "773".
		foreach (string[] f in new[] { new[] { "username", user }, new[] { "carname", name }, new[] { "carclass", carclass }, new[] { "carmodel", model }, new[] { "carid", "77" + model } })
			car.fields[f[0]] = f[1];
		return car;
	}

	static int counter;

	// A name part no other test uses, for accounts on the shared server.
	public static string Unique()
	{
		// The counter keeps names apart within the run. The third call gives "3" plus four hex
		// digits, e.g. "3a1f0".
		return (++counter).ToString() + Guid.NewGuid().ToString("N").Substring(0, 4);
	}

	// The time of a round (Globals.started 32) runs out: updategui sends gameend and moves to 33.
	public static void EndRound()
	{
		Globals.started = 32;
		// A timer of 0 ends the round's time; one frame lets updategui act on it.
		Globals.timer5 = 0;
		Engine.Frame();
		// Checked before settling, so a failure here points at updategui and not at gameend.
		Assert.Equal(33f, Globals.started);
		Settle();
	}

	// Runs frames until the coroutines the test started have all finished.
	public static void Settle()
	{
		// Fails the test instead of hanging when a coroutine never ends.
		Assert.True(Engine.RunUntil(() => Engine.coroutineCount == 0, 120), "coroutines still running");
	}

	static Dictionary<FieldInfo, object> initial;

	// Puts every static of the game back to the value its class started with (a copy of it, for
	// collections), as a new process would have them.
	static void ResetStatics()
	{
		// The snapshot is taken once, on the first call, before any scene has run in this process.
		// Later calls only restore it.
		if (initial == null)
		{
			initial = new Dictionary<FieldInfo, object>();
			// GetValue throws on static fields of open generic types, so those types are skipped.
			foreach (Type type in typeof(functions).Assembly.GetTypes())
				if (!type.ContainsGenericParameters)
					foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
						if (!f.IsLiteral && !f.IsInitOnly)
							initial[f] = Copy(f.GetValue(null));
		}
		foreach (KeyValuePair<FieldInfo, object> field in initial)
			field.Key.SetValue(null, Copy(field.Value));
	}

	static object Copy(object value)
	{
		// Arrays land here; Clone copies only the top level.
		if (value is ICloneable)
			return ((ICloneable)value).Clone();
		if (value != null && value.GetType().IsGenericType && value is IEnumerable)
			return Activator.CreateInstance(value.GetType(), value);
		return value;
	}
}
