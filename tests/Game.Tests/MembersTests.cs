using UnityEngine;
using Xunit;

// The members issue 3 wrote, run through the functions component of the launched scene.
public class MembersTests
{
	[Fact]
	public void HexToRGB_reads_six_hex_digits_as_a_colour()
	{
		functions game = Game.Start();
		Assert.Equal(new Color(1f, 140 / 255f, 0f, 1f), game.HexToRGB("ff8c00"));
	}

	[Fact]
	public void Pumppower_is_the_stock_power_or_rises_with_the_pump_quality()
	{
		functions game = Game.Start();
		Globals.allitems["12-quality"] = "3";
		Assert.Equal(400f, game.pumppower("0"));
		Assert.Equal(700f, game.pumppower("c"));
	}

	[Fact]
	public void Classcheck_tells_the_car_class_from_the_first_two_corners_of_an_upgrade_code()
	{
		functions game = Game.Start();
		Assert.Equal(1, game.classcheck("1111000000000000".ToCharArray()));
		Assert.Equal(2, game.classcheck("2111000000000000".ToCharArray()));
	}

	[Fact]
	public void Finalizechallenge_marks_the_current_challenge_done()
	{
		functions game = Game.Start();
		Globals.logindata["currentchallenge"] = "7";
		game.finalizechallenge();
		Assert.Equal("1", Globals.logindata["challengedone7"]);
	}
}
