/*
 * Drives the garage paths of the functions component on a fresh data folder for each test. Each
 * test starts the game, loads car 1 through Game.LoadCar, and usually runs shopload modes 1 and 2
 * so the catalogue and shop tables are filled first. Shop stock is written as SaleItems files and
 * picked up by shopload mode 3, and purchases go through shopload mode 4 or InAppPurchase.
 * Coroutines are run to completion with Game.Run or Game.Settle before asserting, and results are
 * checked both in Globals and in the XML saves read back through SaveGame.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The garage: shops, store purchases, unlocks, upgrades, paint and the save files, through the
// functions component with car 1 loaded as the missing garage menu loads it.
public class GarageTests
{
	/// <summary>
	/// Runs shopload modes 1 and 2 in turn so the catalogue, pump and shop tables that later calls
	/// read are loaded; the upgrade code goes to LoadCar, where getupgrades decodes it.
	/// </summary>
	static functions Garage(string upgrades = "1111000000000000")
	{
		functions game = Game.Start();
		Game.LoadCar(game, 1, "Lowlow", "3", "1", upgrades);
		Game.Run(game, game.shopload(1, "0"));
		Game.Run(game, game.shopload(2, "0"));
		return game;
	}

	// A shop's stock as it was put on sale this hour.
	static void Stock(functions game, string shop, params string[] items)
	{
		// Stamped with the current day and hour, so shopload mode 3 keeps this as the shop's
		// stock; a file stamped with another hour is replaced, as the restock test shows.
		SaleItems sale = new SaleItems { Day = DateTime.Now.Day, Hour = DateTime.Now.Hour };
		sale.Items.AddRange(items);
		game.GetComponent<SaveGame>().Save("SaleItems" + shop + ".xml", sale);
		Game.Run(game, game.shopload(3, shop));
	}

	static UnlockedItems Unlocked(functions game)
	{
		// Reads UnlockedItems.xml from disk, so assertions see what the game saved rather than
		// what Globals holds.
		return game.GetComponent<SaveGame>().Loadunlockeditems("UnlockedItems.xml", null);
	}

	[Fact]
	public void Shopload_loads_the_catalogue_the_cars_pumps_and_the_shops()
	{
		// Expects pump names at item4 to item6, three shop names, a shop count of "5" and
		// Globals.shoploaded at 2 after the two loads in Garage.
		Garage("11115c0000000000");
		Assert.Equal(new object[] { "Street Pump", "Competition Pump", "Stock Pump" }, new[] { Globals.mypumps["item4"], Globals.mypumps["item5"], Globals.mypumps["item6"] });
		Assert.Equal(new[] { "Hydraulics", "Car Lot", "In App Purchases", "5" }, new[] { Globals.shops["name1"], Globals.shops["name5"], Globals.shops["name20"], Globals.shops["shops"] });
		Assert.Equal(2, Globals.shoploaded);
	}

	[Fact]
	public void A_shop_restocks_from_the_unlocked_items_of_its_range()
	{
		functions game = Garage();
		// A restock can come out empty ("items" absent or "0"), so the stock file is deleted and
		// mode 3 rerun, up to 50 times, until something is on sale.
		for (int tries = 0; tries < 50 && (!Globals.items.ContainsKey("items") || Globals.items["items"] == "0"); tries++)
		{
			File.Delete(Path.Combine(Globals.DataPath, "SaleItems1.xml"));
			Game.Run(game, game.shopload(3, "1"));
		}
		SaleItems sale = game.GetComponent<SaveGame>().Loadsaleitems("SaleItems1.xml", null);
		Assert.NotEmpty(sale.Items);
		// On a fresh profile shop 1 offers only items 5, 66, 70 and 73, and Globals.items mirrors
		// the saved list: its count and each name looked up in Globals.allitems.
		Assert.All(sale.Items, item => Assert.Contains(item, new[] { "5", "66", "70", "73" }));
		Assert.Equal(sale.Items.Count.ToString(), Globals.items["items"]);
		Assert.Equal(Globals.allitems[sale.Items[0] + "-name"], Globals.items["name0"]);
		// Stamped one hour ahead (the modulo wraps hour 23 to 0), so mode 3 treats it as stale and
		// restocks shop 4, which then sells only item 75.
		SaleItems old = new SaleItems { Day = DateTime.Now.Day, Hour = (DateTime.Now.Hour + 1) % 24 };
		old.Items.Add("5");
		game.GetComponent<SaveGame>().Save("SaleItems4.xml", old);
		Game.Run(game, game.shopload(3, "4"));
		Assert.All(game.GetComponent<SaveGame>().Loadsaleitems("SaleItems4.xml", null).Items, item => Assert.Equal("75", item));
	}

	[Fact]
	public void Checkout_writes_the_items_into_the_car_takes_the_price_and_saves()
	{
		functions game = Garage();
		Stock(game, "1", "5", "70");
		// A basket of two lines, item 5 with upgrade slot 0 and item 70 with slot 2, for 2300 in
		// all; from the starting 20000 this leaves 17700.
		Globals.buying["buyingitem0"] = 1;
		Globals.buying["upgrade0"] = 0;
		Globals.buying["buyingitem1"] = 1;
		Globals.buying["upgrade1"] = 2;
		Globals.buying["totalamount"] = "2300";
		Game.Run(game, game.shopload(4, "1"));
		// The items land in loaddata's code, in User.xml's cash and in Car1.xml, whose code is
		// stored encrypted and so is read through decryptString; the sold items leave shop 1's
		// stock and started becomes 22.3.
		Assert.Equal("1131500000000000", Globals.loaddata["c1_carupgrades"]);
		Assert.Equal(17700, Globals.cash);
		Assert.Equal("17700", game.GetComponent<SaveGame>().Loaduser("User.xml", null).cash);
		Assert.Equal("1131500000000000", game.decryptString(game.GetComponent<SaveGame>().Loadcar("Car1.xml", null).c1_carupgrades));
		Assert.Empty(game.GetComponent<SaveGame>().Loadsaleitems("SaleItems1.xml", null).Items);
		Assert.Equal(22.3f, Globals.started);
	}

	[Fact]
	public void The_car_lot_sells_no_car_behind_the_piracy_check()
	{
		functions game = Garage();
		Stock(game, "5", "196");
		Globals.buying["buyingitem0"] = 1;
		Globals.buying["buyingslot0"] = 3;
		Globals.buying["totalamount"] = "0";
		// The refusal is only visible as a printed line, so console output is captured; the
		// finally puts stdout back even when Run fails its settle assertion.
		StringWriter console = new StringWriter();
		TextWriter stdout = Console.Out;
		Console.SetOut(console);
		try
		{
			Game.Run(game, game.shopload(4, "5"));
		}
		finally
		{
			Console.SetOut(stdout);
		}
		Assert.Contains("NO BUYING ALLOWED PIRATE", console.ToString());
		// The refused car leaves no Car3.xml and slot 3 still marked empty in the profile.
		Assert.False(File.Exists(Path.Combine(Globals.DataPath, "Car3.xml")));
		Assert.Equal("0", Globals.usersavedata.carexist_3);
	}

	[Fact]
	public void Store_purchases_unlock_the_game_items_cash_and_fresh_stock()
	{
		functions game = Garage();
		// These three purchases apply without a coroutine run: afterwards fullmobile is 1, slots
		// is "20", User.xml's cash is 30000 (the 20000 start plus 10000) and item 194 is unlocked.
		game.InAppPurchase("FullGame");
		game.InAppPurchase("unlock_cars");
		game.InAppPurchase("ingamemoney_10k");
		Assert.Equal(1, Globals.fullmobile);
		Assert.Equal(new[] { "20", "30000" }, new[] { Globals.usersavedata.slots, game.GetComponent<SaveGame>().Loaduser("User.xml", null).cash });
		Assert.Contains("194", Unlocked(game).Items);
		// Shop 20 no longer lists the FullGame offer once it is bought but still lists
		// ingamemoney_50k.
		Game.Run(game, game.shopload(3, "20"));
		Assert.DoesNotContain("FullGame", Globals.items.Values);
		Assert.Contains("ingamemoney_50k", Globals.items.Values);
		// This purchase runs a coroutine, hence Settle; the stock then holds exactly 5, 66, 70 and
		// 73, oneitemonly is 1 and description1 ends with the one-item limit note.
		game.InAppPurchase("buyany_performanceitem");
		Game.Settle();
		Assert.Equal(new[] { "5", "66", "70", "73" }, Enumerable.Range(0, int.Parse(Globals.items["items"])).Select(i => Globals.items["item" + i]).OrderBy(i => i));
		Assert.Equal(1, guiupdate.oneitemonly);
		Assert.EndsWith("(1 item limit)", Globals.shops["description1"]);
		// With started at 22.1, restock_shops deletes the stock just written for shop 0.
		Stock(game, "0", "98");
		Globals.started = 22.1f;
		game.InAppPurchase("restock_shops");
		Assert.False(File.Exists(Path.Combine(Globals.DataPath, "SaleItems0.xml")));
	}

	[Fact]
	public void Cheatunlock_unlocks_items_that_were_locked()
	{
		functions game = Garage();
		// Mode 0 is called before the snapshot; mode 1 is then retried up to 100 times because a
		// single call may unlock nothing, and exactly one new, named item is expected.
		game.cheatunlock(0);
		UnlockedItems before = Unlocked(game);
		for (int tries = 0; tries < 100 && Unlocked(game).Items.Count == before.Items.Count; tries++)
			game.cheatunlock(1);
		UnlockedItems after = Unlocked(game);
		Assert.Equal(before.Items.Count + 1, after.Items.Count);
		Assert.DoesNotContain(after.Items.Last(), before.Items);
		Assert.NotNull(Globals.allitems[after.Items.Last() + "-name"]);
	}

	[Fact]
	public void Getupgrades_and_updatepower_work_out_the_pumps_power_and_class_and_save()
	{
		// getupgrades maps this code to cylinder upgrades 1 and 1, battery 5, wheels 4, ko 3 and
		// top 2; updatepower then gives a battery power of 166.66667, the three pump powers shown,
		// class "1", and saves the code unchanged to Car1.xml.
		functions game = Garage("33115c002000eCo0");
		Assert.Equal(new object[] { 1, 1, 5, 4, 3, 2 }, new[] { Globals.upgrades["c1_flcylinderupgrade"], Globals.upgrades["c1_frcylinderupgrade"], Globals.upgrades["c1_battery"], Globals.upgrades["c1_wheels"], Globals.upgrades["c1_ko"], Globals.upgrades["c1_top"] });
		game.updatepower(0, 0);
		Assert.Equal(166.66667f, Globals.batterypower);
		Assert.Equal(new[] { 766.66667f, 1066.66667f, 566.66667f }, new[] { Globals.mp1power, Globals.mp2power, Globals.mp3power });
		Assert.Equal("1", Globals.loaddata["c1_carclass"]);
		Assert.Equal("33115c002000eCo0", game.decryptString(game.GetComponent<SaveGame>().Loadcar("Car1.xml", null).c1_carupgrades));
		// Reloading car 1 with a code that differs only in its first two characters makes
		// updatepower save class "2" as carclass_1.
		Game.LoadCar(game, 1, "Lowlow", "3", "1", "21115c002000eCo0");
		game.updatepower(0, 0);
		Assert.Equal("2", game.GetComponent<SaveGame>().Loaduser("User.xml", null).carclass_1);
	}

	[Fact]
	public void Shopupgrade_writes_each_kind_of_item_into_its_place_of_the_code()
	{
		functions game = Garage();
		// Feeds a code, a slot and an item to shopupgrade and returns the new code; traced cases:
		// item 12 puts 'c' at index 7, 66 puts '7' at index 12, 70 and 71 write '3' and '5' at the
		// slot, 85 puts '4' at index 14 and 93 turns that '4' into 'o' but leaves a '0' there
		// alone, and "05" changes nothing.
		Func<string, int, string, string> buy = (code, slot, item) => game.shopupgrade(code.ToCharArray(), slot, item);
		Assert.Equal("1111000c00000000", buy("1111000000000000", 3, "12"));
		Assert.Equal("1111000c0000O000", buy("111100000000O000", 3, "12"));
		Assert.Equal("1111000000007000", buy("1111000000000000", 0, "66"));
		Assert.Equal("3111000000000000", buy("1111000000000000", 0, "70"));
		Assert.Equal("5111000000000000", buy("3111000000000000", 0, "71"));
		Assert.Equal("1111000000000040", buy("1111000000000000", 0, "85"));
		Assert.Equal("11110000000000o0", buy("1111000000000040", 0, "93"));
		Assert.Equal("1111000000000000", buy("1111000000000000", 0, "93"));
		Assert.Equal("1111000000000000", buy("1111000000000000", 0, "05"));
	}

	[Fact]
	public void Updatecolor_paints_the_seven_colours_and_reloads_the_game()
	{
		functions game = Garage();
		for (int n = 1; n <= 7; n++)
		{
			// Each colour is "00ff" plus n plus "0" with type n % 2; the type digit is appended on
			// save, so colour 1 becomes "00ff101" and colour 7 "00ff701".
			Globals.tempdata["color" + n] = "00ff" + n + "0";
			Globals.tempdata["color" + n + "_type"] = n % 2;
		}
		Globals.tempdata["carcolors"] = "2222331312777766666";
		Globals.tempcash = 19000;
		game.updatecolor(1);
		Game.Settle();
		Assert.Equal(4f, Globals.started);
		Car car = game.GetComponent<SaveGame>().Loadcar("Car1.xml", null);
		Assert.Equal(new[] { "00ff101", "00ff701" }, new[] { car.c1_color1, car.c1_color7 });
		Assert.Equal("2222331312777766666", game.decryptString(car.c1_carcolors));
		Assert.Equal("00ff101", Globals.loaddata["c1_color1"]);
		Assert.Equal(19000, Globals.cash);
		// Counts the GUI calls logged so far so that only the slider's own draws are compared: a
		// label and a slider for each of red, green and blue, returning the input colour here.
		int drawn = GUI.drawn.Count;
		Color picked = game.GetComponent<guiupdate>().RGBLabelSlider(new Rect(0, 0, 100, 20), new Color(0.1f, 0.2f, 0.3f, 1));
		Assert.Equal(new Color(0.1f, 0.2f, 0.3f, 1), picked);
		Assert.Equal(new[] { "label:Red", "slider:0.1", "label:Green", "slider:0.2", "label:Blue", "slider:0.3" }, GUI.drawn.Skip(drawn));
	}
}
