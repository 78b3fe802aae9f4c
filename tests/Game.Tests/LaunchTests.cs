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
		Globals.usersavedata.cash = "12345";
		game.GetComponent<SaveGame>().Save("User.xml", Globals.usersavedata);
		Game.Start(folder);
		Assert.Equal(12345, Globals.cash);
		Assert.Equal(3f, Globals.started);
	}

	[Fact]
	public void SaveGame_writes_and_reads_back_a_profile_and_a_car()
	{
		SaveGame save = Game.Start().GetComponent<SaveGame>();
		user profile = new user { username = "Rider", cash = "777", carname_3 = "Blue Bird" };
		Car car = new Car { name = "Blue Bird", c1_carupgrades = "1111000000000000", c1_color1 = "ff8c000" };
		save.Save("User.xml", profile);
		save.Save("Car3.xml", car);
		user readProfile = save.Loaduser("User.xml", new user());
		Car readCar = save.Loadcar("Car3.xml", new Car());
		Assert.Equal(new[] { "Rider", "777", "Blue Bird" }, new[] { readProfile.username, readProfile.cash, readProfile.carname_3 });
		Assert.Equal(new[] { "Blue Bird", "1111000000000000", "ff8c000" }, new[] { readCar.name, readCar.c1_carupgrades, readCar.c1_color1 });
	}
}
