// Stand-in for the game's own server (www.app-server.example: /mobile/ouya/*.php and /gscripts/), which
// is not here. An HTTP server on 127.0.0.1 with only the endpoints the game calls; it decodes the
// fields sent through encryptString(x, 0) (each character's code + 82, in three digits), keeps its
// state (accounts, scores, challenge cars, challenges, reports, mail sent) in memory and answers from
// that state in the form each caller in the game parses. Unknown paths and pictures answer 404.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

public class GameServer
{
	public class Account
	{
		public string name, password, email, resetCode;
	}

	public class Score
	{
		public string user, carname, carmodel, carclass, gametype;
		public float score;
	}

	// A car saved for challenges: the request's fields, carupgrades and carcolors as sent (encoded +36).
	public class ChallengeCar
	{
		public Dictionary<string, string> fields = new Dictionary<string, string>();
		public byte[] thumb, image;
	}

	public class Challenge
	{
		public int cid;
		public string challenger, challenged, carclass;
		public bool started, declined;
		public Dictionary<string, float> scores = new Dictionary<string, float>();
	}

	public class Report
	{
		public string text, email;
		public Dictionary<string, string> files = new Dictionary<string, string>();
	}

	public readonly Dictionary<string, Account> accounts = new Dictionary<string, Account>(StringComparer.OrdinalIgnoreCase);
	public readonly List<Score> scores = new List<Score>();
	public readonly Dictionary<string, ChallengeCar> cars = new Dictionary<string, ChallengeCar>(StringComparer.OrdinalIgnoreCase);
	public readonly List<Challenge> challenges = new List<Challenge>();
	public readonly List<Report> reports = new List<Report>();
	// Mail the server sent (to, text): the reset codes.
	public readonly List<KeyValuePair<string, string>> outbox = new List<KeyValuePair<string, string>>();
	public string siteversion = "1.0";
	public string faq = "{NEW}How do I hop?;Press the pump buttons to hop the car.;How do I earn cash?;Win hops and challenges.";
	public string faqtrial = "{NEW}How do I hop?;Press the pump buttons to hop the car.;How do I get the full game?;Buy it in the In App Purchases shop.";
	readonly Random random = new Random();
	WebApplication app;

	public string address { get; private set; }

	// Starts listening on 127.0.0.1 (port 0: any free port); address is then "http://127.0.0.1:<port>".
	public static GameServer Start(int port)
	{
		GameServer server = new GameServer();
		WebApplicationBuilder builder = WebApplication.CreateSlimBuilder();
		builder.Logging.ClearProviders();
		builder.WebHost.UseUrls("http://127.0.0.1:" + port);
		server.app = builder.Build();
		server.app.MapPost("/mobile/ouya/{page}.php", (HttpContext c, string page) => server.Handle(c, page));
		server.app.MapPost("/gscripts/{page}.php", (HttpContext c, string page) => server.Handle(c, page));
		server.app.MapGet("/mobileimages/{file}", (string file) => server.Icon(file));
		server.app.StartAsync().Wait();
		server.address = server.app.Urls.First();
		return server;
	}

	public void Stop()
	{
		app.StopAsync().Wait();
	}

	public static void Main(string[] args)
	{
		GameServer server = Start(args.Length > 0 ? int.Parse(args[0]) : 5080);
		Console.WriteLine("Game server stand-in on " + server.address + " (set GAME_SERVER to it); Ctrl+C stops it.");
		server.app.WaitForShutdown();
	}

	async Task<IResult> Handle(HttpContext context, string page)
	{
		IFormCollection form = context.Request.HasFormContentType ? await context.Request.ReadFormAsync() : FormCollection.Empty;
		Dictionary<string, string> f = new Dictionary<string, string>();
		foreach (KeyValuePair<string, Microsoft.Extensions.Primitives.StringValues> field in form)
		{
			string name = Decode(field.Key);
			f[name ?? field.Key] = name == null ? field.Value.ToString() : Decode(field.Value.ToString()) ?? field.Value.ToString();
		}
		Dictionary<string, byte[]> files = new Dictionary<string, byte[]>();
		foreach (IFormFile file in form.Files)
		{
			MemoryStream data = new MemoryStream();
			file.CopyTo(data);
			files[Decode(file.Name) ?? file.Name] = data.ToArray();
		}
		string answer;
		lock (this)
			answer = Answer(page, f, files);
		return answer == null ? Results.NotFound() : Results.Text(answer);
	}

