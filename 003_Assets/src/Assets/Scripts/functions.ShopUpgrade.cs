/*
 * Edits a short code string held one character per element of carupgrades and returns the edited
 * string. shopupgrade first decodes slots 0 to 3 and 8 to 15 into groups of 0/1 option flags. It
 * does this by testing each slot's character against fixed character tables through
 * shopupgradeTableHas and shopupgradeMark. It then applies one numbered command read from itemid:
 * the command either writes a character straight into slots 4 to 7 or changes one flag group,
 * mostly through shopupgradeSelect. Finally it re-encodes the decoded slots from their flags, with
 * shopupgradeHighest picking one option per group. The array is changed in place and must hold at
 * least 16 elements, whose text forms are joined to make the returned string.
 */
using System;
using System.Globalization;
using UnityScript.Lang;

public partial class functions : global::UnityEngine.MonoBehaviour
{
	/// <summary>
	/// upgrade names the target slot for two command ranges and is ignored by the others. Commands
	/// 1 to 61 write slot upgrade + 4, and commands 70 to 74 change paint slot upgrade when it is 0
	/// to 3. itemid must be a string of plain decimal digits. Anything else becomes command 0,
	/// which changes no flag, though the decoded slots are still re-encoded before returning.
	/// </summary>
	public virtual string shopupgrade( UnityScript.Lang.Array carupgrades ,  int upgrade ,  object itemid )
	{
		// Tables one to six mark which of six options slot 8 holds: a character listed in the nth
		// table sets eighthChoice[n-1]. Each table lists the slot-8 characters the encoder below
		// produces for that option. For example, 'K' is in three because "IJKLMN"[2] is 'K'.
		UnityScript.Lang.Array one = new UnityScript.Lang.Array(new object[] { "1" ,  "b" ,  "h" ,  "n" ,  "t" ,  "C" ,  "I" ,  "O" });
		UnityScript.Lang.Array two = new UnityScript.Lang.Array(new object[] { "2" ,  "c" ,  "i" ,  "o" ,  "u" ,  "D" ,  "J" ,  "P" });
		UnityScript.Lang.Array three = new UnityScript.Lang.Array(new object[] { "3" ,  "d" ,  "j" ,  "p" ,  "v" ,  "E" ,  "K" ,  "Q" });
		UnityScript.Lang.Array four = new UnityScript.Lang.Array(new object[] { "4" ,  "e" ,  "k" ,  "q" ,  "w" ,  "F" ,  "L" ,  "R" });
		UnityScript.Lang.Array five = new UnityScript.Lang.Array(new object[] { "5" ,  "f" ,  "l" ,  "r" ,  "x" ,  "G" ,  "M" ,  "S" });
		UnityScript.Lang.Array six = new UnityScript.Lang.Array(new object[] { "6" ,  "g" ,  "m" ,  "s" ,  "y" ,  "H" ,  "N" ,  "T" });
		// seven marks the slot-8 flag, and eight, nine and zero mark its three extra options. With
		// one to six, these let the decoder recover every flag that the slot-8 encoder packs into
		// one character.
		UnityScript.Lang.Array seven = new UnityScript.Lang.Array(new object[] { "7" ,  "b" ,  "c" ,  "d" ,  "e" ,  "f" ,  "g" ,  "z" ,  "A" ,  "B" ,  "C" ,  "D" ,  "E" ,  "F" ,  "G" ,  "H" ,  "I" ,  "J" ,  "K" ,  "L" ,  "M" ,  "N" ,  "O" ,  "P" ,  "Q" ,  "R" ,  "S" ,  "T" });
		UnityScript.Lang.Array eight = new UnityScript.Lang.Array(new object[] { "8" ,  "h" ,  "i" ,  "j" ,  "k" ,  "l" ,  "m" ,  "z" ,  "C" ,  "D" ,  "E" ,  "F" ,  "G" ,  "H" });
		UnityScript.Lang.Array nine = new UnityScript.Lang.Array(new object[] { "9" ,  "n" ,  "o" ,  "p" ,  "q" ,  "r" ,  "s" ,  "A" ,  "I" ,  "J" ,  "K" ,  "L" ,  "M" ,  "N" });
		UnityScript.Lang.Array zero = new UnityScript.Lang.Array(new object[] { "a" ,  "t" ,  "u" ,  "v" ,  "w" ,  "x" ,  "y" ,  "B" ,  "O" ,  "P" ,  "Q" ,  "R" ,  "S" ,  "T" });
		// Slot 9 tables: ninthOne and ninthTwo mark the base pair, ninthFour and ninthFive the
		// middle pair, ninthThree the flag, and ninthSix and ninthSeven the top pair.
		UnityScript.Lang.Array ninthOne = new UnityScript.Lang.Array(new object[] { "1" ,  "8" ,  "9" ,  "a" ,  "b" ,  "c" ,  "q" ,  "r" ,  "s" ,  "t" ,  "y" ,  "z" ,  "A" ,  "B" ,  "K" ,  "L" ,  "M" ,  "N" });
		UnityScript.Lang.Array ninthTwo = new UnityScript.Lang.Array(new object[] { "2" ,  "d" ,  "e" ,  "f" ,  "g" ,  "h" ,  "u" ,  "v" ,  "w" ,  "x" ,  "C" ,  "D" ,  "E" ,  "F" ,  "O" ,  "P" ,  "Q" ,  "R" });
		UnityScript.Lang.Array ninthFour = new UnityScript.Lang.Array(new object[] { "4" ,  "9" ,  "e" ,  "i" ,  "m" ,  "n" ,  "q" ,  "u" ,  "y" ,  "z" ,  "C" ,  "D" ,  "G" ,  "H" ,  "K" ,  "L" ,  "O" ,  "P" });
		UnityScript.Lang.Array ninthFive = new UnityScript.Lang.Array(new object[] { "5" ,  "a" ,  "f" ,  "j" ,  "o" ,  "p" ,  "r" ,  "v" ,  "A" ,  "B" ,  "E" ,  "F" ,  "I" ,  "J" ,  "M" ,  "N" ,  "Q" ,  "R" });
		UnityScript.Lang.Array ninthThree = new UnityScript.Lang.Array(new object[] { "3" ,  "8" ,  "d" ,  "i" ,  "j" ,  "k" ,  "l" ,  "q" ,  "r" ,  "s" ,  "t" ,  "u" ,  "v" ,  "w" ,  "x" ,  "G" ,  "H" ,  "I" ,  "J" ,  "K" ,  "L" ,  "M" ,  "N" ,  "O" ,  "P" ,  "Q" ,  "R" });
		UnityScript.Lang.Array ninthSix = new UnityScript.Lang.Array(new object[] { "6" ,  "b" ,  "g" ,  "k" ,  "m" ,  "o" ,  "s" ,  "w" ,  "y" ,  "A" ,  "C" ,  "E" ,  "G" ,  "I" ,  "K" ,  "M" ,  "O" ,  "Q" });
		UnityScript.Lang.Array ninthSeven = new UnityScript.Lang.Array(new object[] { "7" ,  "c" ,  "h" ,  "l" ,  "n" ,  "p" ,  "t" ,  "x" ,  "z" ,  "B" ,  "D" ,  "F" ,  "H" ,  "J" ,  "L" ,  "N" ,  "P" ,  "R" });
		// The forty one-character tables hold upgradeCodes[1] through upgradeCodes[40] in order,
		// so the level decoded for slot 10 equals the character's index in upgradeCodes. For
		// example, 'c' is found in spacec, the twelfth table, and gives level 12.
		UnityScript.Lang.Array space = new UnityScript.Lang.Array(new object[] { "1" });
		UnityScript.Lang.Array space2 = new UnityScript.Lang.Array(new object[] { "2" });
		UnityScript.Lang.Array space3 = new UnityScript.Lang.Array(new object[] { "3" });
		UnityScript.Lang.Array space4 = new UnityScript.Lang.Array(new object[] { "4" });
		UnityScript.Lang.Array space5 = new UnityScript.Lang.Array(new object[] { "5" });
		UnityScript.Lang.Array space6 = new UnityScript.Lang.Array(new object[] { "6" });
		UnityScript.Lang.Array space7 = new UnityScript.Lang.Array(new object[] { "7" });
		UnityScript.Lang.Array space8 = new UnityScript.Lang.Array(new object[] { "8" });
		UnityScript.Lang.Array space9 = new UnityScript.Lang.Array(new object[] { "9" });
		UnityScript.Lang.Array spacea = new UnityScript.Lang.Array(new object[] { "a" });
		UnityScript.Lang.Array spaceb = new UnityScript.Lang.Array(new object[] { "b" });
		UnityScript.Lang.Array spacec = new UnityScript.Lang.Array(new object[] { "c" });
		UnityScript.Lang.Array spaced = new UnityScript.Lang.Array(new object[] { "d" });
		UnityScript.Lang.Array spacee = new UnityScript.Lang.Array(new object[] { "e" });
		UnityScript.Lang.Array spacef = new UnityScript.Lang.Array(new object[] { "f" });
		UnityScript.Lang.Array spaceg = new UnityScript.Lang.Array(new object[] { "g" });
		UnityScript.Lang.Array spaceh = new UnityScript.Lang.Array(new object[] { "h" });
		UnityScript.Lang.Array spacei = new UnityScript.Lang.Array(new object[] { "i" });
		UnityScript.Lang.Array spacej = new UnityScript.Lang.Array(new object[] { "j" });
		UnityScript.Lang.Array spacek = new UnityScript.Lang.Array(new object[] { "k" });
		UnityScript.Lang.Array spacel = new UnityScript.Lang.Array(new object[] { "l" });
		UnityScript.Lang.Array spacem = new UnityScript.Lang.Array(new object[] { "m" });
		UnityScript.Lang.Array spacen = new UnityScript.Lang.Array(new object[] { "n" });
		UnityScript.Lang.Array spaceo = new UnityScript.Lang.Array(new object[] { "o" });
		UnityScript.Lang.Array spacep = new UnityScript.Lang.Array(new object[] { "p" });
		UnityScript.Lang.Array spaceq = new UnityScript.Lang.Array(new object[] { "q" });
		UnityScript.Lang.Array spacer = new UnityScript.Lang.Array(new object[] { "r" });
		UnityScript.Lang.Array spaces = new UnityScript.Lang.Array(new object[] { "s" });
		UnityScript.Lang.Array spacet = new UnityScript.Lang.Array(new object[] { "t" });
		UnityScript.Lang.Array spaceu = new UnityScript.Lang.Array(new object[] { "u" });
		UnityScript.Lang.Array spacev = new UnityScript.Lang.Array(new object[] { "v" });
		UnityScript.Lang.Array spacew = new UnityScript.Lang.Array(new object[] { "w" });
		UnityScript.Lang.Array spacex = new UnityScript.Lang.Array(new object[] { "x" });
		UnityScript.Lang.Array spacey = new UnityScript.Lang.Array(new object[] { "y" });
		UnityScript.Lang.Array spacez = new UnityScript.Lang.Array(new object[] { "z" });
		UnityScript.Lang.Array spaceA = new UnityScript.Lang.Array(new object[] { "A" });
		UnityScript.Lang.Array spaceB = new UnityScript.Lang.Array(new object[] { "B" });
		UnityScript.Lang.Array spaceC = new UnityScript.Lang.Array(new object[] { "C" });
		UnityScript.Lang.Array spaceD = new UnityScript.Lang.Array(new object[] { "D" });
		UnityScript.Lang.Array spaceE = new UnityScript.Lang.Array(new object[] { "E" });
		// Slot 11 tables: tableone to tablefour mark four base options, tablefive marks the flag,
		// and tablesix to tablezero mark five extra options.
		UnityScript.Lang.Array tableone = new UnityScript.Lang.Array(new object[] { "1" ,  "b" ,  "c" ,  "d" ,  "e" ,  "f" ,  "g" ,  "E" ,  "F" ,  "G" ,  "H" ,  "I" });
		UnityScript.Lang.Array tabletwo = new UnityScript.Lang.Array(new object[] { "2" ,  "h" ,  "i" ,  "j" ,  "k" ,  "l" ,  "m" ,  "J" ,  "K" ,  "L" ,  "M" ,  "N" });
		UnityScript.Lang.Array tablethree = new UnityScript.Lang.Array(new object[] { "3" ,  "n" ,  "o" ,  "p" ,  "q" ,  "r" ,  "s" ,  "O" ,  "P" ,  "Q" ,  "R" ,  "S" });
		UnityScript.Lang.Array tablefour = new UnityScript.Lang.Array(new object[] { "4" ,  "t" ,  "u" ,  "v" ,  "w" ,  "x" ,  "y" ,  "T" ,  "U" ,  "V" ,  "W" ,  "X" });
		UnityScript.Lang.Array tablefive = new UnityScript.Lang.Array(new object[] { "5" ,  "g" ,  "m" ,  "s" ,  "y" ,  "z" ,  "A" ,  "B" ,  "C" ,  "D" ,  "E" ,  "F" ,  "G" ,  "H" ,  "I" ,  "J" ,  "K" ,  "L" ,  "M" ,  "N" ,  "O" ,  "P" ,  "Q" ,  "R" ,  "S" ,  "T" ,  "U" ,  "V" ,  "W" ,  "X" });
		UnityScript.Lang.Array tablesix = new UnityScript.Lang.Array(new object[] { "6" ,  "b" ,  "h" ,  "n" ,  "t" ,  "z" ,  "E" ,  "J" ,  "O" ,  "T" });
		UnityScript.Lang.Array tableseven = new UnityScript.Lang.Array(new object[] { "7" ,  "c" ,  "i" ,  "o" ,  "u" ,  "A" ,  "F" ,  "K" ,  "P" ,  "U" });
		UnityScript.Lang.Array tableeight = new UnityScript.Lang.Array(new object[] { "8" ,  "d" ,  "j" ,  "p" ,  "v" ,  "B" ,  "G" ,  "L" ,  "Q" ,  "V" });
		UnityScript.Lang.Array tablenine = new UnityScript.Lang.Array(new object[] { "9" ,  "e" ,  "k" ,  "q" ,  "w" ,  "C" ,  "H" ,  "M" ,  "R" ,  "W" });
		UnityScript.Lang.Array tablezero = new UnityScript.Lang.Array(new object[] { "a" ,  "f" ,  "l" ,  "r" ,  "x" ,  "D" ,  "I" ,  "N" ,  "S" ,  "X" });
		// Slot 12 tables: three body options, six trim options and carFlagTable for the flag.
		UnityScript.Lang.Array carBodyOne = new UnityScript.Lang.Array(new object[] { "1" ,  "b" ,  "c" ,  "d" ,  "e" ,  "f" ,  "g" ,  "h" ,  "C" ,  "D" ,  "E" ,  "F" ,  "G" ,  "H" });
		UnityScript.Lang.Array carBodyTwo = new UnityScript.Lang.Array(new object[] { "2" ,  "i" ,  "j" ,  "k" ,  "l" ,  "m" ,  "n" ,  "o" ,  "I" ,  "J" ,  "K" ,  "L" ,  "M" ,  "N" });
		UnityScript.Lang.Array carBodyThree = new UnityScript.Lang.Array(new object[] { "3" ,  "p" ,  "q" ,  "r" ,  "s" ,  "t" ,  "u" ,  "v" ,  "O" ,  "P" ,  "Q" ,  "R" ,  "S" ,  "T" });
		UnityScript.Lang.Array carTrimOne = new UnityScript.Lang.Array(new object[] { "4" ,  "b" ,  "i" ,  "p" ,  "w" ,  "C" ,  "I" ,  "O" });
		UnityScript.Lang.Array carTrimTwo = new UnityScript.Lang.Array(new object[] { "5" ,  "c" ,  "j" ,  "q" ,  "x" ,  "D" ,  "J" ,  "P" });
		UnityScript.Lang.Array carTrimThree = new UnityScript.Lang.Array(new object[] { "6" ,  "d" ,  "k" ,  "r" ,  "y" ,  "E" ,  "K" ,  "Q" });
		UnityScript.Lang.Array carTrimFour = new UnityScript.Lang.Array(new object[] { "7" ,  "e" ,  "l" ,  "s" ,  "z" ,  "F" ,  "L" ,  "R" });
		UnityScript.Lang.Array carTrimFive = new UnityScript.Lang.Array(new object[] { "8" ,  "f" ,  "m" ,  "t" ,  "A" ,  "G" ,  "M" ,  "S" });
		UnityScript.Lang.Array carTrimSix = new UnityScript.Lang.Array(new object[] { "9" ,  "g" ,  "n" ,  "u" ,  "B" ,  "H" ,  "N" ,  "T" });
		UnityScript.Lang.Array carFlagTable = new UnityScript.Lang.Array(new object[] { "a" ,  "h" ,  "o" ,  "v" ,  "w" ,  "x" ,  "y" ,  "z" ,  "A" ,  "B" ,  "C" ,  "D" ,  "E" ,  "F" ,  "G" ,  "H" ,  "I" ,  "J" ,  "K" ,  "L" ,  "M" ,  "N" ,  "O" ,  "P" ,  "Q" ,  "R" ,  "S" ,  "T" });
		// Slot 13 tables: r1 and r2 form the low pair and r3 and r4 the high pair. The five letter
		// tables below mark a third group for the same slot.
		UnityScript.Lang.Array r1 = new UnityScript.Lang.Array(new object[] { "6" ,  "a" ,  "e" ,  "i" ,  "m" ,  "q" ,  "u" ,  "v" ,  "y" ,  "A" ,  "C" ,  "E" ,  "G" ,  "I" ,  "K" ,  "M" ,  "O" ,  "Q" });
		UnityScript.Lang.Array r2 = new UnityScript.Lang.Array(new object[] { "7" ,  "b" ,  "f" ,  "j" ,  "n" ,  "r" ,  "w" ,  "x" ,  "z" ,  "B" ,  "D" ,  "F" ,  "H" ,  "J" ,  "L" ,  "N" ,  "P" ,  "R" });
		UnityScript.Lang.Array r3 = new UnityScript.Lang.Array(new object[] { "8" ,  "c" ,  "g" ,  "k" ,  "o" ,  "s" ,  "u" ,  "w" ,  "y" ,  "z" ,  "C" ,  "D" ,  "G" ,  "H" ,  "K" ,  "L" ,  "O" ,  "P" });
		UnityScript.Lang.Array r4 = new UnityScript.Lang.Array(new object[] { "9" ,  "d" ,  "h" ,  "l" ,  "p" ,  "t" ,  "v" ,  "x" ,  "A" ,  "B" ,  "E" ,  "F" ,  "I" ,  "J" ,  "M" ,  "N" ,  "Q" ,  "R" });
		UnityScript.Lang.Array letterOne = new UnityScript.Lang.Array(new object[] { "1" ,  "a" ,  "b" ,  "c" ,  "d" ,  "y" ,  "z" ,  "A" ,  "B" });
		UnityScript.Lang.Array letterTwo = new UnityScript.Lang.Array(new object[] { "2" ,  "e" ,  "f" ,  "g" ,  "h" ,  "C" ,  "D" ,  "E" ,  "F" });
		UnityScript.Lang.Array letterThree = new UnityScript.Lang.Array(new object[] { "3" ,  "i" ,  "j" ,  "k" ,  "l" ,  "G" ,  "H" ,  "I" ,  "J" });
		UnityScript.Lang.Array letterFour = new UnityScript.Lang.Array(new object[] { "4" ,  "m" ,  "n" ,  "o" ,  "p" ,  "K" ,  "L" ,  "M" ,  "N" });
		UnityScript.Lang.Array letterFive = new UnityScript.Lang.Array(new object[] { "5" ,  "q" ,  "r" ,  "s" ,  "t" ,  "O" ,  "P" ,  "Q" ,  "R" });
		// Slot 15 tables: four base options, four extra options and the table fifteen for its
		// flag.
		UnityScript.Lang.Array fifteenBaseOne = new UnityScript.Lang.Array(new object[] { "1" ,  "a" ,  "b" ,  "c" ,  "d" ,  "e" ,  "y" ,  "z" ,  "A" ,  "B" });
		UnityScript.Lang.Array fifteenBaseTwo = new UnityScript.Lang.Array(new object[] { "2" ,  "f" ,  "g" ,  "h" ,  "i" ,  "j" ,  "C" ,  "D" ,  "E" ,  "F" });
		UnityScript.Lang.Array fifteenBaseThree = new UnityScript.Lang.Array(new object[] { "3" ,  "k" ,  "l" ,  "m" ,  "n" ,  "o" ,  "G" ,  "H" ,  "I" ,  "J" });
		UnityScript.Lang.Array fifteenBaseFour = new UnityScript.Lang.Array(new object[] { "4" ,  "p" ,  "q" ,  "r" ,  "s" ,  "t" ,  "K" ,  "L" ,  "M" ,  "N" });
		UnityScript.Lang.Array fifteenExtraOne = new UnityScript.Lang.Array(new object[] { "5" ,  "a" ,  "f" ,  "k" ,  "p" ,  "u" ,  "y" ,  "C" ,  "G" ,  "K" });
		UnityScript.Lang.Array fifteenExtraTwo = new UnityScript.Lang.Array(new object[] { "6" ,  "b" ,  "g" ,  "l" ,  "q" ,  "v" ,  "z" ,  "D" ,  "H" ,  "L" });
		UnityScript.Lang.Array fifteenExtraThree = new UnityScript.Lang.Array(new object[] { "7" ,  "c" ,  "h" ,  "m" ,  "r" ,  "w" ,  "A" ,  "E" ,  "I" ,  "M" });
		UnityScript.Lang.Array fifteenExtraFour = new UnityScript.Lang.Array(new object[] { "8" ,  "d" ,  "i" ,  "n" ,  "s" ,  "x" ,  "B" ,  "F" ,  "J" ,  "N" });
		UnityScript.Lang.Array fifteen = new UnityScript.Lang.Array(new object[] { "9" ,  "e" ,  "j" ,  "o" ,  "t" ,  "u" ,  "v" ,  "w" ,  "x" ,  "y" ,  "z" ,  "A" ,  "B" ,  "C" ,  "D" ,  "E" ,  "F" ,  "G" ,  "H" ,  "I" ,  "J" ,  "K" ,  "L" ,  "M" ,  "N" });
		// paint to paint5 mark which of five layers a paint slot (0 to 3) has switched on.
		// paintPairFirst and paintPairSecond give the slot's base, 1 or 2. A character in neither
		// pair table leaves the base at 0.
		UnityScript.Lang.Array paint = new UnityScript.Lang.Array(new object[] { "3" ,  "4" ,  "5" ,  "6" ,  "d" ,  "e" ,  "f" ,  "g" ,  "h" ,  "i" ,  "j" ,  "k" ,  "l" ,  "m" ,  "n" ,  "o" ,  "v" ,  "w" ,  "x" ,  "y" ,  "z" ,  "A" ,  "B" ,  "C" ,  "D" ,  "E" ,  "F" ,  "G" ,  "J" ,  "K" ,  "L" ,  "M" });
		UnityScript.Lang.Array paint2 = new UnityScript.Lang.Array(new object[] { "5" ,  "6" ,  "j" ,  "k" ,  "l" ,  "m" ,  "n" ,  "o" ,  "B" ,  "C" ,  "D" ,  "E" ,  "F" ,  "G" ,  "L" ,  "M" });
		UnityScript.Lang.Array paint3 = new UnityScript.Lang.Array(new object[] { "7" ,  "8" ,  "d" ,  "e" ,  "j" ,  "k" ,  "p" ,  "q" ,  "r" ,  "s" ,  "v" ,  "w" ,  "x" ,  "y" ,  "B" ,  "C" ,  "D" ,  "E" ,  "H" ,  "I" ,  "J" ,  "K" ,  "L" ,  "M" });
		UnityScript.Lang.Array paint4 = new UnityScript.Lang.Array(new object[] { "9" ,  "a" ,  "f" ,  "g" ,  "l" ,  "m" ,  "p" ,  "q" ,  "t" ,  "u" ,  "v" ,  "w" ,  "z" ,  "A" ,  "B" ,  "C" ,  "F" ,  "G" ,  "H" ,  "I" ,  "J" ,  "K" ,  "L" ,  "M" });
		UnityScript.Lang.Array paint5 = new UnityScript.Lang.Array(new object[] { "b" ,  "c" ,  "h" ,  "i" ,  "n" ,  "o" ,  "r" ,  "s" ,  "t" ,  "u" ,  "x" ,  "y" ,  "z" ,  "A" ,  "D" ,  "E" ,  "F" ,  "G" ,  "H" ,  "I" ,  "J" ,  "K" ,  "L" ,  "M" });
		UnityScript.Lang.Array paintPairFirst = new UnityScript.Lang.Array(new object[] { "1" ,  "3" ,  "5" ,  "7" ,  "9" ,  "b" ,  "d" ,  "f" ,  "h" ,  "j" ,  "l" ,  "n" ,  "p" ,  "r" ,  "t" ,  "v" ,  "x" ,  "z" ,  "B" ,  "D" ,  "F" ,  "H" ,  "J" ,  "L" });
		UnityScript.Lang.Array paintPairSecond = new UnityScript.Lang.Array(new object[] { "2" ,  "4" ,  "6" ,  "8" ,  "a" ,  "c" ,  "e" ,  "g" ,  "i" ,  "k" ,  "m" ,  "o" ,  "q" ,  "s" ,  "u" ,  "w" ,  "y" ,  "A" ,  "C" ,  "E" ,  "G" ,  "I" ,  "K" ,  "M" });
		// Slot 14 tables: eight count options. countSeven and countEight hold only their digit
		// because the encoder never combines those two options with a range.
		UnityScript.Lang.Array countOne = new UnityScript.Lang.Array(new object[] { "1" ,  "9" ,  "f" ,  "l" ,  "r" ,  "x" ,  "D" });
		UnityScript.Lang.Array countTwo = new UnityScript.Lang.Array(new object[] { "2" ,  "a" ,  "g" ,  "m" ,  "s" ,  "y" ,  "E" });
		UnityScript.Lang.Array countThree = new UnityScript.Lang.Array(new object[] { "3" ,  "b" ,  "h" ,  "n" ,  "t" ,  "z" ,  "F" });
		UnityScript.Lang.Array countFour = new UnityScript.Lang.Array(new object[] { "4" ,  "c" ,  "i" ,  "o" ,  "u" ,  "A" ,  "G" });
		UnityScript.Lang.Array countFive = new UnityScript.Lang.Array(new object[] { "5" ,  "d" ,  "j" ,  "p" ,  "v" ,  "B" ,  "H" });
		UnityScript.Lang.Array countSix = new UnityScript.Lang.Array(new object[] { "6" ,  "e" ,  "k" ,  "q" ,  "w" ,  "C" ,  "I" });
		UnityScript.Lang.Array countSeven = new UnityScript.Lang.Array(new object[] { "7" });
		UnityScript.Lang.Array countEight = new UnityScript.Lang.Array(new object[] { "8" });
		// Six range options for slot 14. They only appear in the encoded character together with
		// one of the first six count options.
		UnityScript.Lang.Array rangeOne = new UnityScript.Lang.Array(new object[] { "9" ,  "a" ,  "b" ,  "c" ,  "d" ,  "e" });
		UnityScript.Lang.Array rangeTwo = new UnityScript.Lang.Array(new object[] { "f" ,  "g" ,  "h" ,  "i" ,  "j" ,  "k" });
		UnityScript.Lang.Array rangeThree = new UnityScript.Lang.Array(new object[] { "l" ,  "m" ,  "n" ,  "o" ,  "p" ,  "q" });
		UnityScript.Lang.Array rangeFour = new UnityScript.Lang.Array(new object[] { "r" ,  "s" ,  "t" ,  "u" ,  "v" ,  "w" });
		UnityScript.Lang.Array rangeFive = new UnityScript.Lang.Array(new object[] { "x" ,  "y" ,  "z" ,  "A" ,  "B" ,  "C" });
		UnityScript.Lang.Array rangeSix = new UnityScript.Lang.Array(new object[] { "D" ,  "E" ,  "F" ,  "G" ,  "H" ,  "I" });

		// Each group array lists its tables in option order, and a table's position is the index
		// shopupgradeMark sets. Reordering a group therefore changes the meaning of every stored
		// code.
		UnityScript.Lang.Array[] paintTables = new UnityScript.Lang.Array[] { paint, paint2, paint3, paint4, paint5 };
		UnityScript.Lang.Array[] eighthTables = new UnityScript.Lang.Array[] { one, two, three, four, five, six };
		UnityScript.Lang.Array[] eighthExtraTables = new UnityScript.Lang.Array[] { eight, nine, zero };
		UnityScript.Lang.Array[] ninthBaseTables = new UnityScript.Lang.Array[] { ninthOne, ninthTwo };
		UnityScript.Lang.Array[] ninthMiddleTables = new UnityScript.Lang.Array[] { ninthFour, ninthFive };
		UnityScript.Lang.Array[] ninthTopTables = new UnityScript.Lang.Array[] { ninthSix, ninthSeven };
		// Forty tables, so levels run from 1 to 40. Together with level 0 this matches commands
		// 158 to 198.
		UnityScript.Lang.Array[] spaceTables = new UnityScript.Lang.Array[] { space, space2, space3, space4, space5, space6, space7, space8, space9, spacea, spaceb, spacec, spaced, spacee, spacef, spaceg, spaceh, spacei, spacej, spacek, spacel, spacem, spacen, spaceo, spacep, spaceq, spacer, spaces, spacet, spaceu, spacev, spacew, spacex, spacey, spacez, spaceA, spaceB, spaceC, spaceD, spaceE };
		UnityScript.Lang.Array[] tableBaseTables = new UnityScript.Lang.Array[] { tableone, tabletwo, tablethree, tablefour };
		UnityScript.Lang.Array[] tableExtraTables = new UnityScript.Lang.Array[] { tablesix, tableseven, tableeight, tablenine, tablezero };
		UnityScript.Lang.Array[] carBodyTables = new UnityScript.Lang.Array[] { carBodyOne, carBodyTwo, carBodyThree };
		UnityScript.Lang.Array[] carTrimTables = new UnityScript.Lang.Array[] { carTrimOne, carTrimTwo, carTrimThree, carTrimFour, carTrimFive, carTrimSix };
		UnityScript.Lang.Array[] rLowTables = new UnityScript.Lang.Array[] { r1, r2 };
		UnityScript.Lang.Array[] rHighTables = new UnityScript.Lang.Array[] { r3, r4 };
		UnityScript.Lang.Array[] letterTables = new UnityScript.Lang.Array[] { letterOne, letterTwo, letterThree, letterFour, letterFive };
		UnityScript.Lang.Array[] countTables = new UnityScript.Lang.Array[] { countOne, countTwo, countThree, countFour, countFive, countSix, countSeven, countEight };
		UnityScript.Lang.Array[] rangeTables = new UnityScript.Lang.Array[] { rangeOne, rangeTwo, rangeThree, rangeFour, rangeFive, rangeSix };
		UnityScript.Lang.Array[] fifteenBaseTables = new UnityScript.Lang.Array[] { fifteenBaseOne, fifteenBaseTwo, fifteenBaseThree, fifteenBaseFour };
		UnityScript.Lang.Array[] fifteenExtraTables = new UnityScript.Lang.Array[] { fifteenExtraOne, fifteenExtraTwo, fifteenExtraThree, fifteenExtraFour };

		// 62 characters indexed by value: commands 1 to 61 write upgradeCodes[command], and slot
		// 10 stores upgradeCodes[spaceLevel].
		string upgradeCodes = "0123456789abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ";

		// Decoded state, one 0/1 entry per option plus single flags. These start at zero on every
		// call, which shopupgradeMark relies on because it only ever sets entries.
		int[,] paintLayers = new int[4, 5];
		int[] paintBase = new int[4];
		int[] eighthChoice = new int[6];
		int eighthFlag = 0;
		int[] eighthExtra = new int[3];
		int[] ninthBase = new int[2];
		int ninthFlag = 0;
		int[] ninthMiddle = new int[2];
		int[] ninthTop = new int[2];
		int spaceLevel = 0;
		int[] tableBase = new int[4];
		int tableFlag = 0;
		int[] tableExtra = new int[5];
		int[] carBody = new int[3];
		int[] carTrim = new int[6];
		int carFlag = 0;
		int[] rLow = new int[2];
		int[] rHigh = new int[2];
		int[] letterChoice = new int[5];
		int[] countChoice = new int[8];
		int[] rangeChoice = new int[6];
		int[] fifteenBase = new int[4];
		int[] fifteenExtra = new int[4];
		int fifteenFlag = 0;

		// Decode the four paint slots: which layers each has on, and its base.
		for (int slot = 0; slot < 4; slot++)
		{
			for (int layer = 0; layer < paintTables.Length; layer++)
			{
				if (shopupgradeTableHas(paintTables[layer], carupgrades[slot]))
				{
					paintLayers[slot, layer] = 1;
				}
			}
			// The two pair tables share no character, so at most one of these assignments takes
			// effect.
			if (shopupgradeTableHas(paintPairFirst, carupgrades[slot]))
			{
				paintBase[slot] = 1;
			}
			if (shopupgradeTableHas(paintPairSecond, carupgrades[slot]))
			{
				paintBase[slot] = 2;
			}
		}
		// Decode slot 8 into its six options, flag and three extras.
		shopupgradeMark(eighthTables, carupgrades[8], eighthChoice);
		if (shopupgradeTableHas(seven, carupgrades[8]))
		{
			eighthFlag = 1;
		}
		shopupgradeMark(eighthExtraTables, carupgrades[8], eighthExtra);
		// Decode slot 9 into its base, middle and top pairs and its flag.
		shopupgradeMark(ninthBaseTables, carupgrades[9], ninthBase);
		shopupgradeMark(ninthMiddleTables, carupgrades[9], ninthMiddle);
		if (shopupgradeTableHas(ninthThree, carupgrades[9]))
		{
			ninthFlag = 1;
		}
		shopupgradeMark(ninthTopTables, carupgrades[9], ninthTop);
		// At most one single-character table can match. A character outside them, such as '0',
		// leaves the level at 0.
		for (int level = 1; level <= spaceTables.Length; level++)
		{
			if (shopupgradeTableHas(spaceTables[level - 1], carupgrades[10]))
			{
				spaceLevel = level;
			}
		}
		// Decode slots 11 to 15, each through its own set of groups.
		shopupgradeMark(tableBaseTables, carupgrades[11], tableBase);
		if (shopupgradeTableHas(tablefive, carupgrades[11]))
		{
			tableFlag = 1;
		}
		shopupgradeMark(tableExtraTables, carupgrades[11], tableExtra);
		shopupgradeMark(carBodyTables, carupgrades[12], carBody);
		shopupgradeMark(carTrimTables, carupgrades[12], carTrim);
		if (shopupgradeTableHas(carFlagTable, carupgrades[12]))
		{
			carFlag = 1;
		}
		shopupgradeMark(rLowTables, carupgrades[13], rLow);
		shopupgradeMark(rHighTables, carupgrades[13], rHigh);
		shopupgradeMark(letterTables, carupgrades[13], letterChoice);
		shopupgradeMark(countTables, carupgrades[14], countChoice);
		shopupgradeMark(rangeTables, carupgrades[14], rangeChoice);
		shopupgradeMark(fifteenBaseTables, carupgrades[15], fifteenBase);
		shopupgradeMark(fifteenExtraTables, carupgrades[15], fifteenExtra);
		if (shopupgradeTableHas(fifteen, carupgrades[15]))
		{
			fifteenFlag = 1;
		}

		// A boxed number or any non-string itemid gives null here and so becomes command 0.
		string itemidText = itemid as string;
		int command = 0;
		// Only the canonical digit form is accepted. "12" gives 12. "012", "+12", " 12", "1.5" or
		// a value beyond int range fail the parse or the round-trip check and give 0.
		if (itemidText == null || !int.TryParse(itemidText, NumberStyles.None, CultureInfo.InvariantCulture, out command) || command.ToString(CultureInfo.InvariantCulture) != itemidText)
		{
			command = 0;
		}

		// Command ranges map to one group each. In most ranges the lowest number calls
		// shopupgradeSelect with -1 to clear the group, and each later number selects the next
		// option. Numbers outside 1 to 198 change nothing.
		if (command >= 1 && command <= 61)
		{
			// Command 10, for example, writes upgradeCodes[10], 'a'. Slots 4 to 7 are not decoded
			// or re-encoded here, so this branch is their only way to change.
			carupgrades[upgrade + 4] = upgradeCodes[command];
		}
		else if (command >= 62 && command <= 68)
		{
			// 62 clears all six trim options; 63 to 68 select option 0 to 5.
			shopupgradeSelect(carTrim, command - 63);
		}
		else if (command == 69)
		{
			// Clears every layer of all four paint slots. Bases stay as decoded, so each slot with
			// a base re-encodes from the "12" pair.
			for (int slot = 0; slot < 4; slot++)
			{
				for (int layer = 0; layer < 5; layer++)
				{
					paintLayers[slot, layer] = 0;
				}
			}
		}
		else if (command >= 70 && command <= 74)
		{
			// Sets one layer of paint slot upgrade without clearing the others. When upgrade is
			// outside 0 to 3, the command does nothing.
			if (upgrade >= 0 && upgrade <= 3)
			{
				paintLayers[upgrade, command - 70] = 1;
				// Setting layer 1 also clears layer 0. The encoder ignores layer 0 whenever layer
				// 1 is on in any case.
				if (command == 71)
				{
					paintLayers[upgrade, 0] = 0;
				}
			}
		}
		else if (command >= 75 && command <= 80)
		{
			// 75 clears the letter group; 76 to 80 select option 0 to 4.
			shopupgradeSelect(letterChoice, command - 76);
		}
		else if (command == 81)
		{
			// Clearing both groups makes slot 14 encode to '0'.
			shopupgradeSelect(countChoice, -1);
			shopupgradeSelect(rangeChoice, -1);
		}
		else if (command >= 82 && command <= 89)
		{
			// 82 to 89 select count option 0 to 7. No number clears the group, and the range group
			// is kept.
			shopupgradeSelect(countChoice, command - 82);
		}
		else if (command >= 90 && command <= 96)
		{
			// 90 clears the range group; 91 to 96 select option 0 to 5.
			shopupgradeSelect(rangeChoice, command - 91);
		}
		else if (command >= 97 && command <= 99)
		{
			// 97 clears the low pair; 98 and 99 select option 0 or 1.
			shopupgradeSelect(rLow, command - 98);
		}
		else if (command == 100)
		{
			// 100 clears the high pair. 101 and 102 set one entry without clearing the other, so
			// both can be on, and the encoder then takes index 1.
			rHigh[0] = 0;
			rHigh[1] = 0;
		}
		else if (command == 101)
		{
			rHigh[0] = 1;
		}
		else if (command == 102)
		{
			rHigh[1] = 1;
		}
		else if (command >= 103 && command <= 106)
		{
			// 103 clears the body group; 104 to 106 select option 0 to 2.
			shopupgradeSelect(carBody, command - 104);
		}
		else if (command >= 107 && command <= 111)
		{
			// 107 clears; 108 to 111 select base option 0 to 3.
			shopupgradeSelect(fifteenBase, command - 108);
		}
		else if (command >= 112 && command <= 116)
		{
			// 112 clears; 113 to 116 select extra option 0 to 3.
			shopupgradeSelect(fifteenExtra, command - 113);
		}
		else if (command >= 117 && command <= 122)
		{
			// 117 clears; 118 to 122 select extra option 0 to 4 of slot 11.
			shopupgradeSelect(tableExtra, command - 118);
		}
		else if (command == 123 || command == 124)
		{
			// Each two-number command sets a flag to 0 or 1. For example, 124 sets carFlag to 1
			// and 123 sets it to 0.
			carFlag = command - 123;
		}
		else if (command >= 125 && command <= 129)
		{
			// 125 clears; 126 to 129 select base option 0 to 3 of slot 11.
			shopupgradeSelect(tableBase, command - 126);
		}
		else if (command == 130 || command == 131)
		{
			tableFlag = command - 130;
		}
		else if (command == 132 || command == 133)
		{
			fifteenFlag = command - 132;
		}
		else if (command >= 134 && command <= 136)
		{
			// 134 clears the slot-9 base pair and 135 or 136 selects an option. Each of the three
			// also clears the slot-11 extras.
			shopupgradeSelect(ninthBase, command - 135);
			shopupgradeSelect(tableExtra, -1);
		}
		else if (command == 137 || command == 138)
		{
			ninthFlag = command - 137;
		}
		else if (command >= 139 && command <= 141)
		{
			// 139 clears the middle pair; 140 and 141 select option 0 or 1.
			shopupgradeSelect(ninthMiddle, command - 140);
		}
		else if (command >= 142 && command <= 144)
		{
			// 142 clears the top pair; 143 and 144 select option 0 or 1.
			shopupgradeSelect(ninthTop, command - 143);
		}
		else if (command >= 145 && command <= 151)
		{
			// 145 clears; 146 to 151 select slot-8 option 0 to 5.
			shopupgradeSelect(eighthChoice, command - 146);
		}
		else if (command == 152)
		{
			// 152 clears the three extras. 153, 154 and 155 select extra 1, 2 and 0 in that order,
			// not in numeric order.
			shopupgradeSelect(eighthExtra, -1);
		}
		else if (command == 153)
		{
			shopupgradeSelect(eighthExtra, 1);
		}
		else if (command == 154)
		{
			shopupgradeSelect(eighthExtra, 2);
		}
		else if (command == 155)
		{
			shopupgradeSelect(eighthExtra, 0);
		}
		else if (command == 156 || command == 157)
		{
			eighthFlag = command - 156;
		}
		else if (command >= 158 && command <= 198)
		{
			// Sets the slot-10 level directly: 158 gives level 0 and 198 gives level 40.
			spaceLevel = command - 158;
		}

		// Re-encode each paint slot from its layers and base.
		for (int slot = 0; slot < 4; slot++)
		{
			// A slot without a base keeps its character, so layer commands aimed at it change
			// nothing in the result.
			if (paintBase[slot] != 1 && paintBase[slot] != 2)
			{
				continue;
			}
			bool first = paintLayers[slot, 0] == 1;
			bool second = paintLayers[slot, 1] == 1;
			bool third = paintLayers[slot, 2] == 1;
			bool fourth = paintLayers[slot, 3] == 1;
			bool fifth = paintLayers[slot, 4] == 1;
			string pair;
			// The 24 pairs cover every subset of layers 2 to 4, each with neither, layer 0 or
			// layer 1. Every branch that names layer 1 comes before the matching one with layer 0,
			// so layer 1 overrides layer 0. Layers 0 and 2 alone give "de".
			if (second && third && fourth && fifth) pair = "LM";
			else if (first && third && fourth && fifth) pair = "JK";
			else if (third && fourth && fifth) pair = "HI";
			else if (second && fourth && fifth) pair = "FG";
			else if (second && third && fifth) pair = "DE";
			else if (second && third && fourth) pair = "BC";
			else if (first && fourth && fifth) pair = "zA";
			else if (first && third && fifth) pair = "xy";
			else if (first && third && fourth) pair = "vw";
			else if (fourth && fifth) pair = "tu";
			else if (third && fifth) pair = "rs";
			else if (third && fourth) pair = "pq";
			else if (second && fifth) pair = "no";
			else if (second && fourth) pair = "lm";
			else if (second && third) pair = "jk";
			else if (first && fifth) pair = "hi";
			else if (first && fourth) pair = "fg";
			else if (first && third) pair = "de";
			else if (fifth) pair = "bc";
			else if (fourth) pair = "9a";
			else if (third) pair = "78";
			else if (second) pair = "56";
			else if (first) pair = "34";
			else pair = "12";
			// Base 1 takes the pair's first character and base 2 its second. For example, "de"
			// with base 2 gives 'e', which the decoder maps back to paint, paint3 and
			// paintPairSecond.
			carupgrades[slot] = pair[paintBase[slot] - 1];
		}

		// The highest selected option of the six, or -1 when none is set.
		int eighthPick = shopupgradeHighest(eighthChoice, 6);
		char eighthCode;
		// Branches run from the most flags to the fewest, and a higher extra outranks a lower one.
		// For example, flag on, extra 1 and option 2 give "IJKLMN"[2], 'K'. Flag and extra without
		// an option give one character. Nothing set gives '0'.
		if (eighthPick >= 0 && eighthFlag == 1 && eighthExtra[2] == 1) eighthCode = "OPQRST"[eighthPick];
		else if (eighthPick >= 0 && eighthFlag == 1 && eighthExtra[1] == 1) eighthCode = "IJKLMN"[eighthPick];
		else if (eighthPick >= 0 && eighthFlag == 1 && eighthExtra[0] == 1) eighthCode = "CDEFGH"[eighthPick];
		else if (eighthFlag == 1 && eighthExtra[2] == 1) eighthCode = 'B';
		else if (eighthFlag == 1 && eighthExtra[1] == 1) eighthCode = 'A';
		else if (eighthFlag == 1 && eighthExtra[0] == 1) eighthCode = 'z';
		else if (eighthPick >= 0 && eighthExtra[2] == 1) eighthCode = "tuvwxy"[eighthPick];
		else if (eighthPick >= 0 && eighthExtra[1] == 1) eighthCode = "nopqrs"[eighthPick];
		else if (eighthPick >= 0 && eighthExtra[0] == 1) eighthCode = "hijklm"[eighthPick];
		else if (eighthPick >= 0 && eighthFlag == 1) eighthCode = "bcdefg"[eighthPick];
		else if (eighthExtra[2] == 1) eighthCode = 'a';
		else if (eighthExtra[1] == 1) eighthCode = '9';
		else if (eighthExtra[0] == 1) eighthCode = '8';
		else if (eighthFlag == 1) eighthCode = '7';
		else if (eighthPick >= 0) eighthCode = "123456"[eighthPick];
		else eighthCode = '0';
		carupgrades[8] = eighthCode;

		// Each pair yields 0, 1 or -1 for none.
		int ninthA = shopupgradeHighest(ninthBase, 2);
		int ninthB = shopupgradeHighest(ninthMiddle, 2);
		int ninthC = shopupgradeHighest(ninthTop, 2);
		bool ninthOn = ninthFlag == 1;
		char ninthCode;
		// Richer combinations are tested first, and the string index is a binary number built from
		// the pair indices. For example, base 1, flag on, middle 0 and top 1 give "KLMNOPQR"[4 + 0
		// + 1], 'P', which sits in ninthTwo, ninthFour, ninthThree and ninthSeven.
		if (ninthA >= 0 && ninthOn && ninthB >= 0 && ninthC >= 0) ninthCode = "KLMNOPQR"[ninthA * 4 + ninthB * 2 + ninthC];
		else if (ninthOn && ninthB >= 0 && ninthC >= 0) ninthCode = "GHIJ"[ninthB * 2 + ninthC];
		else if (ninthA >= 0 && ninthB >= 0 && ninthC >= 0) ninthCode = "yzABCDEF"[ninthA * 4 + ninthB * 2 + ninthC];
		else if (ninthA >= 0 && ninthOn && ninthC >= 0) ninthCode = "stwx"[ninthA * 2 + ninthC];
		else if (ninthA >= 0 && ninthOn && ninthB >= 0) ninthCode = "qruv"[ninthA * 2 + ninthB];
		else if (ninthB >= 0 && ninthC >= 0) ninthCode = "mnop"[ninthB * 2 + ninthC];
		else if (ninthOn && ninthC >= 0) ninthCode = "kl"[ninthC];
		else if (ninthOn && ninthB >= 0) ninthCode = "ij"[ninthB];
		else if (ninthA >= 0 && ninthC >= 0) ninthCode = "bcgh"[ninthA * 2 + ninthC];
		else if (ninthA >= 0 && ninthB >= 0) ninthCode = "9aef"[ninthA * 2 + ninthB];
		else if (ninthA >= 0 && ninthOn) ninthCode = "8d"[ninthA];
		else if (ninthC >= 0) ninthCode = "67"[ninthC];
		else if (ninthB >= 0) ninthCode = "45"[ninthB];
		else if (ninthOn) ninthCode = '3';
		else if (ninthA >= 0) ninthCode = "12"[ninthA];
		else ninthCode = '0';
		carupgrades[9] = ninthCode;

		// Level 0 to 40 becomes upgradeCodes[0] to upgradeCodes[40], the character the decoding
		// tables map back to the same level.
		carupgrades[10] = upgradeCodes[spaceLevel];

		// Base option 0 to 3 and extra option 0 to 4, each -1 when unset.
		int tableA = shopupgradeHighest(tableBase, 4);
		int tableB = shopupgradeHighest(tableExtra, 5);
		bool tableOn = tableFlag == 1;
		char tableCode;
		// Index is base × 5 + extra. For example, base 2, flag on and extra 1 give index 11 of
		// "EFGH…", 'P'. 'P' is listed in tablethree, tablefive and tableseven.
		if (tableA >= 0 && tableOn && tableB >= 0) tableCode = "EFGHIJKLMNOPQRSTUVWX"[tableA * 5 + tableB];
		else if (tableOn && tableB >= 0) tableCode = "zABCD"[tableB];
		else if (tableA >= 0 && tableOn) tableCode = "gmsy"[tableA];
		else if (tableA >= 0 && tableB >= 0) tableCode = "bcdefhijklnopqrtuvwx"[tableA * 5 + tableB];
		else if (tableB >= 0) tableCode = "6789a"[tableB];
		else if (tableOn) tableCode = '5';
		else if (tableA >= 0) tableCode = "1234"[tableA];
		else tableCode = '0';
		carupgrades[11] = tableCode;

		// Body option 0 to 2 and trim option 0 to 5, each -1 when unset.
		int carA = shopupgradeHighest(carBody, 3);
		int carB = shopupgradeHighest(carTrim, 6);
		bool carOn = carFlag == 1;
		char carCode;
		// Index is body × 6 + trim. For example, body 1, flag on and trim 3 give
		// "CDEFGHIJKLMNOPQRST"[9], 'L'. 'L' is listed in carBodyTwo, carTrimFour and carFlagTable.
		if (carA >= 0 && carOn && carB >= 0) carCode = "CDEFGHIJKLMNOPQRST"[carA * 6 + carB];
		else if (carOn && carB >= 0) carCode = "wxyzAB"[carB];
		else if (carA >= 0 && carOn) carCode = "hov"[carA];
		else if (carA >= 0 && carB >= 0) carCode = "bcdefgijklmnpqrstu"[carA * 6 + carB];
		else if (carOn) carCode = 'a';
		else if (carB >= 0) carCode = "456789"[carB];
		else if (carA >= 0) carCode = "123"[carA];
		else carCode = '0';
		carupgrades[12] = carCode;

		// Letter option 0 to 4 and two pair options 0 or 1, each -1 when unset.
		int letterA = shopupgradeHighest(letterChoice, 5);
		int lowB = shopupgradeHighest(rLow, 2);
		int highC = shopupgradeHighest(rHigh, 2);
		char letterCode;
		// With all three groups set, the index is letter × 4 + high × 2 + low. For example, letter
		// 2, low 1 and high 0 give index 9, 'H'. 'H' is listed in letterThree, r2 and r3.
		if (letterA >= 0 && lowB >= 0 && highC >= 0) letterCode = "yzABCDEFGHIJKLMNOPQR"[letterA * 4 + highC * 2 + lowB];
		else if (lowB >= 0 && highC >= 0) letterCode = "uvwx"[lowB * 2 + highC];
		else if (letterA >= 0 && highC >= 0) letterCode = "cdghklopst"[letterA * 2 + highC];
		else if (letterA >= 0 && lowB >= 0) letterCode = "abefijmnqr"[letterA * 2 + lowB];
		else if (highC >= 0) letterCode = "89"[highC];
		else if (lowB >= 0) letterCode = "67"[lowB];
		else if (letterA >= 0) letterCode = "12345"[letterA];
		else letterCode = '0';
		carupgrades[13] = letterCode;

		// countA looks only at the first six options, while countAll includes options 6 and 7.
		int countA = shopupgradeHighest(countChoice, 6);
		int countAll = shopupgradeHighest(countChoice, 8);
		int rangeB = shopupgradeHighest(rangeChoice, 6);
		char countCode;
		// Index is range × 6 + count. For example, range 1 and count 2 give index 8, 'h', which is
		// in countThree and rangeTwo. When the only count set is 6 or 7, countA is -1, so the
		// range is dropped and the slot becomes '7' or '8'.
		if (countA >= 0 && rangeB >= 0) countCode = "9abcdefghijklmnopqrstuvwxyzABCDEFGHI"[rangeB * 6 + countA];
		else if (countAll >= 0) countCode = "12345678"[countAll];
		else countCode = '0';
		carupgrades[14] = countCode;

		// Base option and extra option 0 to 3, each -1 when unset.
		int fifteenA = shopupgradeHighest(fifteenBase, 4);
		int fifteenB = shopupgradeHighest(fifteenExtra, 4);
		bool fifteenOn = fifteenFlag == 1;
		char fifteenCode;
		// Index is base × 4 + extra. For example, base 1, flag on and extra 2 give index 6, 'E'.
		// 'E' is listed in fifteenBaseTwo, fifteenExtraThree and fifteen.
		if (fifteenA >= 0 && fifteenOn && fifteenB >= 0) fifteenCode = "yzABCDEFGHIJKLMN"[fifteenA * 4 + fifteenB];
		else if (fifteenOn && fifteenB >= 0) fifteenCode = "uvwx"[fifteenB];
		else if (fifteenA >= 0 && fifteenOn) fifteenCode = "ejot"[fifteenA];
		else if (fifteenA >= 0 && fifteenB >= 0) fifteenCode = "abcdfghiklmnpqrs"[fifteenA * 4 + fifteenB];
		else if (fifteenOn) fifteenCode = '9';
		else if (fifteenB >= 0) fifteenCode = "5678"[fifteenB];
		else if (fifteenA >= 0) fifteenCode = "1234"[fifteenA];
		else fifteenCode = '0';
		carupgrades[15] = fifteenCode;

		// Joins the text of slots 0 to 15. Slots that hold chars after re-encoding contribute one
		// character each.
		string result = string.Empty;
		for (int slot = 0; slot < 16; slot++)
		{
			result = result + carupgrades[slot];
		}
		return result;
	}

