/*
 * Exercises the account coroutines of the functions component (savescore, pullhighscores,
 * resetpassword, retrieveaccount, reportissue, getchallenges) and maintenance against Game.Server,
 * checking the messages in Globals, the local User.xml profile read back through SaveGame.Loaduser
 * and the server's stored accounts, mails, reports and cars. Most facts build a player with
 * Game.Racer or Game.Start, drive one coroutine through Game.Run, then flip the server with
 * Game.ServerUp or edit its data to reach the failure branches. Names carry Game.Unique() because
 * accounts, cars and challenges on Game.Server are keyed by user name.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The online account jobs, through the functions component and the game server stand-in.
public class AccountTests
{
	[Fact]
	public void Savescore_stores_a_new_account_saves_the_profile_and_pulls_the_high_scores()
	{
		string name = "Saver" + Game.Unique();
		functions game = Game.Racer(name, "Blue Dream", 1500);
		// The server stores the MD5 hash of the password, not the password itself, so the expected
		// value is rebuilt with the same GetMD5HashString.
		Assert.Equal(game.GetMD5HashString("pw-" + name), Game.Server.accounts[name].password);
		user saved = game.GetComponent<SaveGame>().Loaduser("User.xml", null);
		Assert.Equal(new[] { name, name + "@example.com", game.GetMD5HashString("pw-" + name) }, new[] { saved.username, saved.email, saved.password });
		Assert.Equal("1500", saved.highscoresp);
		Assert.Equal(93.2f, Globals.started);
		// With gametype 2 and a multiplier of 2, each save takes its score from c1_maxheightd; the
		// second save ("350") must replace the first, and 350 × 2 gives the expected final score
		// of 700.
		Globals.gametype = 2;
		Globals.dancingmultiplier = 2;
		foreach (string dance in new[] { "300", "350" })
		{
			Globals.c1_maxheightd = dance;
			// The password is read back from Globals.logindata, so the earlier Racer login must
			// have left it there for these saves to pass as the same account.
			Game.Run(game, game.savescore(name, "Blue Dream", Globals.logindata["password"], name + "@example.com", 3));
		}
		saved = game.GetComponent<SaveGame>().Loaduser("User.xml", null);
		Assert.Equal(new[] { "350", "700" }, new[] { saved.dancingscore, saved.dancingfinalscore });
	}

	[Fact]
	public void Savescore_refuses_a_taken_name_and_asks_an_unsecured_account_for_a_password()
	{
		string name = "Taken" + Game.Unique();
		Game.Racer(name, "Blue Dream", 1200);
		functions other = Game.Start();
		Game.LoadCar(other, 1, "Lowlow", "1", "1");
		// A fresh player saving under a name already held by another account must be refused and
		// keep its default "User1" login.
		Game.Run(other, other.savescore(name, "Lowlow", "another", "x@example.com", 3));
		Assert.Equal("Username already taken. Please enter another name.", Globals.message);
		Assert.Equal(93.5f, Globals.started);
		Assert.Equal("User1", Globals.logindata["username"]);
		// A null password and email on a name not yet taken leads to the request to secure the
		// account.
		Game.Run(other, other.savescore("New" + name, "Lowlow", null, null, 3));
		Assert.Equal("Please enter a password and email to secure your account.", Globals.message);
		Assert.Equal(93.6f, Globals.started);
	}

	[Fact]
	public void Pullhighscores_lists_the_saved_scores_of_the_class_or_fails_with_the_server_down()
	{
		// Both racers are in class "2"; 99000 outranks 98000, so first must be listed as user0 and
		// second as user1.
		string first = "Top" + Game.Unique(), second = "Next" + Game.Unique();
		Game.Racer(first, "Gold Rush", 99000, "2");
		functions game = Game.Racer(second, "Slow Poke", 98000, "2");
		Game.Run(game, game.pullhighscores());
		Assert.Equal(93.2f, Globals.started);
		Assert.Equal(first, Globals.highscores["user0"]);
		Assert.Equal(second, Globals.highscores["user1"]);
		Assert.Equal("Caprice", Globals.highscores["carmodel1"]);
		// The score comes back grouped with commas, 99000 as "99,000".
		Assert.Equal("99,000", Globals.highscores["score0"]);
		Assert.Equal("1", Globals.highscores["usertitles0"]);
		Assert.Equal("Class 2 Champion", Globals.highscores["usertitlenames0"]);
		string third = "Dancer" + Game.Unique();
		Globals.gametype = 3;
		Globals.c1_maxheightc = 99500;
		// A save with gametype 3 and a score of 99500 beats the 99000 at the top, so the list
		// pulled during that save must now start with the new name.
		Game.Run(game, game.savescore(third, "Slow Poke", "pw", third + "@example.com", 3));
		Assert.Equal(third, Globals.highscores["user0"]);
		Game.ServerUp(false);
		// With the server down the pull must end in its own started state rather than the listing
		// one.
		Game.Run(game, game.pullhighscores());
		Assert.Equal(93.3f, Globals.started);
	}

	[Fact]
	public void Resetpassword_mails_a_code_to_a_known_account_and_refuses_an_unknown_one()
	{
		string name = "Forgot" + Game.Unique();
		functions game = Game.Racer(name, "Blue Dream", 1000);
		Game.Run(game, game.resetpassword(name, "newpass"));
		Assert.Equal("You will receive a reset email shortly. Please follow the instructions in the email.", Globals.message);
		// The mail is matched by recipient and by the reset code the server holds, so a code sent
		// to the wrong address or not sent fails here.
		Assert.Contains(Game.Server.outbox, m => m.Key == name + "@example.com" && m.Value.Contains(Game.Server.accounts[name].resetCode));
		Game.Run(game, game.resetpassword("Nobody" + Game.Unique(), "newpass"));
		Assert.Equal("Could not find account.", Globals.message);
		string mailless = "NoMail" + Game.Unique();
		// An account saved with an empty email has nowhere to send a code, which the reset must
		// report as a fatal error.
		Game.Run(game, game.savescore(mailless, "Blue Dream", "pw", string.Empty, 3));
		Game.Run(game, game.resetpassword(mailless, "newpass"));
		Assert.Equal("Fatal Error. Please try again later.", Globals.message);
	}

	[Fact]
	public void Retrieveaccount_with_the_mailed_code_restores_the_account_and_refuses_a_wrong_code()
	{
		string name = "Lost" + Game.Unique();
		Game.Racer(name, "Blue Dream", 1000);
		functions game = Game.Start();
		Game.Run(game, game.resetpassword(name, "fresh"));
		// "000000" stands for a code the server did not issue; a second reset then issues a new
		// code, which is read from the server for the retry.
		Game.Run(game, game.retrieveaccount(name, "fresh", "000000"));
		Assert.Equal("Bad Reset Code. Please reset your password again.", Globals.message);
		Game.Run(game, game.resetpassword(name, "fresh"));
		Game.Run(game, game.retrieveaccount(name, "fresh", Game.Server.accounts[name].resetCode));
		Assert.Equal(93.5f, Globals.started);
		user saved = game.GetComponent<SaveGame>().Loaduser("User.xml", null);
		Assert.Equal(new[] { name, name + "@example.com", game.GetMD5HashString("fresh") }, new[] { saved.username, saved.email, saved.password });
		Assert.Equal(game.GetMD5HashString("fresh"), Game.Server.accounts[name].password);
	}

	[Fact]
	public void Maintenance_fetches_the_trial_faq_caches_it_and_clears_the_new_mark()
	{
		functions game = Game.Start();
		// maintenance is called directly rather than through Game.Run, and the cache file is read
		// only after Game.Settle.
		game.maintenance();
		Game.Settle();
		string cached = File.ReadAllText(Path.Combine(Globals.DataPath, "faq.txt")).TrimEnd();
		// The cached FAQ must equal the server's trial FAQ with every {NEW} mark removed, and the
		// parsed list must hold the third question.
		Assert.Equal(Game.Server.faqtrial.Replace("{NEW}", string.Empty), cached);
		Assert.DoesNotContain("{NEW}", Globals.faqstring);
		Assert.Equal("How do I get the full game?", Globals.faq[2]);
		game = Game.Start();
		Game.ServerUp(false);
		game.maintenance();
		Game.Settle();
		// With the server down, the cache is expected to hold the FAQTRIAL text asset from
		// Resources instead.
		Assert.Equal(((TextAsset)Resources.Load("data/FAQTRIAL", typeof(TextAsset))).text, File.ReadAllText(Path.Combine(Globals.DataPath, "faq.txt")).TrimEnd());
	}

	[Fact]
	public void Reportissue_sends_the_text_and_save_files_or_says_it_failed()
	{
		// The newline and tab check that the text arrives unchanged; the unique suffix lets Single
		// find exactly this report.
		string text = "The car fell through the floor\n\tand the wheels spun " + Game.Unique();
		functions game = Game.Start();
		Game.Run(game, game.reportissue(text, "me@example.com"));
		Assert.Equal("Your issue has been reported. You will receive an email response after we review it.", Globals.message);
		GameServer.Report report = Game.Server.reports.Single(r => r.text == text);
		Assert.Contains("<username>User1</username>", report.files["userxml"]);
		Game.ServerUp(false);
		Game.Run(game, game.reportissue(text, "me@example.com"));
		Assert.Equal("There was a problem submitting your issue. Please make sure you have a good internet connection.", Globals.message);
	}

	[Fact]
	public void Getchallenges_lists_the_other_accounts_with_a_challenge_car_in_the_class()
	{
		string a = "Hopper" + Game.Unique(), b = "Dancer" + Game.Unique(), c = "Dragger" + Game.Unique();
		// Server cars are keyed "name|class"; a and b have class 1 cars and c only a class 2 car,
		// so only a and b may appear in the class 1 listing.
		Game.Server.cars[a + "|1"] = Game.ChallengeCar(a, "Red Baron", "1", "4");
		Game.Server.cars[b + "|1"] = Game.ChallengeCar(b, "Blue Dream", "1", "5");
		Game.Server.cars[c + "|2"] = Game.ChallengeCar(c, "Green Mile", "2", "6");
		functions game = Game.Start();
		Game.LoadCar(game, 1, "Lowlow", "3", "1");
		Game.Run(game, game.getchallenges(Globals.username, "Lowlow", null, null, 0));
		Assert.Equal(100f, Globals.started);
		int total = int.Parse(Globals.userlist["total"]);
		// The listing is flat keys in Globals.userlist: "total" holds the count and "user0",
		// "user1", ... the names, with carname, carmodel and carclass under the same index.
		var listed = Enumerable.Range(0, total).Select(i => Globals.userlist["user" + i]).ToList();
		Assert.Contains(a, listed);
		Assert.Contains(b, listed);
		Assert.DoesNotContain(c, listed);
		int at = listed.IndexOf(b);
		Assert.Equal(new[] { "Blue Dream", "Monte Carlo", "1" }, new[] { Globals.userlist["carname" + at], Globals.userlist["carmodel" + at], Globals.userlist["carclass" + at] });
	}

	[Fact]
	public void The_launch_reads_the_site_version()
	{
		// The site version is changed for this fact only and put back to "1.0" in finally, so
		// later facts that launch the game see the usual value even when an assertion fails.
		Game.Server.siteversion = "1.1";
		try
		{
			Game.Start();
			Assert.Equal("1.1", Globals.siteversion);
		}
		finally
		{
			Game.Server.siteversion = "1.0";
		}
	}
}