	// The three-digit codes of (char + 82) as text; null when the text is not in that form.
	public static string Decode(string coded)
	{
		if (string.IsNullOrEmpty(coded) || coded.Length % 3 != 0 || !coded.All(char.IsDigit))
			return null;
		StringBuilder text = new StringBuilder();
		for (int i = 0; i < coded.Length; i += 3)
		{
			int c = int.Parse(coded.Substring(i, 3)) - 82;
			if (c < 32 && c != '\n' && c != '\r' && c != '\t')
				return null;
			text.Append((char)c);
		}
		return text.ToString();
	}

	public static string Encode(string text)
	{
		return string.Concat((text ?? string.Empty).Select(c => ((int)c + 82).ToString("000")));
	}

	static string Get(Dictionary<string, string> f, string name)
	{
		string value;
		return f.TryGetValue(name, out value) ? value : string.Empty;
	}

	Account Login(Dictionary<string, string> f)
	{
		Account account;
		if (accounts.TryGetValue(Get(f, "username"), out account) && account.password == Get(f, "password"))
			return account;
		return null;
	}

	// The answer to one request, in the form its caller parses; null for a page the server does not have.
	public string Answer(string page, Dictionary<string, string> f, Dictionary<string, byte[]> files)
	{
		switch (page)
		{
			case "version":
				return siteversion;
			case "faq":
				return faq;
			case "faqtrial":
				return faqtrial;
			case "savescore":
				return SaveScore(f);
			case "pullhighscores":
				return HighScores(f);
			case "resetpassword":
				return ResetPassword(f);
			case "retrieveaccount":
				return RetrieveAccount(f);
			case "reportissue":
				Report report = new Report { text = Get(f, "reportissue"), email = Get(f, "email") };
				foreach (string file in f.Keys.Where(k => k.Contains("xml")))
					report.files[file] = f[file];
				reports.Add(report);
				return "{Complete}";
			case "pullusers":
				return Users(f);
			case "savechallengecar":
			case "savechallengecarBIG":
				return SaveCar(f, files);
			case "challengeplayer":
				return ChallengePlayer(f);
			case "ccheck":
				bool waiting = challenges.Any(c => c.challenged == Get(f, "user") && !c.declined && !c.scores.ContainsKey(c.challenged));
				return "ccheck&challenge=" + (waiting ? 1 : 0) + "&user=" + Get(f, "user") + "&skey=" + Get(f, "skey");
		}
		Account player = Login(f);
		Challenge challenge = player == null ? null : challenges.FirstOrDefault(c => c.cid.ToString() == Get(f, "cid") && (c.challenger == player.name || c.challenged == player.name));
		switch (page)
		{
			case "startedchallenge":
				if (challenge == null)
					return "NOCHALLENGE";
				challenge.started = true;
				return "Saved";
			case "declinechallenge":
				if (challenge == null || challenge.challenged != player.name)
					return "NOCHALLENGE";
				challenge.declined = true;
				return "Saved";
			case "savechallenge":
				return SaveChallenge(challenge, player, f);
			case "loadcar":
				return Result(player);
		}
		return null;
	}

	// A new name makes an account (it needs a password); a known name needs its password.
	string SaveScore(Dictionary<string, string> f)
	{
		string user = Get(f, "username");
		Account account;
		if (accounts.TryGetValue(user, out account) && account.password != Get(f, "password"))
			return "WRONGUSER";
		if (Get(f, "password") == "EMPTYPASS")
			return "PASS";
		if (account == null)
			accounts[user] = account = new Account { name = user, password = Get(f, "password") };
		if (Get(f, "email") != "EMPTYEMAIL" && Get(f, "email") != string.Empty)
			account.email = Get(f, "email");
		Score score = new Score { user = account.name, carname = Get(f, "carname"), carmodel = Get(f, "carmodel"), carclass = Get(f, "carclass"), gametype = Get(f, "gametype") == "3" ? "0" : Get(f, "gametype"), score = float.Parse(Get(f, "maxheightc"), CultureInfo.InvariantCulture) };
		Score best = scores.FirstOrDefault(s => s.user == score.user && s.carname == score.carname && s.carclass == score.carclass && s.gametype == score.gametype);
		if (best == null)
			scores.Add(score);
		else if (score.score > best.score)
			best.score = score.score;
		return "SAVED";
	}

