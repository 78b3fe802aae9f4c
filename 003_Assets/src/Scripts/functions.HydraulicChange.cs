/*
 * Rewrites the first four entries of an upgrade code array so that each one reflects a chosen
 * pump, then returns all sixteen entries joined into one string. hydraulicchange works in three
 * passes over slots 0 to 3. First it looks each slot's character up in seven fixed character
 * lists, which gives five upgrade flags and a pump value. Next, the four pump arguments may
 * override that pump value. Last, a priority chain keyed on the flags and the pump picks the
 * replacement character. The loop counter i is a class member rather than a local, so every call
 * also changes that shared state and leaves it at the last list's length, 24.
 */
using UnityEngine;

public partial class functions : MonoBehaviour 
{// main functions

	/// <summary>
	/// The array is changed in place, so the caller's carupgrades holds the new characters after
	/// the call, and the returned string is built from that same array. Slots 0, 1, 2 and 3 each go
	/// through the same lookup and chain, using the fl, fr, bl and br variables in turn, paired
	/// with flpump, frpump, blpump and brpump. Slots 4 to 15 are only read to build the result, so
	/// the array must hold at least sixteen entries.
	/// </summary>
	public string hydraulicchange (UnityScript.Lang.Array carupgrades, System.Object flpump, System.Object frpump, System.Object blpump, System.Object brpump)
	{
		// Each list is the set of slot characters that carry one upgrade, and the chain at the end
		// rebuilds a character from its pattern of memberships. Every character in hoseupgrade
		// also appears here, so a slot that gets flag 2 always gets flag 1 as well. The chain
		// depends on that.
		UnityScript.Lang.Array cylinderupgrade = new UnityScript.Lang.Array(new object[] {
		"3", "4", "5", "6", "d", "e", "f", "g", "h", "i", "j", "k", "l", "m", "n", "o", 
		"v", "w", "x", "y", "z", "A", "B", "C", "D", "E", "F", "G", 
		"J", "K", "L", "M" });
		// Holds 16 characters, all drawn from cylinderupgrade. This subset is why the chain tests
		// each fl2 combination before the fl1 combination with the same other flags.
		UnityScript.Lang.Array hoseupgrade = new UnityScript.Lang.Array(new object[] {
		"5", "6", "j", "k", "l", "m", "n", "o", 
		"B", "C", "D", "E", "F", "G", 
		"L", "M" });
		// fittingupgrade, springsupgrade and adexupgrade give flags 3, 4 and 5. Unlike the hose
		// list, they overlap cylinderupgrade only in part: 'p' is in fittingupgrade and
		// springsupgrade but not in cylinderupgrade, so it yields flags 3 and 4 alone.
		UnityScript.Lang.Array fittingupgrade = new UnityScript.Lang.Array(new object[] {
		"7", "8", "d", "e", "j", "k", "p", "q", "r", "s", 
		"v", "w", "x", "y", "B", "C", "D", "E", 
		"H", "I", "J", "K", "L", "M" });
		// The characters H to M appear in all three of the fitting, springs and adex lists, so
		// each of them sets flags 3, 4 and 5 together.
		UnityScript.Lang.Array springsupgrade = new UnityScript.Lang.Array(new object[] {
		"9", "a", "f", "g", "l", "m", "p", "q", "t", "u", 
		"v", "w", "z", "A", "B", "C", "F", "G", 
		"H", "I", "J", "K", "L", "M" });
		// Like the fitting and springs lists, this one has 24 characters. A character found in
		// none of the five upgrade lists yields no flags at all, and only its pump value can still
		// change the slot.
		UnityScript.Lang.Array adexupgrade = new UnityScript.Lang.Array(new object[] {
		"b", "c", "h", "i", "n", "o", "r", "s", "t", "u", 
		"x", "y", "z", "A", "D", "E", "F", "G", 
		"H", "I", "J", "K", "L", "M" });
		// firstpump and secondpump split the 48 characters 1 to 9, a to z and A to M between them
		// with no overlap, alternating along that order ('1' first, '2' second, 'a' second, 'b'
		// first). A slot whose text is one of those characters therefore sets exactly one pump
		// value, and any other text sets none.
		UnityScript.Lang.Array firstpump = new UnityScript.Lang.Array(new object[] {
		"1", "3", "5", "7", "9", "b", "d", "f", "h", "j", "l", "n", "p", "r", "t", "v",
		"x", "z", "B", "D", "F", "H", "J", "L" });
		// The pump scan for this list runs after the firstpump scan and assigns 2 unconditionally
		// on a match. Because no character is in both lists, at most one of the two scans ever
		// writes the pump value.
		UnityScript.Lang.Array secondpump = new UnityScript.Lang.Array(new object[] {
		"2", "4", "6", "8", "a", "c", "e", "g", "i", "k", "m", "o", "q", "s", "u", "w", "y",
		"A", "C", "E", "G", "I", "K", "M" });
		
		// Each group holds five upgrade flags, 0 or 1, and a pump value p. p is 0 for no pump, 1
		// for a firstpump character and 2 for a secondpump character. All start at 0, so a slot
		// character found in no list leaves every value unset.
		int fl1 = 0; int fl2 = 0; int fl3 = 0; int fl4 = 0; int fl5 = 0; int flp = 0;
		int fr1 = 0; int fr2 = 0; int fr3 = 0; int fr4 = 0; int fr5 = 0; int frp = 0;
		int bl1 = 0; int bl2 = 0; int bl3 = 0; int bl4 = 0; int bl5 = 0; int blp = 0;
		int br1 = 0; int br2 = 0; int br3 = 0; int br4 = 0; int br5 = 0; int brp = 0;
		// cylinderupgrade = 1 check
		i = 0;
		// Each scan walks its whole list and does not stop at a match. A repeated hit would only
		// set the flag to 1 again, and flags never go back to 0 within a call.
		while (i < cylinderupgrade.length)
		{
			// Calling ToString on both sides compares text, so a slot holding a char, which the
			// chain below stores, matches just like a one-letter string. If a slot holds null,
			// ToString throws a NullReferenceException before anything is written.
			if (carupgrades[0].ToString() == cylinderupgrade[i].ToString())
			{ 
				fl1 = 1;
			}
			i++;
		}
		// hoseupgrade = 2 check
		i = 0;
		// Sets fl2 for slot 0. Since every hose character is also a cylinder character, fl2 set
		// means fl1 is set too.
		while (i < hoseupgrade.length)
		{
			if (carupgrades[0].ToString() == hoseupgrade[i].ToString())
			{ 
				fl2 = 1;
			}
			i++;
		}
		// fittingupgrade = 3 check
		i = 0;
		// Sets fl3 for slot 0. This flag is independent of the cylinder and hose flags: 'p' sets
		// fl3 without fl1.
		while (i < fittingupgrade.length)
		{
			if (carupgrades[0].ToString() == fittingupgrade[i].ToString())
			{ 
				fl3 = 1;
			}
			i++;
		}
		// springsupgrade = 4 check
		i = 0;
		while (i < springsupgrade.length)
		{
			if (carupgrades[0].ToString() == springsupgrade[i].ToString())
			{ 
				fl4 = 1;
			}
			i++;
		}
		// adexupgrade = 5 check
		i = 0;
		while (i < adexupgrade.length)
		{
			if (carupgrades[0].ToString() == adexupgrade[i].ToString())
			{ 
				fl5 = 1;
			}
			i++;
		}
		// firstpump = hz check
		i = 0;
		// A match here gives flp 1. A match in the next scan gives flp 2, and a character in
		// neither list leaves flp at 0.
		while (i < firstpump.length)
		{
			if (carupgrades[0].ToString() == firstpump[i].ToString())
			{ 
				flp = 1;
			}
			i++;
		}
		// secondpump = g1 check
		i = 0;
		while (i < secondpump.length)
		{
			if (carupgrades[0].ToString() == secondpump[i].ToString())
			{ 
				flp = 2;
			}
			i++;
		}
		// cylinderupgrade = 1 check
		i = 0;
		// Slot 1 repeats the seven scans of slot 0 into the fr variables. Nothing carries over
		// from slot 0, because each slot has its own set of flags.
		while (i < cylinderupgrade.length)
		{
			if (carupgrades[1].ToString() == cylinderupgrade[i].ToString())
			{ 
				fr1 = 1;
			}
			i++;
		}
		// hoseupgrade = 2 check
		i = 0;
		while (i < hoseupgrade.length)
		{
			if (carupgrades[1].ToString() == hoseupgrade[i].ToString())
			{ 
				fr2 = 1;
			}
			i++;
		}
		// fittingupgrade = 3 check
		i = 0;
		while (i < fittingupgrade.length)
		{
			if (carupgrades[1].ToString() == fittingupgrade[i].ToString())
			{ 
				fr3 = 1;
			}
			i++;
		}
		// springsupgrade = 4 check
		i = 0;
		while (i < springsupgrade.length)
		{
			if (carupgrades[1].ToString() == springsupgrade[i].ToString())
			{ 
				fr4 = 1;
			}
			i++;
		}
		// adexupgrade = 5 check
		i = 0;
		while (i < adexupgrade.length)
		{
			if (carupgrades[1].ToString() == adexupgrade[i].ToString())
			{ 
				fr5 = 1;
			}
			i++;
		}
		// firstpump = hz check
		i = 0;
		while (i < firstpump.length)
		{
			if (carupgrades[1].ToString() == firstpump[i].ToString())
			{ 
				frp = 1;
			}
			i++;
		}
		// secondpump = g1 check
		i = 0;
		while (i < secondpump.length)
		{
			if (carupgrades[1].ToString() == secondpump[i].ToString())
			{ 
				frp = 2;
			}
			i++;
		}
		// cylinderupgrade = 1 check
		i = 0;
		// Slot 2 runs the same seven scans into the bl variables.
		while (i < cylinderupgrade.length)
		{
			if (carupgrades[2].ToString() == cylinderupgrade[i].ToString())
			{ 
				bl1 = 1;
			}
			i++;
		}
		// hoseupgrade = 2 check
		i = 0;
		while (i < hoseupgrade.length)
		{
			if (carupgrades[2].ToString() == hoseupgrade[i].ToString())
			{ 
				bl2 = 1;
			}
			i++;
		}
		// fittingupgrade = 3 check
		i = 0;
		while (i < fittingupgrade.length)
		{
			if (carupgrades[2].ToString() == fittingupgrade[i].ToString())
			{ 
				bl3 = 1;
			}
			i++;
		}
		// springsupgrade = 4 check
		i = 0;
		while (i < springsupgrade.length)
		{
			if (carupgrades[2].ToString() == springsupgrade[i].ToString())
			{ 
				bl4 = 1;
			}
			i++;
		}
		// adexupgrade = 5 check
		i = 0;
		while (i < adexupgrade.length)
		{
			if (carupgrades[2].ToString() == adexupgrade[i].ToString())
			{ 
				bl5 = 1;
			}
			i++;
		}
		// firstpump = hz check
		i = 0;
		while (i < firstpump.length)
		{
			if (carupgrades[2].ToString() == firstpump[i].ToString())
			{ 
				blp = 1;
			}
			i++;
		}
		// secondpump = g1 check
		i = 0;
		while (i < secondpump.length)
		{
			if (carupgrades[2].ToString() == secondpump[i].ToString())
			{ 
				blp = 2;
			}
			i++;
		}
		// cylinderupgrade = 1 check
		i = 0;
		// Slot 3 runs the same seven scans into the br variables. This is the last use of i, which
		// ends at 24.
		while (i < cylinderupgrade.length)
		{
			if (carupgrades[3].ToString() == cylinderupgrade[i].ToString())
			{ 
				br1 = 1;
			}
			i++;
		}
		// hoseupgrade = 2 check
		i = 0;
		while (i < hoseupgrade.length)
		{
			if (carupgrades[3].ToString() == hoseupgrade[i].ToString())
			{ 
				br2 = 1;
			}
			i++;
		}
		// fittingupgrade = 3 check
		i = 0;
		while (i < fittingupgrade.length)
		{
			if (carupgrades[3].ToString() == fittingupgrade[i].ToString())
			{ 
				br3 = 1;
			}
			i++;
		}
		// springsupgrade = 4 check
		i = 0;
		while (i < springsupgrade.length)
		{
			if (carupgrades[3].ToString() == springsupgrade[i].ToString())
			{ 
				br4 = 1;
			}
			i++;
		}
		// adexupgrade = 5 check
		i = 0;
		while (i < adexupgrade.length)
		{
			if (carupgrades[3].ToString() == adexupgrade[i].ToString())
			{ 
				br5 = 1;
			}
			i++;
		}
		// firstpump = hz check
		i = 0;
		while (i < firstpump.length)
		{
			if (carupgrades[3].ToString() == firstpump[i].ToString())
			{ 
				brp = 1;
			}
			i++;
		}
		// secondpump = g1 check
		i = 0;
		while (i < secondpump.length)
		{
			if (carupgrades[3].ToString() == secondpump[i].ToString())
			{ 
				brp = 2;
			}
			i++;
		}		
		// A pump argument equal to 1 or 2 replaces the pump value read from the slot character, so
		// the chain below re-encodes the same upgrade flags with the new pump. Any other argument
		// keeps the character's own pump value. The test goes through the Boo runtime's
		// EqualityOperator on the boxed argument rather than C# reference equality, so a boxed
		// integer 1 matches 1.
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(flpump, 1)) flp = 1; else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(flpump, 2)) flp = 2;
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(frpump, 1)) frp = 1; else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(frpump, 2)) frp = 2;
		// The bl and br arguments are compared with 3 and 4, whereas fl and fr use 1 and 2. Here 3
		// gives blp 1 and 4 gives blp 2.
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(blpump, 3)) blp = 1; else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(blpump, 4)) blp = 2;
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(brpump, 3)) brp = 1; else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(brpump, 4)) brp = 2;

		
		if (fl2 == 1	&& fl3 == 1	&& fl4 == 1	&& fl5 == 1 && fl5 == 1 && flp == 2) carupgrades[0] = System.Convert.ToChar("M");
		else if (fl2 == 1	&& fl3 == 1	&& fl4 == 1	&& fl5 == 1 && fl5 == 1 && flp == 1) carupgrades[0] = System.Convert.ToChar("L");
		else if (fl1 == 1	&& fl3 == 1	&& fl4 == 1	&& fl5 == 1 && fl5 == 1 && flp == 2) carupgrades[0] = System.Convert.ToChar("K");
		else if (fl1 == 1	&& fl3 == 1	&& fl4 == 1	&& fl5 == 1 && fl5 == 1 && flp == 1) carupgrades[0] = System.Convert.ToChar("J");
		else if (fl3 == 1 && fl4 == 1	&& fl5 == 1	&& flp == 2) carupgrades[0] = System.Convert.ToChar("I");
		else if (fl3 == 1 && fl4 == 1	&& fl5 == 1	&& flp == 1) carupgrades[0] = System.Convert.ToChar("H");
		else if (fl2 == 1	&& fl4 == 1	&& fl5 == 1	&& flp == 2) carupgrades[0] = System.Convert.ToChar("G");
		else if (fl2 == 1	&& fl4 == 1	&& fl5 == 1	&& flp == 1) carupgrades[0] = System.Convert.ToChar("F");
		else if (fl2 == 1	&& fl3 == 1	&& fl5 == 1	&& flp == 2) carupgrades[0] = System.Convert.ToChar("E");
		else if (fl2 == 1	&& fl3 == 1	&& fl5 == 1	&& flp == 1) carupgrades[0] = System.Convert.ToChar("D");
		else if (fl2 == 1	&& fl3 == 1	&& fl4 == 1	&& flp == 2) carupgrades[0] = System.Convert.ToChar("C");
		else if (fl2 == 1	&& fl3 == 1	&& fl4 == 1	&& flp == 1) carupgrades[0] = System.Convert.ToChar("B");
		else if (fl1 == 1	&& fl4 == 1	&& fl5 == 1	&& flp == 2) carupgrades[0] = System.Convert.ToChar("A");
		else if (fl1 == 1	&& fl4 == 1	&& fl5 == 1	&& flp == 1) carupgrades[0] = System.Convert.ToChar("z");
		else if (fl1 == 1	&& fl3 == 1	&& fl5 == 1	&& flp == 2) carupgrades[0] = System.Convert.ToChar("y");
		else if (fl1 == 1	&& fl3 == 1	&& fl5 == 1	&& flp == 1) carupgrades[0] = System.Convert.ToChar("x");
		else if (fl1 == 1	&& fl3 == 1	&& fl4 == 1	&& flp == 2) carupgrades[0] = System.Convert.ToChar("w");
		else if (fl1 == 1	&& fl3 == 1	&& fl4 == 1	&& flp == 1) carupgrades[0] = System.Convert.ToChar("v");
		else if (fl4 == 1	&& fl5 == 1	&& flp == 2) carupgrades[0] = System.Convert.ToChar("u");
		else if (fl4 == 1	&& fl5 == 1	&& flp == 1) carupgrades[0] = System.Convert.ToChar("t");
		else if (fl3 == 1	&& fl5 == 1	&& flp == 2) carupgrades[0] = System.Convert.ToChar("s");
		else if (fl3 == 1	&& fl5 == 1	&& flp == 1) carupgrades[0] = System.Convert.ToChar("r");
		else if (fl3 == 1	&& fl4 == 1	&& flp == 2) carupgrades[0] = System.Convert.ToChar("q");
		else if (fl3 == 1	&& fl4 == 1	&& flp == 1) carupgrades[0] = System.Convert.ToChar("p");
		else if (fl2 == 1	&& fl5 == 1	&& flp == 2) carupgrades[0] = System.Convert.ToChar("o");
		else if (fl2 == 1	&& fl5 == 1	&& flp == 1) carupgrades[0] = System.Convert.ToChar("n");
		else if (fl2 == 1	&& fl4 == 1	&& flp == 2) carupgrades[0] = System.Convert.ToChar("m");
		else if (fl2 == 1	&& fl4 == 1	&& flp == 1) carupgrades[0] = System.Convert.ToChar("l");
		else if (fl2 == 1	&& fl3 == 1	&& flp == 2) carupgrades[0] = System.Convert.ToChar("k");
		else if (fl2 == 1	&& fl3 == 1	&& flp == 1) carupgrades[0] = System.Convert.ToChar("j");
		else if (fl1 == 1	&& fl5 == 1	&& flp == 2) carupgrades[0] = System.Convert.ToChar("i");
		else if (fl1 == 1	&& fl5 == 1	&& flp == 1) carupgrades[0] = System.Convert.ToChar("h");
		else if (fl1 == 1	&& fl4 == 1	&& flp == 2) carupgrades[0] = System.Convert.ToChar("g");
		else if (fl1 == 1	&& fl4 == 1	&& flp == 1) carupgrades[0] = System.Convert.ToChar("f");
		else if (fl1 == 1	&& fl3 == 1	&& flp == 2) carupgrades[0] = System.Convert.ToChar("e");
		else if (fl1 == 1	&& fl3 == 1	&& flp == 1) carupgrades[0] = System.Convert.ToChar("d");
		else if (fl5 == 1	&& flp == 2) carupgrades[0] = System.Convert.ToChar("c");
		else if (fl5 == 1	&& flp == 1) carupgrades[0] = System.Convert.ToChar("b");
		else if (fl4 == 1	&& flp == 2) carupgrades[0] = System.Convert.ToChar("a");
		else if (fl4 == 1	&& flp == 1) carupgrades[0] = System.Convert.ToChar("9");
		else if (fl3 == 1	&& flp == 2) carupgrades[0] = System.Convert.ToChar("8");
		else if (fl3 == 1	&& flp == 1) carupgrades[0] = System.Convert.ToChar("7");
		else if (fl2 == 1	&& flp == 2) carupgrades[0] = System.Convert.ToChar("6");
		else if (fl2 == 1	&& flp == 1) carupgrades[0] = System.Convert.ToChar("5");
		else if (fl1 == 1	&& flp == 2) carupgrades[0] = System.Convert.ToChar("4");
		else if (fl1 == 1	&& flp == 1) carupgrades[0] = System.Convert.ToChar("3");
		else if (flp == 2) carupgrades[0] = System.Convert.ToChar("2");
		else if (flp == 1) carupgrades[0] = System.Convert.ToChar("1");
		
		// The same chain for slot 1. Worked example: carupgrades[1] is 'd'. The scans find 'd' in
		// cylinderupgrade, fittingupgrade and firstpump, giving fr1 1, fr3 1 and frp 1. Every
		// earlier branch needs fr2, fr4, fr5 or frp 2, so the d branch matches and the slot stays
		// 'd'. If frpump is 2, frp becomes 2 and the e branch matches instead, turning the slot
		// into 'e'.
		if (fr2 == 1	&& fr3 == 1	&& fr4 == 1	&& fr5 == 1 && fr5 == 1 && frp == 2) carupgrades[1] = System.Convert.ToChar("M");
		else if (fr2 == 1	&& fr3 == 1	&& fr4 == 1	&& fr5 == 1 && fr5 == 1 && frp == 1) carupgrades[1] = System.Convert.ToChar("L");
		else if (fr1 == 1	&& fr3 == 1	&& fr4 == 1	&& fr5 == 1 && fr5 == 1 && frp == 2) carupgrades[1] = System.Convert.ToChar("K");
		else if (fr1 == 1	&& fr3 == 1	&& fr4 == 1	&& fr5 == 1 && fr5 == 1 && frp == 1) carupgrades[1] = System.Convert.ToChar("J");
		else if (fr3 == 1 && fr4 == 1	&& fr5 == 1	&& frp == 2) carupgrades[1] = System.Convert.ToChar("I");
		else if (fr3 == 1 && fr4 == 1	&& fr5 == 1	&& frp == 1) carupgrades[1] = System.Convert.ToChar("H");
		else if (fr2 == 1	&& fr4 == 1	&& fr5 == 1	&& frp == 2) carupgrades[1] = System.Convert.ToChar("G");
		else if (fr2 == 1	&& fr4 == 1	&& fr5 == 1	&& frp == 1) carupgrades[1] = System.Convert.ToChar("F");
		else if (fr2 == 1	&& fr3 == 1	&& fr5 == 1	&& frp == 2) carupgrades[1] = System.Convert.ToChar("E");
		else if (fr2 == 1	&& fr3 == 1	&& fr5 == 1	&& frp == 1) carupgrades[1] = System.Convert.ToChar("D");
		else if (fr2 == 1	&& fr3 == 1	&& fr4 == 1	&& frp == 2) carupgrades[1] = System.Convert.ToChar("C");
		else if (fr2 == 1	&& fr3 == 1	&& fr4 == 1	&& frp == 1) carupgrades[1] = System.Convert.ToChar("B");
		else if (fr1 == 1	&& fr4 == 1	&& fr5 == 1	&& frp == 2) carupgrades[1] = System.Convert.ToChar("A");
		else if (fr1 == 1	&& fr4 == 1	&& fr5 == 1	&& frp == 1) carupgrades[1] = System.Convert.ToChar("z");
		else if (fr1 == 1	&& fr3 == 1	&& fr5 == 1	&& frp == 2) carupgrades[1] = System.Convert.ToChar("y");
		else if (fr1 == 1	&& fr3 == 1	&& fr5 == 1	&& frp == 1) carupgrades[1] = System.Convert.ToChar("x");
		else if (fr1 == 1	&& fr3 == 1	&& fr4 == 1	&& frp == 2) carupgrades[1] = System.Convert.ToChar("w");
		else if (fr1 == 1	&& fr3 == 1	&& fr4 == 1	&& frp == 1) carupgrades[1] = System.Convert.ToChar("v");
		else if (fr4 == 1	&& fr5 == 1	&& frp == 2) carupgrades[1] = System.Convert.ToChar("u");
		else if (fr4 == 1	&& fr5 == 1	&& frp == 1) carupgrades[1] = System.Convert.ToChar("t");
		else if (fr3 == 1	&& fr5 == 1	&& frp == 2) carupgrades[1] = System.Convert.ToChar("s");
		else if (fr3 == 1	&& fr5 == 1	&& frp == 1) carupgrades[1] = System.Convert.ToChar("r");
		else if (fr3 == 1	&& fr4 == 1	&& frp == 2) carupgrades[1] = System.Convert.ToChar("q");
		else if (fr3 == 1	&& fr4 == 1	&& frp == 1) carupgrades[1] = System.Convert.ToChar("p");
		else if (fr2 == 1	&& fr5 == 1	&& frp == 2) carupgrades[1] = System.Convert.ToChar("o");
		else if (fr2 == 1	&& fr5 == 1	&& frp == 1) carupgrades[1] = System.Convert.ToChar("n");
		else if (fr2 == 1	&& fr4 == 1	&& frp == 2) carupgrades[1] = System.Convert.ToChar("m");
		else if (fr2 == 1	&& fr4 == 1	&& frp == 1) carupgrades[1] = System.Convert.ToChar("l");
		else if (fr2 == 1	&& fr3 == 1	&& frp == 2) carupgrades[1] = System.Convert.ToChar("k");
		else if (fr2 == 1	&& fr3 == 1	&& frp == 1) carupgrades[1] = System.Convert.ToChar("j");
		else if (fr1 == 1	&& fr5 == 1	&& frp == 2) carupgrades[1] = System.Convert.ToChar("i");
		else if (fr1 == 1	&& fr5 == 1	&& frp == 1) carupgrades[1] = System.Convert.ToChar("h");
		else if (fr1 == 1	&& fr4 == 1	&& frp == 2) carupgrades[1] = System.Convert.ToChar("g");
		else if (fr1 == 1	&& fr4 == 1	&& frp == 1) carupgrades[1] = System.Convert.ToChar("f");
		else if (fr1 == 1	&& fr3 == 1	&& frp == 2) carupgrades[1] = System.Convert.ToChar("e");
		else if (fr1 == 1	&& fr3 == 1	&& frp == 1) carupgrades[1] = System.Convert.ToChar("d");
		else if (fr5 == 1	&& frp == 2) carupgrades[1] = System.Convert.ToChar("c");
		else if (fr5 == 1	&& frp == 1) carupgrades[1] = System.Convert.ToChar("b");
		else if (fr4 == 1	&& frp == 2) carupgrades[1] = System.Convert.ToChar("a");
		else if (fr4 == 1	&& frp == 1) carupgrades[1] = System.Convert.ToChar("9");
		else if (fr3 == 1	&& frp == 2) carupgrades[1] = System.Convert.ToChar("8");
		else if (fr3 == 1	&& frp == 1) carupgrades[1] = System.Convert.ToChar("7");
		else if (fr2 == 1	&& frp == 2) carupgrades[1] = System.Convert.ToChar("6");
		else if (fr2 == 1	&& frp == 1) carupgrades[1] = System.Convert.ToChar("5");
		else if (fr1 == 1	&& frp == 2) carupgrades[1] = System.Convert.ToChar("4");
		else if (fr1 == 1	&& frp == 1) carupgrades[1] = System.Convert.ToChar("3");
		else if (frp == 2) carupgrades[1] = System.Convert.ToChar("2");
		else if (frp == 1) carupgrades[1] = System.Convert.ToChar("1");
		
		
		// System.Convert.ToChar turns each one-character literal into a char, so after a match the
		// slot holds a char rather than its previous object. The scans on a later call still
		// recognise it because they compare ToString results. A slot text such as '0', which is in
		// no list, reaches no branch and is left as it was unless blpump is 3 or 4, which makes it
		// '1' or '2'.
		if (bl2 == 1	&& bl3 == 1	&& bl4 == 1	&& bl5 == 1 && bl5 == 1 && blp == 2) carupgrades[2] = System.Convert.ToChar("M");
		else if (bl2 == 1	&& bl3 == 1	&& bl4 == 1	&& bl5 == 1 && bl5 == 1 && blp == 1) carupgrades[2] = System.Convert.ToChar("L");
		else if (bl1 == 1	&& bl3 == 1	&& bl4 == 1	&& bl5 == 1 && bl5 == 1 && blp == 2) carupgrades[2] = System.Convert.ToChar("K");
		else if (bl1 == 1	&& bl3 == 1	&& bl4 == 1	&& bl5 == 1 && bl5 == 1 && blp == 1) carupgrades[2] = System.Convert.ToChar("J");
		else if (bl3 == 1 && bl4 == 1	&& bl5 == 1	&& blp == 2) carupgrades[2] = System.Convert.ToChar("I");
		else if (bl3 == 1 && bl4 == 1	&& bl5 == 1	&& blp == 1) carupgrades[2] = System.Convert.ToChar("H");
		else if (bl2 == 1	&& bl4 == 1	&& bl5 == 1	&& blp == 2) carupgrades[2] = System.Convert.ToChar("G");
		else if (bl2 == 1	&& bl4 == 1	&& bl5 == 1	&& blp == 1) carupgrades[2] = System.Convert.ToChar("F");
		else if (bl2 == 1	&& bl3 == 1	&& bl5 == 1	&& blp == 2) carupgrades[2] = System.Convert.ToChar("E");
		else if (bl2 == 1	&& bl3 == 1	&& bl5 == 1	&& blp == 1) carupgrades[2] = System.Convert.ToChar("D");
		else if (bl2 == 1	&& bl3 == 1	&& bl4 == 1	&& blp == 2) carupgrades[2] = System.Convert.ToChar("C");
		else if (bl2 == 1	&& bl3 == 1	&& bl4 == 1	&& blp == 1) carupgrades[2] = System.Convert.ToChar("B");
		else if (bl1 == 1	&& bl4 == 1	&& bl5 == 1	&& blp == 2) carupgrades[2] = System.Convert.ToChar("A");
		else if (bl1 == 1	&& bl4 == 1	&& bl5 == 1	&& blp == 1) carupgrades[2] = System.Convert.ToChar("z");
		else if (bl1 == 1	&& bl3 == 1	&& bl5 == 1	&& blp == 2) carupgrades[2] = System.Convert.ToChar("y");
		else if (bl1 == 1	&& bl3 == 1	&& bl5 == 1	&& blp == 1) carupgrades[2] = System.Convert.ToChar("x");
		else if (bl1 == 1	&& bl3 == 1	&& bl4 == 1	&& blp == 2) carupgrades[2] = System.Convert.ToChar("w");
		else if (bl1 == 1	&& bl3 == 1	&& bl4 == 1	&& blp == 1) carupgrades[2] = System.Convert.ToChar("v");
		else if (bl4 == 1	&& bl5 == 1	&& blp == 2) carupgrades[2] = System.Convert.ToChar("u");
		else if (bl4 == 1	&& bl5 == 1	&& blp == 1) carupgrades[2] = System.Convert.ToChar("t");
		else if (bl3 == 1	&& bl5 == 1	&& blp == 2) carupgrades[2] = System.Convert.ToChar("s");
		else if (bl3 == 1	&& bl5 == 1	&& blp == 1) carupgrades[2] = System.Convert.ToChar("r");
		else if (bl3 == 1	&& bl4 == 1	&& blp == 2) carupgrades[2] = System.Convert.ToChar("q");
		else if (bl3 == 1	&& bl4 == 1	&& blp == 1) carupgrades[2] = System.Convert.ToChar("p");
		else if (bl2 == 1	&& bl5 == 1	&& blp == 2) carupgrades[2] = System.Convert.ToChar("o");
		else if (bl2 == 1	&& bl5 == 1	&& blp == 1) carupgrades[2] = System.Convert.ToChar("n");
		else if (bl2 == 1	&& bl4 == 1	&& blp == 2) carupgrades[2] = System.Convert.ToChar("m");
		else if (bl2 == 1	&& bl4 == 1	&& blp == 1) carupgrades[2] = System.Convert.ToChar("l");
		else if (bl2 == 1	&& bl3 == 1	&& blp == 2) carupgrades[2] = System.Convert.ToChar("k");
		else if (bl2 == 1	&& bl3 == 1	&& blp == 1) carupgrades[2] = System.Convert.ToChar("j");
		else if (bl1 == 1	&& bl5 == 1	&& blp == 2) carupgrades[2] = System.Convert.ToChar("i");
		else if (bl1 == 1	&& bl5 == 1	&& blp == 1) carupgrades[2] = System.Convert.ToChar("h");
		else if (bl1 == 1	&& bl4 == 1	&& blp == 2) carupgrades[2] = System.Convert.ToChar("g");
		else if (bl1 == 1	&& bl4 == 1	&& blp == 1) carupgrades[2] = System.Convert.ToChar("f");
		else if (bl1 == 1	&& bl3 == 1	&& blp == 2) carupgrades[2] = System.Convert.ToChar("e");
		else if (bl1 == 1	&& bl3 == 1	&& blp == 1) carupgrades[2] = System.Convert.ToChar("d");
		else if (bl5 == 1	&& blp == 2) carupgrades[2] = System.Convert.ToChar("c");
		else if (bl5 == 1	&& blp == 1) carupgrades[2] = System.Convert.ToChar("b");
		else if (bl4 == 1	&& blp == 2) carupgrades[2] = System.Convert.ToChar("a");
		else if (bl4 == 1	&& blp == 1) carupgrades[2] = System.Convert.ToChar("9");
		else if (bl3 == 1	&& blp == 2) carupgrades[2] = System.Convert.ToChar("8");
		else if (bl3 == 1	&& blp == 1) carupgrades[2] = System.Convert.ToChar("7");
		else if (bl2 == 1	&& blp == 2) carupgrades[2] = System.Convert.ToChar("6");
		else if (bl2 == 1	&& blp == 1) carupgrades[2] = System.Convert.ToChar("5");
		else if (bl1 == 1	&& blp == 2) carupgrades[2] = System.Convert.ToChar("4");
		else if (bl1 == 1	&& blp == 1) carupgrades[2] = System.Convert.ToChar("3");
		else if (blp == 2) carupgrades[2] = System.Convert.ToChar("2");
		else if (blp == 1) carupgrades[2] = System.Convert.ToChar("1");
		
		
		// The same chain for slot 3, driven by brp. Worked example: 'M' is in all five upgrade
		// lists and in secondpump, so the scans give all flags 1 and brp 2, and the M branch keeps
		// it as 'M'. With brpump 3, brp becomes 1 and the L branch matches, so the slot becomes
		// 'L'.
		if (br2 == 1	&& br3 == 1	&& br4 == 1	&& br5 == 1 && br5 == 1 && brp == 2) carupgrades[3] = System.Convert.ToChar("M");
		else if (br2 == 1	&& br3 == 1	&& br4 == 1	&& br5 == 1 && br5 == 1 && brp == 1) carupgrades[3] = System.Convert.ToChar("L");
		else if (br1 == 1	&& br3 == 1	&& br4 == 1	&& br5 == 1 && br5 == 1 && brp == 2) carupgrades[3] = System.Convert.ToChar("K");
		else if (br1 == 1	&& br3 == 1	&& br4 == 1	&& br5 == 1 && br5 == 1 && brp == 1) carupgrades[3] = System.Convert.ToChar("J");
		else if (br3 == 1 && br4 == 1	&& br5 == 1	&& brp == 2) carupgrades[3] = System.Convert.ToChar("I");
		else if (br3 == 1 && br4 == 1	&& br5 == 1	&& brp == 1) carupgrades[3] = System.Convert.ToChar("H");
		else if (br2 == 1	&& br4 == 1	&& br5 == 1	&& brp == 2) carupgrades[3] = System.Convert.ToChar("G");
		else if (br2 == 1	&& br4 == 1	&& br5 == 1	&& brp == 1) carupgrades[3] = System.Convert.ToChar("F");
		else if (br2 == 1	&& br3 == 1	&& br5 == 1	&& brp == 2) carupgrades[3] = System.Convert.ToChar("E");
		else if (br2 == 1	&& br3 == 1	&& br5 == 1	&& brp == 1) carupgrades[3] = System.Convert.ToChar("D");
		else if (br2 == 1	&& br3 == 1	&& br4 == 1	&& brp == 2) carupgrades[3] = System.Convert.ToChar("C");
		else if (br2 == 1	&& br3 == 1	&& br4 == 1	&& brp == 1) carupgrades[3] = System.Convert.ToChar("B");
		else if (br1 == 1	&& br4 == 1	&& br5 == 1	&& brp == 2) carupgrades[3] = System.Convert.ToChar("A");
		else if (br1 == 1	&& br4 == 1	&& br5 == 1	&& brp == 1) carupgrades[3] = System.Convert.ToChar("z");
		else if (br1 == 1	&& br3 == 1	&& br5 == 1	&& brp == 2) carupgrades[3] = System.Convert.ToChar("y");
		else if (br1 == 1	&& br3 == 1	&& br5 == 1	&& brp == 1) carupgrades[3] = System.Convert.ToChar("x");
		else if (br1 == 1	&& br3 == 1	&& br4 == 1	&& brp == 2) carupgrades[3] = System.Convert.ToChar("w");
		else if (br1 == 1	&& br3 == 1	&& br4 == 1	&& brp == 1) carupgrades[3] = System.Convert.ToChar("v");
		else if (br4 == 1	&& br5 == 1	&& brp == 2) carupgrades[3] = System.Convert.ToChar("u");
		else if (br4 == 1	&& br5 == 1	&& brp == 1) carupgrades[3] = System.Convert.ToChar("t");
		else if (br3 == 1	&& br5 == 1	&& brp == 2) carupgrades[3] = System.Convert.ToChar("s");
		else if (br3 == 1	&& br5 == 1	&& brp == 1) carupgrades[3] = System.Convert.ToChar("r");
		else if (br3 == 1	&& br4 == 1	&& brp == 2) carupgrades[3] = System.Convert.ToChar("q");
		else if (br3 == 1	&& br4 == 1	&& brp == 1) carupgrades[3] = System.Convert.ToChar("p");
		else if (br2 == 1	&& br5 == 1	&& brp == 2) carupgrades[3] = System.Convert.ToChar("o");
		else if (br2 == 1	&& br5 == 1	&& brp == 1) carupgrades[3] = System.Convert.ToChar("n");
		else if (br2 == 1	&& br4 == 1	&& brp == 2) carupgrades[3] = System.Convert.ToChar("m");
		else if (br2 == 1	&& br4 == 1	&& brp == 1) carupgrades[3] = System.Convert.ToChar("l");
		else if (br2 == 1	&& br3 == 1	&& brp == 2) carupgrades[3] = System.Convert.ToChar("k");
		else if (br2 == 1	&& br3 == 1	&& brp == 1) carupgrades[3] = System.Convert.ToChar("j");
		else if (br1 == 1	&& br5 == 1	&& brp == 2) carupgrades[3] = System.Convert.ToChar("i");
		else if (br1 == 1	&& br5 == 1	&& brp == 1) carupgrades[3] = System.Convert.ToChar("h");
		else if (br1 == 1	&& br4 == 1	&& brp == 2) carupgrades[3] = System.Convert.ToChar("g");
		else if (br1 == 1	&& br4 == 1	&& brp == 1) carupgrades[3] = System.Convert.ToChar("f");
		else if (br1 == 1	&& br3 == 1	&& brp == 2) carupgrades[3] = System.Convert.ToChar("e");
		else if (br1 == 1	&& br3 == 1	&& brp == 1) carupgrades[3] = System.Convert.ToChar("d");
		else if (br5 == 1	&& brp == 2) carupgrades[3] = System.Convert.ToChar("c");
		else if (br5 == 1	&& brp == 1) carupgrades[3] = System.Convert.ToChar("b");
		else if (br4 == 1	&& brp == 2) carupgrades[3] = System.Convert.ToChar("a");
		else if (br4 == 1	&& brp == 1) carupgrades[3] = System.Convert.ToChar("9");
		else if (br3 == 1	&& brp == 2) carupgrades[3] = System.Convert.ToChar("8");
		else if (br3 == 1	&& brp == 1) carupgrades[3] = System.Convert.ToChar("7");
		else if (br2 == 1	&& brp == 2) carupgrades[3] = System.Convert.ToChar("6");
		else if (br2 == 1	&& brp == 1) carupgrades[3] = System.Convert.ToChar("5");
		else if (br1 == 1	&& brp == 2) carupgrades[3] = System.Convert.ToChar("4");
		else if (br1 == 1	&& brp == 1) carupgrades[3] = System.Convert.ToChar("3");
		else if (brp == 2) carupgrades[3] = System.Convert.ToChar("2");
		else if (brp == 1) carupgrades[3] = System.Convert.ToChar("1");
		// Concatenating with an empty string converts each entry to its text. The result is the
		// four rewritten slots followed by slots 4 to 15 unchanged, in index order, and a null
		// entry among them contributes nothing to the string. The caller receives both this string
		// and the changed array.
		return carupgrades[0] + "" + carupgrades[1] + "" + carupgrades[2] + "" + carupgrades[3] + ""+ carupgrades[4] + "" + carupgrades[5] + "" + carupgrades[6] + "" + carupgrades[7] + "" + carupgrades[8] + "" + carupgrades[9] + "" + carupgrades[10] + "" + carupgrades[11] + "" + carupgrades[12] + "" + carupgrades[13] + "" + carupgrades[14] + "" + carupgrades[15];
	}
}