	/// <summary>
	/// Scans the whole table, even after a match, and compares text forms. The char 'a' written by
	/// the encoder therefore matches the string "a" in a table. value must not be null, since its
	/// ToString is called.
	/// </summary>
	private bool shopupgradeTableHas( UnityScript.Lang.Array table ,  object value )
	{
		bool found = false;
		// The counter is the member i, not a local, so every call resets it and leaves it at the
		// table's length.
		i = 0;
		for (; i < table.length; i++)
		{
			if (value.ToString() == table[i].ToString())
			{
				found = true;
			}
		}
		return found;
	}

	/// <summary>
	/// Sets group[option] for each table containing value and never clears an entry. group must
	/// have at least as many entries as tables.
	/// </summary>
	private void shopupgradeMark( UnityScript.Lang.Array[] tables ,  object value ,  int[] group )
	{
		for (int option = 0; option < tables.Length; option++)
		{
			if (shopupgradeTableHas(tables[option], value))
			{
				group[option] = 1;
			}
		}
	}

	/// <summary>
	/// Clears the whole group, then sets one option. A choice of -1 leaves the group empty, and a
	/// choice at or past the group's length throws IndexOutOfRangeException.
	/// </summary>
	private static void shopupgradeSelect( int[] group ,  int choice )
	{
		for (int option = 0; option < group.Length; option++)
		{
			group[option] = 0;
		}
		if (choice >= 0)
		{
			group[choice] = 1;
		}
	}

	/// <summary>
	/// Searches from index count - 1 down, so the highest set option wins when several are set. It
	/// returns -1 when none of the first count entries is 1.
	/// </summary>
	private static int shopupgradeHighest( int[] group ,  int count )
	{
		for (int option = count - 1; option >= 0; option--)
		{
			if (group[option] == 1)
			{
				return option;
			}
		}
		return -1;
	}
}