	// The best scores of the class and game type, highest first; the leader holds the class title.
	string HighScores(Dictionary<string, string> f)
	{
		List<Score> list = scores.Where(s => s.carclass == Get(f, "carclass") && s.gametype == Get(f, "gametype")).OrderByDescending(s => s.score).Take(10).ToList();
		StringBuilder answer = new StringBuilder("OK;total=" + list.Count + ";champtotal=" + Math.Min(list.Count, 1));
		for (int i = 0; i < list.Count; i++)
			answer.Append(";user" + i + "=" + list[i].user + ";carname" + i + "=" + list[i].carname + ";carmodel" + i + "=" + list[i].carmodel + ";score" + i + "=" + list[i].score.ToString(CultureInfo.InvariantCulture));
		if (list.Count > 0)
			answer.Append(";champion0=" + list[0].user + ";champname0=Class " + list[0].carclass + " Champion");
		return answer + ";complete=1";
	}

	// Mails a reset code to the account's email; retrieveaccount takes it with the new password.
	string ResetPassword(Dictionary<string, string> f)
	{
		Account account;
		if (!accounts.TryGetValue(Get(f, "username"), out account))
			return "{NOUSER}";
		if (account.email == null)
			return "{NOEMAIL}";
		account.resetCode = random.Next(100000, 1000000).ToString();
		outbox.Add(new KeyValuePair<string, string>(account.email, "Your Lowrider reset code is " + account.resetCode));
		return "{PASSED}";
	}

	string RetrieveAccount(Dictionary<string, string> f)
	{
		Account account;
		if (!accounts.TryGetValue(Get(f, "username"), out account))
			return "{NOUSER}";
		if (account.resetCode == null || account.resetCode != Get(f, "resetcode"))
			return "{BADRESET}";
		account.password = Get(f, "password");
		account.resetCode = null;
		return "{PASSED};email=" + account.email + ";username=" + account.name;
	}

	// The other accounts that have a challenge car in the caller's class.
	string Users(Dictionary<string, string> f)
	{
		List<ChallengeCar> list = cars.Where(c => c.Key.EndsWith("|" + Get(f, "carclass")) && !c.Key.StartsWith(Get(f, "username") + "|", StringComparison.OrdinalIgnoreCase)).Select(c => c.Value).ToList();
		StringBuilder answer = new StringBuilder("OK;total=" + list.Count + ";champtotal=0;imagesrv=img");
		for (int i = 0; i < list.Count; i++)
			foreach (string key in new[] { "user", "carname", "carmodel", "carclass", "carid" })
				answer.Append(";" + key + i + "=" + list[i].fields[key == "user" ? "username" : key]);
		return answer + ";complete=1";
	}

	// The car an account hops challenges with in its class; the BIG upload adds the full picture.
	string SaveCar(Dictionary<string, string> f, Dictionary<string, byte[]> files)
	{
		Account account = Login(f);
		if (account == null)
			return "NOUSER";
		ChallengeCar car;
		if (!cars.TryGetValue(account.name + "|" + Get(f, "carclass"), out car))
			cars[account.name + "|" + Get(f, "carclass")] = car = new ChallengeCar();
		foreach (KeyValuePair<string, string> field in f.Where(x => x.Key != "password"))
			car.fields[field.Key] = field.Value;
		car.fields["username"] = account.name;
		if (files.ContainsKey("thumb"))
			car.thumb = files["thumb"];
		if (files.ContainsKey("image"))
			car.image = files["image"];
		return "Saved";
	}

