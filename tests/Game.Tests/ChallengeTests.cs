/*
 * Drives the challenge flow between two players through the functions coroutines: UploadPNG puts a
 * challenge car on the server, challengeplayer, ccheck, startgame and decline act on a challenge,
 * and Game.EndRound records round scores. The helpers chain in order: Player uploads a car, Listed
 * finds a user in Globals.userlist, Challenge and Duel create a challenge whose id comes back from
 * Globals.logindata["cid"], Hop finishes a round for it and OnServer reads its state from
 * Game.Server. Both players share the single Globals state, so each step logs in the player it
 * speaks for again through Game.Racer before acting.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Challenges and the round, through the functions and updategui components and the game server stand-in.
public class ChallengeTests
{
	// A player with a class 1 challenge car uploaded from car 1 (UploadPNG).
	static functions Player(string name, string carname, string model, string upgrades = "1111000000000000")
	{
		functions game = Game.Racer(name, carname, 500, "1", model, upgrades);
		// Choosing slot 1 before UploadPNG is what makes car 1 the uploaded challenge car.
		Globals.selectchallengecar = 1;
		Game.Run(game, game.UploadPNG());
		return game;
	}

	// The index of a user in the online list.
	static int Listed(string user)
	{
		// First throws when the user is absent, so a missing listing fails the calling fact here.
		return Enumerable.Range(0, int.Parse(Globals.userlist["total"])).First(i => Globals.userlist["user" + i] == user);
	}

	// As a new challenger with a challenge car: list the class and challenge the user.
	static functions Challenge(string challenger, string opponent, out string cid)
	{
		functions game = Player(challenger, "Low Rider", "2");
		Game.Run(game, game.challengeplayer(Listed(opponent), 0));
		// The new challenge's id is taken from the login data that challengeplayer left behind.
		cid = (string)Globals.logindata["cid"];
		return game;
	}

	// A new player with a challenge car, challenged by another new player.
	static functions Duel(string opponent, string challenger, out string cid)
	{
		// The opponent uploads first so that the challenger's listing of the class already
		// includes them.
		Player(opponent, "Blue Dream", "5");
		return Challenge(challenger, opponent, out cid);
	}

	// Ends a round of the challenge cid with this score, as updategui does when the time is up.
	static functions Hop(string name, string cid, int score)
	{
		functions game = Game.Racer(name, "Hopper");
		// Marking the login as a challenge with this cid and setting the score is what makes
		// EndRound report the round to the server for that challenge.
		Globals.logindata["challenge"] = "1";
		Globals.logindata["cid"] = cid;
		Globals.c1_maxheightc = score;
		Game.EndRound();
		return game;
	}

	static GameServer.Challenge OnServer(string cid)
	{
		// Single requires exactly one server challenge with this id; the id is compared as a
		// string because the tests carry it as a string from Globals.
		return Game.Server.challenges.Single(c => c.cid.ToString() == cid);
	}

	[Fact]
	public void UploadPNG_saves_the_pictures_and_uploads_the_chosen_challenge_car()
	{
		string name = "Shooter" + Game.Unique();
		functions game = Player(name, "Red Baron", "4", "1111500000000000");
		Texture2D icon = new Texture2D(2, 2);
		Assert.True(icon.LoadImage(File.ReadAllBytes(Path.Combine(Globals.DataPath, "1.png"))));
		Assert.Equal(100, icon.width);
		// The car picture is written as "<carname>_<slot>_*.png"; Single requires exactly one such
		// file for this car.
		Assert.Single(Directory.GetFiles(Globals.DataPath, "Red Baron_1_*.png"));
		GameServer.ChallengeCar car = Game.Server.cars[name + "|1"];
		Assert.Equal(new[] { "Red Baron", "4" }, new[] { car.fields["carname"], car.fields["carmodel"] });
		// The upgrades are stored encrypted on the server, so decryptString must give back the
		// string uploaded.
		Assert.Equal("1111500000000000", game.decryptString(car.fields["carupgrades"]));
		Assert.NotNull(car.thumb);
		Assert.NotNull(car.image);
		Assert.Equal("1", game.GetComponent<SaveGame>().Loaduser("User.xml", null).spcar);
		Assert.True(game.GetComponent<guiupdate>().caricons.ContainsKey("car1"));
		Assert.Equal(100f, Globals.started);
	}

	[Fact]
	public void Challengeplayer_brings_the_opponents_car_and_reloads_the_game()
	{
		string opponent = "Target" + Game.Unique();
		Player(opponent, "Blue Dream", "5", "3311c00000000000");
		string cid;
		Challenge("Chaser" + Game.Unique(), opponent, out cid);
		Assert.False(string.IsNullOrEmpty(cid));
		Assert.Equal("1", Globals.logindata["challenge"]);
		// The opponent's car is loaded in the c2_ slot with the model, class and upgrades it was
		// uploaded with.
		Assert.Equal(new[] { "5", "1", "3311c00000000000", "1222331312777766666" }, new[] { Globals.loaddata["c2_carmodel"], Globals.loaddata["c2_carclass"], Globals.loaddata["c2_carupgrades"], Globals.loaddata["c2_carcolors"] });
		Assert.Null(GameObject.Find("c1_pcar"));
		Assert.Equal(opponent, OnServer(cid).challenged);
		Assert.Equal(4f, Globals.started);
		Assert.Equal(string.Empty, Globals.message);
		Assert.Equal(cid, Globals.logindata["currentchallenge"]);
	}

	[Fact]
	public void Challengeplayer_reports_the_servers_refusals()
	{
		string opponent = "Moved" + Game.Unique(), other = "OtherClass" + Game.Unique();
		Player(opponent, "Blue Dream", "5");
		Game.Server.cars[other + "|2"] = Game.ChallengeCar(other, "Green Mile", "2", "6");
		functions game = Player("Asker" + Game.Unique(), "Low Rider", "2");
		int listed = Listed(opponent);
		// A car id of "0" no longer matches the opponent's server car, which the server refuses as
		// a changed car.
		Globals.userlist["carid" + listed] = "0";
		Game.Run(game, game.challengeplayer(listed, 0));
		Assert.Equal("This users challenge car has changed.\nPlease go back and challenge another car.", Globals.message);
		Assert.Equal(93.4f, Globals.started);
		// Pointing the listed entry at an account whose only car is in class 2 leaves the
		// challenger without a car for that class.
		Globals.userlist["user" + listed] = other;
		Game.Run(game, game.challengeplayer(listed, 0));
		Assert.Equal("You do not have a car for this class.", Globals.message);
	}

	[Fact]
	public void Ccheck_tells_whether_a_challenge_waits_for_the_player()
	{
		string opponent = "Waiter" + Game.Unique(), challenger = "Caller" + Game.Unique(), cid;
		functions game = Duel(opponent, challenger, out cid);
		// Run as the challenger, ccheck must set 1 and the 120 second timer; logged in as the
		// opponent it must set 2 instead.
		Game.Run(game, game.ccheck());
		Assert.Equal(1, Globals.ccheck);
		Assert.Equal(120f, Globals.timer6);
		game = Game.Racer(opponent, "Hopper");
		Game.Run(game, game.ccheck());
		Assert.Equal(2, Globals.ccheck);
	}

	[Fact]
	public void Startgame_starts_a_challenge_on_the_server_or_takes_the_bet()
	{
		string opponent = "Starter" + Game.Unique(), cid;
		functions game = Duel(opponent, "Bettor" + Game.Unique(), out cid);
		Globals.c1_maxheightc = 1234;
		// Starting the challenge marks it started on the server and resets the score of 1234 to 0
		// for the new round.
		Game.Run(game, game.startgame(1));
		Assert.True(OnServer(cid).started);
		Assert.Equal(31f, Globals.started);
		Assert.Equal(0f, Globals.c1_maxheightc);
		// An id of "0" names no challenge, which startgame must report as a timeout.
		Globals.logindata["cid"] = "0";
		Game.Run(game, game.startgame(1));
		Assert.Equal("Connection timed out.", Globals.message);
		Assert.Equal(93.4f, Globals.started);
		game = Game.Start();
		// Without a challenge a bet of 1000 is taken instead, leaving 19000 both in Globals and in
		// the saved profile.
		Globals.betamount = "1000";
		Game.Run(game, game.startgame(1));
		Assert.Equal(19000, Globals.cash);
		Assert.Equal("19000", game.GetComponent<SaveGame>().Loaduser("User.xml", null).cash);
		Assert.Equal(31f, Globals.started);
	}

	[Fact]
	public void Decline_marks_the_challenge_declined_and_done()
	{
		string opponent = "Decliner" + Game.Unique(), cid;
		Duel(opponent, "Pusher" + Game.Unique(), out cid);
		functions game = Game.Racer(opponent, "Hopper");
		// Both the cid and the current challenge are set, so decline acts as the challenged
		// opponent on this challenge.
		Globals.logindata["cid"] = cid;
		Globals.logindata["currentchallenge"] = cid;
		Game.Run(game, game.decline());
		Assert.True(OnServer(cid).declined);
		Assert.Equal("1", Globals.logindata["challengedone" + cid]);
	}

	[Fact]
	public void The_second_score_decides_a_loss_or_a_tie()
	{
		string first = "Even" + Game.Unique(), second = "Odd" + Game.Unique(), cid;
		Duel(first, second, out cid);
		Hop(first, cid, 700);
		// A second score of 600 against the first 700 is a loss for the second player.
		Hop(second, cid, 600);
		Assert.Equal("You lost this challenge.\nPlease check the multiplayer page for final scores.", Globals.message);
		// Removing the second score from the server lets the same player hop again; 700 against
		// 700 is a tie.
		OnServer(cid).scores.Remove(second);
		Hop(second, cid, 700);
		Assert.Equal("This game was a tie.\nPlease try again..", Globals.message);
	}

	[Fact]
	public void The_round_end_saves_the_challenge_score_and_loadcar_brings_the_result()
	{
		string opponent = "Champ" + Game.Unique(), challenger = "Rookie" + Game.Unique(), cid;
		Duel(opponent, challenger, out cid);
		Hop(challenger, cid, 900);
		// The first score in waits for the other player; 1200 against 900 then wins for the
		// opponent.
		Assert.Equal("Your score has been recorded, but the other player has not hopped.\nPlease check the multiplayer page later to view the challenge results.", Globals.message);
		Hop(opponent, cid, 1200);
		Assert.Equal("You won this challenge.\nPlease check the multiplayer page for final scores.", Globals.message);
		functions game = Game.Racer(challenger, "Hopper");
		Globals.started = 100;
		// loadcar must tell the challenger about the lost challenge once and mark it done in the
		// login data.
		Game.Run(game, game.loadcar(1));
		Assert.Equal("You Just lost the Quarter Mile!", Globals.message);
		Assert.Equal(99f, Globals.started);
		Assert.Equal("1", Globals.logindata["challengedone" + cid]);
		// A newcomer with no finished challenge gets the timeout message until Game.ServerAnswers
		// feeds loadcar a semicolon-separated result line, which it reads as a win; an "Error"
		// answer brings the timeout back with its own started state.
		game = Game.Racer("Newcomer" + Game.Unique(), "Hopper");
		Globals.started = 100;
		Game.Run(game, game.loadcar(1));
		Assert.Equal("Connection Time Out.", Globals.message);
		Game.ServerAnswers("8;Win;900 to 700;" + challenger + ";" + opponent + ";0;0;ff0000;;blank.png;0");
		Globals.started = 100;
		Game.Run(game, game.loadcar(1));
		Assert.Equal("You Just Won the Quarter Mile!", Globals.message);
		Assert.Equal(99f, Globals.started);
		Game.ServerAnswers("Error;please try again");
		Globals.started = 100;
		Game.Run(game, game.loadcar(1));
		Assert.Equal("Connection Time Out.", Globals.message);
		Assert.Equal(93.4f, Globals.started);
	}
}
