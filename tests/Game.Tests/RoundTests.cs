using UnityEngine;
using Xunit;

// The end of a round against the AI: updategui sends gameend when the time is up, gameend pays out.
public class RoundTests
{
	// Starts a round with this bet, hops these heights and lets the time run out.
	static void Round(functions game, string bet, int mine, int ai)
	{
		// The bet is set before startgame runs.
		Globals.betamount = bet;
		Game.Run(game, game.startgame(1));
		Globals.c1_maxheightc = mine;
		Globals.c2_maxheightc = ai;
		Game.EndRound();
	}

	[Fact]
	public void A_won_bet_pays_double_and_counts_the_win_a_lost_one_counts_for_the_AI()
	{
		functions game = Game.Start();
		// A win of 1500 over 1200 with 1000 at stake: 20000 becomes 21000. The lost round below
		// takes it back to 20000 and resets wins.
		Round(game, "1000", 1500, 1200);
		Assert.Equal(21000, Globals.cash);
		Assert.Equal("21000", game.GetComponent<SaveGame>().Loaduser("User.xml", null).cash);
		Assert.Equal(1, Globals.wins);
		Assert.Empty(Globals.unlockedtext);
		Round(game, "1000", 900, 1200);
		Assert.Equal(20000, Globals.cash);
		Assert.Equal(0, Globals.wins);
		Assert.Equal(1, Globals.aiwins);
	}

	[Fact]
	public void Payouts_stop_at_the_300000_cap_and_a_dance_pays_its_score()
	{
		functions game = Game.Start();
		Globals.cash = 299500;
		// logindata cash is set along with Globals.cash. 299500 + 1000 would pass 300000, so the
		// cash stays at 299500.
		Globals.logindata["cash"] = "299500";
		Round(game, "1000", 1500, 1200);
		Assert.Equal(299500, Globals.cash);
		Globals.cash = 20000;
		Globals.gametype = 2;
		Globals.dancingmultiplier = 4;
		Globals.betamount = "0";
		Game.Run(game, game.startgame(1));
		// The dance pays its score times the multiplier: 150 × 4 = 600, and 20000 + 600 = 20600.
		Globals.c1_maxheightd = "150";
		Game.EndRound();
		Assert.Equal(20600, Globals.cash);
	}
}