	// A challenge against the opponent's car of the class, which must be the one the caller saw in the list.
	string ChallengePlayer(Dictionary<string, string> f)
	{
		Account account = Login(f);
		ChallengeCar car;
		if (account == null)
			return "NOUSER";
		if (!cars.TryGetValue(Get(f, "challengeuser") + "|" + Get(f, "challengecarclass"), out car))
			return "NOCARFORTHISCLASS";
		if (car.fields["carid"] != Get(f, "challengecarid"))
			return "CARCHANGED";
		if (Get(f, "carclass") != Get(f, "challengecarclass"))
			return "FATALCLASS";
		if (challenges.Count(c => c.challenger == account.name && c.scores.Count < 2 && !c.declined) >= 10)
			return "MaxChallenges1";
		if (challenges.Count(c => c.challenged == car.fields["username"] && c.scores.Count < 2 && !c.declined) >= 10)
			return "MaxChallenges2";
		Challenge challenge = new Challenge { cid = challenges.Count + 1, challenger = account.name, challenged = car.fields["username"], carclass = Get(f, "carclass") };
		challenges.Add(challenge);
		StringBuilder answer = new StringBuilder("OK;complete=1;cid=" + challenge.cid);
		foreach (string key in new[] { "carmodel", "carclass", "carcolors", "carupgrades", "color1", "color2", "color3", "color4", "color5", "color6", "color7", "plaque", "cartexture1", "cartexture2" })
		{
			string value = Get(car.fields, key);
			answer.Append(";c2_" + key + "=" + (key == "carcolors" || key == "carupgrades" ? Encode(value) : value.Replace("=", "*^*")));
		}
		return answer + ";eligible=0;vacanttitle=0;championship=0";
	}

	// The caller's score; with both scores in, the result from the caller's side.
	static string SaveChallenge(Challenge challenge, Account player, Dictionary<string, string> f)
	{
		if (challenge == null)
			return "NOCHALLENGE";
		challenge.scores[player.name] = float.Parse(Get(f, "score"), CultureInfo.InvariantCulture);
		string other = challenge.challenger == player.name ? challenge.challenged : challenge.challenger;
		if (!challenge.scores.ContainsKey(other))
			return "SAVEDSCORE";
		float mine = challenge.scores[player.name], theirs = challenge.scores[other];
		return mine > theirs ? "WIN" : mine < theirs ? "LOSS" : "TIE";
	}

	// The caller's latest challenge as challenger: id;result;message;challenger;challenged;... with an empty
	// result before the caller has hopped it, Win or Loss once both have; NORESULT while only the caller has.
	string Result(Account player)
	{
		Challenge challenge = player == null ? null : challenges.LastOrDefault(c => c.challenger == player.name);
		if (challenge == null || (challenge.scores.ContainsKey(player.name) && challenge.scores.Count < 2))
			return "NORESULT";
		bool hopped = challenge.scores.Count == 2;
		string result = !hopped ? string.Empty : challenge.scores[challenge.challenger] > challenge.scores[challenge.challenged] ? "Win" : "Loss";
		ChallengeCar car;
		if (!cars.TryGetValue(challenge.challenged + "|" + challenge.carclass, out car))
			car = new ChallengeCar();
		string[] tokens = { challenge.cid.ToString(), result, hopped ? challenge.scores[challenge.challenger] + " to " + challenge.scores[challenge.challenged] : "Challenge to " + challenge.challenged, challenge.challenger, challenge.challenged, "0", "0", Get(car.fields, "color1"), string.Empty, Get(car.fields, "cartexture1"), "0", "0" };
		return string.Join(";", tokens);
	}

	// A car's icon, /mobileimages/<user>_<carname>_<car model>_sm.png, from its challenge car upload.
	IResult Icon(string file)
	{
		lock (this)
			foreach (ChallengeCar car in cars.Values)
				if (car.thumb != null && file.StartsWith((car.fields["username"] + "_" + car.fields["carname"] + "_").Replace(" ", "+")) && file.EndsWith("_sm.png"))
					return Results.Bytes(car.thumb, "image/png");
		return Results.NotFound();
	}
}
