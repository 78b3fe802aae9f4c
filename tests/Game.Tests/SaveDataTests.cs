/*
 * Exercises the profile and car save calls on a fresh data folder and checks them by reading
 * User.xml and Car1.xml back through SaveGame rather than through Globals.
 */
using System.IO;
using UnityEngine;
using Xunit;

// The save-data upkeep of the garage and options menus, through the functions component.
public class SaveDataTests
{
	static user Profile(functions game)
	{
		return game.GetComponent<SaveGame>().Loaduser("User.xml", null);
	}

	static Car Car1(functions game)
	{
		return game.GetComponent<SaveGame>().Loadcar("Car1.xml", null);
	}

	[Fact]
	public void The_rating_reward_options_and_the_options_load_go_through_User_xml()
	{
		functions game = Game.Start();
		// With rategame at "1" SaveUser saves 300000 from a cash of 280000; after rategame goes
		// back to "0" a second save still gives 300000.
		Globals.logindata["rategame"] = "1";
		Globals.cash = 280000;
		game.SaveUser();
		Assert.Equal("300000", Profile(game).cash);
		Globals.hidecars = 2;
		Globals.hidetextures = 3;
		game.saveoptions();
		Assert.Equal(new[] { "2", "3" }, new[] { Profile(game).hidecars, Profile(game).hidetextures });
		Globals.hidecars = 0;
		// hidecars was zeroed just before, so reading 2 shows preloadoptions took it from
		// User.xml; it also refreshes logindata's cash and slots.
		Game.Run(game, game.preloadoptions());
		Assert.Equal(2, Globals.hidecars);
		Assert.Equal("300000", Globals.logindata["cash"]);
		Assert.Equal("2", Globals.logindata["slots"]);
		Globals.logindata["rategame"] = "0";
		game.SaveUser();
		Assert.Equal("300000", Profile(game).cash);
	}

	[Fact]
	public void The_clear_functions_reset_the_cars_parts_paint_name_and_the_profile()
	{
		functions game = Game.Start();
		// The car gets a non-default code, paint colour and second mural so each clear call has
		// something to undo; checkcarnames returns true for "lowlow", the loaded name in other
		// case, and false for "Other".
		Game.LoadCar(game, 1, "Lowlow", "3", "1", "33115c002000eCo0");
		Globals.carsavedata.c1_color1 = "ff00001";
		Globals.carsavedata.c1_cartexture2 = "http://www.murals.example/flames.png";
		game.updatepower(0, 0);
		Assert.True(game.checkcarnames("lowlow", 2));
		Assert.False(game.checkcarnames("Other", 2));
		game.clearupgrades();
		Assert.Equal("1111000000000000", game.decryptString(Car1(game).c1_carupgrades));
		// clearpaint(0, 0, 1) restores colour 1 and the first texture to defaults and keeps the
		// second texture.
		game.clearpaint(0, 0, 1);
		Assert.Equal(new[] { "9999990", "http://www.game.example/blank.png", "http://www.murals.example/flames.png" }, new[] { Car1(game).c1_color1, Car1(game).c1_cartexture1, Car1(game).c1_cartexture2 });
		game.clearcarname();
		Assert.Equal(new[] { "StarterChipper", "StarterChipper" }, new[] { Car1(game).name, Profile(game).carname_1 });
		Globals.usersavedata.username = "Rider";
		// clearusername resets the name to "User1" and empties the password; cleartrialdata writes
		// car slots through Car20.xml with the default code and class "1".
		game.clearusername();
		Assert.Equal(new[] { "User1", string.Empty }, new[] { Profile(game).username, Profile(game).password });
		game.cleartrialdata();
		Car last = game.GetComponent<SaveGame>().Loadcar("Car20.xml", null);
		Assert.Equal(new[] { "1111000000000000", "1" }, new[] { game.decryptString(last.c1_carupgrades), Profile(game).carclass_20 });
	}

	[Fact]
	public void Preloadoptioncars_takes_the_saved_car_photos()
	{
		functions game = Game.Start();
		// Only 1.png exists, so car1 gets a 100-pixel-wide icon and car2 stays null.
		File.WriteAllBytes(Path.Combine(Globals.DataPath, "1.png"), new Texture2D(100, 100).EncodeToPNG());
		Game.Run(game, game.preloadoptioncars());
		Assert.Equal(100, game.GetComponent<guiupdate>().caricons["car1"].width);
		Assert.Null(game.GetComponent<guiupdate>().caricons["car2"]);
	}
}
