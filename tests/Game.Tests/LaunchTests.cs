/*
 * Checks launches on a chosen data folder: the first writes User.xml and starts a default profile
 * at started 3, and a second launch reads the saved profile back.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class LaunchTests
{
	[Fact]
	public void First_launch_creates_the_new_profile_and_routes_to_the_garage()
	{
		string folder = Game.NewDataFolder();
		Game.Start(folder);
		Assert.True(File.Exists(Path.Combine(folder, "User.xml")));
		Assert.Equal(folder, Globals.DataPath);
		Assert.Equal(3f, Globals.started);
		Assert.Equal("User1", Globals.username);
		Assert.Equal(20000, Globals.cash);
		// The piracy check stays in force: lvcheck is never set.
		Assert.Equal("1", Globals.logindata["pirata"]);
		Assert.Equal("2", Globals.logindata["slots"]);
	}

	[Fact]
	public void Second_launch_reads_the_saved_profile_back()
	{
		string folder = Game.NewDataFolder();
		functions game = Game.Start(folder);
		// Saved to User.xml before relaunching, since Start resets every game static and only the
		// file carries the value across.
		Globals.usersavedata.cash = "12345";
		game.GetComponent<SaveGame>().Save("User.xml", Globals.usersavedata);
		Game.Start(folder);
		Assert.Equal(12345, Globals.cash);
		Assert.Equal(3f, Globals.started);
	}
}
