using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang.Runtime;

public partial class functions : MonoBehaviour
{
	/// <summary>
	/// Reads one digit of the base-62 code that IntToTLG writes. '0'-'9' give 0-9, 'a'-'z' give
	/// 10-35 and 'A'-'Z' give 36-61, so 'B' gives 37. Case matters. Any other character gives 0,
	/// the same as '0', so bad input cannot be told from a real zero.
	/// </summary>
	public virtual int TLGToInt(char tlgDigit)
	{
		// The character is matched by ordinal string equality. At most one test can hit, so the
		// order of the tests does not matter.
		string digitString = string.Empty + tlgDigit;
		int value = 0;
		if (digitString == "0")
		{
			value = 0;
		}
		if (digitString == "1")
		{
			value = 1;
		}
		if (digitString == "2")
		{
			value = 2;
		}
		if (digitString == "3")
		{
			value = 3;
		}
		if (digitString == "4")
		{
			value = 4;
		}
		if (digitString == "5")
		{
			value = 5;
		}
		if (digitString == "6")
		{
			value = 6;
		}
		if (digitString == "7")
		{
			value = 7;
		}
		if (digitString == "8")
		{
			value = 8;
		}
		if (digitString == "9")
		{
			value = 9;
		}
		if (digitString == "a")
		{
			value = 10;
		}
		if (digitString == "b")
		{
			value = 11;
		}
		if (digitString == "c")
		{
			value = 12;
		}
		if (digitString == "d")
		{
			value = 13;
		}
		if (digitString == "e")
		{
			value = 14;
		}
		if (digitString == "f")
		{
			value = 15;
		}
		if (digitString == "g")
		{
			value = 16;
		}
		if (digitString == "h")
		{
			value = 17;
		}
		if (digitString == "i")
		{
			value = 18;
		}
		if (digitString == "j")
		{
			value = 19;
		}
		if (digitString == "k")
		{
			value = 20;
		}
		if (digitString == "l")
		{
			value = 21;
		}
		if (digitString == "m")
		{
			value = 22;
		}
		if (digitString == "n")
		{
			value = 23;
		}
		if (digitString == "o")
		{
			value = 24;
		}
		if (digitString == "p")
		{
			value = 25;
		}
		if (digitString == "q")
		{
			value = 26;
		}
		if (digitString == "r")
		{
			value = 27;
		}
		if (digitString == "s")
		{
			value = 28;
		}
		if (digitString == "t")
		{
			value = 29;
		}
		if (digitString == "u")
		{
			value = 30;
		}
		if (digitString == "v")
		{
			value = 31;
		}
		if (digitString == "w")
		{
			value = 32;
		}
		if (digitString == "x")
		{
			value = 33;
		}
		if (digitString == "y")
		{
			value = 34;
		}
		if (digitString == "z")
		{
			value = 35;
		}
		if (digitString == "A")
		{
			value = 36;
		}
		if (digitString == "B")
		{
			value = 37;
		}
		if (digitString == "C")
		{
			value = 38;
		}
		if (digitString == "D")
		{
			value = 39;
		}
		if (digitString == "E")
		{
			value = 40;
		}
		if (digitString == "F")
		{
			value = 41;
		}
		if (digitString == "G")
		{
			value = 42;
		}
		if (digitString == "H")
		{
			value = 43;
		}
		if (digitString == "I")
		{
			value = 44;
		}
		if (digitString == "J")
		{
			value = 45;
		}
		if (digitString == "K")
		{
			value = 46;
		}
		if (digitString == "L")
		{
			value = 47;
		}
		if (digitString == "M")
		{
			value = 48;
		}
		if (digitString == "N")
		{
			value = 49;
		}
		if (digitString == "O")
		{
			value = 50;
		}
		if (digitString == "P")
		{
			value = 51;
		}
		if (digitString == "Q")
		{
			value = 52;
		}
		if (digitString == "R")
		{
			value = 53;
		}
		if (digitString == "S")
		{
			value = 54;
		}
		if (digitString == "T")
		{
			value = 55;
		}
		if (digitString == "U")
		{
			value = 56;
		}
		if (digitString == "V")
		{
			value = 57;
		}
		if (digitString == "W")
		{
			value = 58;
		}
		if (digitString == "X")
		{
			value = 59;
		}
		if (digitString == "Y")
		{
			value = 60;
		}
		if (digitString == "Z")
		{
			value = 61;
		}
		return value;
	}

	/// <summary>
	/// The inverse of TLGToInt for 0-61: 37 gives "B" and 61 gives "Z". digit is taken as an object
	/// and compared with Boo's EqualityOperator rather than cast.
	/// </summary>
	public virtual string IntToTLG(object digit)
	{
		// This is returned when digit matches none of 0-61, so an out-of-range value cannot be
		// told from a real 0.
		string tlgDigit = "0";
		if (RuntimeServices.EqualityOperator(digit, 0))
		{
			tlgDigit = "0";
		}
		if (RuntimeServices.EqualityOperator(digit, 1))
		{
			tlgDigit = "1";
		}
		if (RuntimeServices.EqualityOperator(digit, 2))
		{
			tlgDigit = "2";
		}
		if (RuntimeServices.EqualityOperator(digit, 3))
		{
			tlgDigit = "3";
		}
		if (RuntimeServices.EqualityOperator(digit, 4))
		{
			tlgDigit = "4";
		}
		if (RuntimeServices.EqualityOperator(digit, 5))
		{
			tlgDigit = "5";
		}
		if (RuntimeServices.EqualityOperator(digit, 6))
		{
			tlgDigit = "6";
		}
		if (RuntimeServices.EqualityOperator(digit, 7))
		{
			tlgDigit = "7";
		}
		if (RuntimeServices.EqualityOperator(digit, 8))
		{
			tlgDigit = "8";
		}
		if (RuntimeServices.EqualityOperator(digit, 9))
		{
			tlgDigit = "9";
		}
		if (RuntimeServices.EqualityOperator(digit, 10))
		{
			tlgDigit = "a";
		}
		if (RuntimeServices.EqualityOperator(digit, 11))
		{
			tlgDigit = "b";
		}
		if (RuntimeServices.EqualityOperator(digit, 12))
		{
			tlgDigit = "c";
		}
		if (RuntimeServices.EqualityOperator(digit, 13))
		{
			tlgDigit = "d";
		}
		if (RuntimeServices.EqualityOperator(digit, 14))
		{
			tlgDigit = "e";
		}
		if (RuntimeServices.EqualityOperator(digit, 15))
		{
			tlgDigit = "f";
		}
		if (RuntimeServices.EqualityOperator(digit, 16))
		{
			tlgDigit = "g";
		}
		if (RuntimeServices.EqualityOperator(digit, 17))
		{
			tlgDigit = "h";
		}
		if (RuntimeServices.EqualityOperator(digit, 18))
		{
			tlgDigit = "i";
		}
		if (RuntimeServices.EqualityOperator(digit, 19))
		{
			tlgDigit = "j";
		}
		if (RuntimeServices.EqualityOperator(digit, 20))
		{
			tlgDigit = "k";
		}
		if (RuntimeServices.EqualityOperator(digit, 21))
		{
			tlgDigit = "l";
		}
		if (RuntimeServices.EqualityOperator(digit, 22))
		{
			tlgDigit = "m";
		}
		if (RuntimeServices.EqualityOperator(digit, 23))
		{
			tlgDigit = "n";
		}
		if (RuntimeServices.EqualityOperator(digit, 24))
		{
			tlgDigit = "o";
		}
		if (RuntimeServices.EqualityOperator(digit, 25))
		{
			tlgDigit = "p";
		}
		if (RuntimeServices.EqualityOperator(digit, 26))
		{
			tlgDigit = "q";
		}
		if (RuntimeServices.EqualityOperator(digit, 27))
		{
			tlgDigit = "r";
		}
		if (RuntimeServices.EqualityOperator(digit, 28))
		{
			tlgDigit = "s";
		}
		if (RuntimeServices.EqualityOperator(digit, 29))
		{
			tlgDigit = "t";
		}
		if (RuntimeServices.EqualityOperator(digit, 30))
		{
			tlgDigit = "u";
		}
		if (RuntimeServices.EqualityOperator(digit, 31))
		{
			tlgDigit = "v";
		}
		if (RuntimeServices.EqualityOperator(digit, 32))
		{
			tlgDigit = "w";
		}
		if (RuntimeServices.EqualityOperator(digit, 33))
		{
			tlgDigit = "x";
		}
		if (RuntimeServices.EqualityOperator(digit, 34))
		{
			tlgDigit = "y";
		}
		if (RuntimeServices.EqualityOperator(digit, 35))
		{
			tlgDigit = "z";
		}
		if (RuntimeServices.EqualityOperator(digit, 36))
		{
			tlgDigit = "A";
		}
		if (RuntimeServices.EqualityOperator(digit, 37))
		{
			tlgDigit = "B";
		}
		if (RuntimeServices.EqualityOperator(digit, 38))
		{
			tlgDigit = "C";
		}
		if (RuntimeServices.EqualityOperator(digit, 39))
		{
			tlgDigit = "D";
		}
		if (RuntimeServices.EqualityOperator(digit, 40))
		{
			tlgDigit = "E";
		}
		if (RuntimeServices.EqualityOperator(digit, 41))
		{
			tlgDigit = "F";
		}
		if (RuntimeServices.EqualityOperator(digit, 42))
		{
			tlgDigit = "G";
		}
		if (RuntimeServices.EqualityOperator(digit, 43))
		{
			tlgDigit = "H";
		}
		if (RuntimeServices.EqualityOperator(digit, 44))
		{
			tlgDigit = "I";
		}
		if (RuntimeServices.EqualityOperator(digit, 45))
		{
			tlgDigit = "J";
		}
		if (RuntimeServices.EqualityOperator(digit, 46))
		{
			tlgDigit = "K";
		}
		if (RuntimeServices.EqualityOperator(digit, 47))
		{
			tlgDigit = "L";
		}
		if (RuntimeServices.EqualityOperator(digit, 48))
		{
			tlgDigit = "M";
		}
		if (RuntimeServices.EqualityOperator(digit, 49))
		{
			tlgDigit = "N";
		}
		if (RuntimeServices.EqualityOperator(digit, 50))
		{
			tlgDigit = "O";
		}
		if (RuntimeServices.EqualityOperator(digit, 51))
		{
			tlgDigit = "P";
		}
		if (RuntimeServices.EqualityOperator(digit, 52))
		{
			tlgDigit = "Q";
		}
		if (RuntimeServices.EqualityOperator(digit, 53))
		{
			tlgDigit = "R";
		}
		if (RuntimeServices.EqualityOperator(digit, 54))
		{
			tlgDigit = "S";
		}
		if (RuntimeServices.EqualityOperator(digit, 55))
		{
			tlgDigit = "T";
		}
		if (RuntimeServices.EqualityOperator(digit, 56))
		{
			tlgDigit = "U";
		}
		if (RuntimeServices.EqualityOperator(digit, 57))
		{
			tlgDigit = "V";
		}
		if (RuntimeServices.EqualityOperator(digit, 58))
		{
			tlgDigit = "W";
		}
		if (RuntimeServices.EqualityOperator(digit, 59))
		{
			tlgDigit = "X";
		}
		if (RuntimeServices.EqualityOperator(digit, 60))
		{
			tlgDigit = "Y";
		}
		if (RuntimeServices.EqualityOperator(digit, 61))
		{
			tlgDigit = "Z";
		}
		return tlgDigit;
	}

	/// <summary>
	/// Encodes a colour type as one code character. With type 1, "0" gives "2" and "1" gives "7".
	/// With type 2, the values 0-11 give "2", "A", "3", "4", "5", "6", "7", "B", "8", "9", "a",
	/// "b". Any other type or value gives "0". character is compared through ToString(), so the
	/// number 3 and the string "3" encode alike. With type 1 or 2, a null character throws.
	/// </summary>
	public virtual string ColorTypeToTLG(object character, object type)
	{
		string tlgDigit = "0";
		if (RuntimeServices.EqualityOperator(type, 1))
		{
			if (character.ToString() == "0")
			{
				tlgDigit = "2";
			}
			else if (character.ToString() == "1")
			{
				tlgDigit = "7";
			}
		}
		// TLGToColorType with type 2 inverts exactly this table, so a change here needs the same
		// change there. For example, 4 gives "5" here and "5" gives 4 there.
		if (RuntimeServices.EqualityOperator(type, 2))
		{
			if (character.ToString() == "0")
			{
				tlgDigit = "2";
			}
			else if (character.ToString() == "1")
			{
				tlgDigit = "A";
			}
			else if (character.ToString() == "2")
			{
				tlgDigit = "3";
			}
			else if (character.ToString() == "3")
			{
				tlgDigit = "4";
			}
			else if (character.ToString() == "4")
			{
				tlgDigit = "5";
			}
			else if (character.ToString() == "5")
			{
				tlgDigit = "6";
			}
			else if (character.ToString() == "6")
			{
				tlgDigit = "7";
			}
			else if (character.ToString() == "7")
			{
				tlgDigit = "B";
			}
			else if (character.ToString() == "8")
			{
				tlgDigit = "8";
			}
			else if (character.ToString() == "9")
			{
				tlgDigit = "9";
			}
			else if (character.ToString() == "10")
			{
				tlgDigit = "a";
			}
			else if (character.ToString() == "11")
			{
				tlgDigit = "b";
			}
		}
		return tlgDigit;
	}

	/// <summary>
	/// Decodes what ColorTypeToTLG wrote with the same type. With type 2, "5" gives 4 and "B" gives
	/// 7. With type 1, "2" gives 0 and "7" gives 1. Unknown characters, "0", and any type other
	/// than 1 or 2 all give 0.
	/// </summary>
	public virtual int TLGToColorType(object character, object type)
	{
		int colorType = 0;
		// Type 1 also accepts every type-2 code and folds it to 0 or 1. "3" through "6" and "A"
		// give 0, while "8", "9", "a", "b" and "B" give 1.
		if (RuntimeServices.EqualityOperator(type, 1))
		{
			if (character.ToString() == "0")
			{
				colorType = 0;
			}
			else if (character.ToString() == "1")
			{
				colorType = 1;
			}
			else if (character.ToString() == "2")
			{
				colorType = 0;
			}
			else if (character.ToString() == "3")
			{
				colorType = 0;
			}
			else if (character.ToString() == "4")
			{
				colorType = 0;
			}
			else if (character.ToString() == "5")
			{
				colorType = 0;
			}
			else if (character.ToString() == "6")
			{
				colorType = 0;
			}
			else if (character.ToString() == "7")
			{
				colorType = 1;
			}
			else if (character.ToString() == "8")
			{
				colorType = 1;
			}
			else if (character.ToString() == "9")
			{
				colorType = 1;
			}
			else if (character.ToString() == "a")
			{
				colorType = 1;
			}
			else if (character.ToString() == "b")
			{
				colorType = 1;
			}
			else if (character.ToString() == "A")
			{
				colorType = 0;
			}
			else if (character.ToString() == "B")
			{
				colorType = 1;
			}
		}
		// "0" and "1" both give 0 here, though ColorTypeToTLG never writes either for type 2. The
		// code it writes for 0 is "2".
		if (RuntimeServices.EqualityOperator(type, 2))
		{
			if (character.ToString() == "0")
			{
				colorType = 0;
			}
			else if (character.ToString() == "1")
			{
				colorType = 0;
			}
			else if (character.ToString() == "2")
			{
				colorType = 0;
			}
			else if (character.ToString() == "3")
			{
				colorType = 2;
			}
			else if (character.ToString() == "4")
			{
				colorType = 3;
			}
			else if (character.ToString() == "5")
			{
				colorType = 4;
			}
			else if (character.ToString() == "6")
			{
				colorType = 5;
			}
			else if (character.ToString() == "7")
			{
				colorType = 6;
			}
			else if (character.ToString() == "8")
			{
				colorType = 8;
			}
			else if (character.ToString() == "9")
			{
				colorType = 9;
			}
			else if (character.ToString() == "a")
			{
				colorType = 10;
			}
			else if (character.ToString() == "b")
			{
				colorType = 11;
			}
			else if (character.ToString() == "A")
			{
				colorType = 1;
			}
			else if (character.ToString() == "B")
			{
				colorType = 7;
			}
		}
		return colorType;
	}

	/// <summary>
	/// Sets the given submesh of newMesh to its own triangles for that submesh, followed by
	/// triangles taken from oldMesh. It returns newMesh itself, changed in place. The parts come
	/// from Globals.cararraydata["car&lt;carmodel&gt;_&lt;num&gt;"], and each part may name up to
	/// three submeshes of oldMesh through Globals.carmdata.
	/// </summary>
	public virtual Mesh altermesh(Mesh oldMesh, Mesh newMesh, int num, int submesh, string carmodel, string modelname)
	{
		// Starting from newMesh's own triangles keeps what the submesh already had. Nothing is
		// de-duplicated, so a part listed twice adds its triangles twice.
		ArrayList triangles = new ArrayList();
		int[] newTris = newMesh.GetTriangles(submesh);
		triangles.AddRange(newTris);
		// For each part name, with trailing white space trimmed, the keys tried are
		// "car<carmodel>-<modelname>-<part>-A", then "-B", then the same without a letter. Their
		// triangles are appended in that order. A part whose trimmed name is in
		// Globals.shaveddelete adds nothing.
		for (i = 0; i < Globals.cararraydata["car" + carmodel + "_" + num].length; i++)
		{
			for (A = 0; A <= 1; A++)
			{
				if (A == 0)
				{
					letter = "A";
				}
				else if (A == 1)
				{
					letter = "B";
				}
				if (Globals.carmdata.ContainsKey("car" + carmodel + "-" + modelname + "-" + Globals.cararraydata["car" + carmodel + "_" + num][i].ToString().TrimEnd(null) + "-" + letter) && !Globals.shaveddelete.Contains(Globals.cararraydata["car" + carmodel + "_" + num][i].ToString().TrimEnd(null)))
				{
					// The value stored under the key is a submesh index of oldMesh, not of
					// newMesh.
					newTris = oldMesh.GetTriangles(RuntimeServices.UnboxInt32(Globals.carmdata["car" + carmodel + "-" + modelname + "-" + Globals.cararraydata["car" + carmodel + "_" + num][i].ToString().TrimEnd(null) + "-" + letter]));
					triangles.AddRange(newTris);
				}
			}
			if (Globals.carmdata.ContainsKey("car" + carmodel + "-" + modelname + "-" + Globals.cararraydata["car" + carmodel + "_" + num][i].ToString().TrimEnd(null)) && !RuntimeServices.EqualityOperator(Globals.cararraydata["car" + carmodel + "_" + num][i], null) && !Globals.shaveddelete.Contains(Globals.cararraydata["car" + carmodel + "_" + num][i].ToString().TrimEnd(null)))
			{
				newTris = oldMesh.GetTriangles(RuntimeServices.UnboxInt32(Globals.carmdata["car" + carmodel + "-" + modelname + "-" + Globals.cararraydata["car" + carmodel + "_" + num][i].ToString().TrimEnd(null)]));
				triangles.AddRange(newTris);
			}
		}
		// The indices were read from oldMesh but are set on newMesh, so each one must exist among
		// newMesh's vertices, or Unity rejects the call. The ArrayList holds boxed ints, and
		// ToArray(typeof(int)) turns it back into the int[] that SetTriangles takes.
		newMesh.SetTriangles((int[])triangles.ToArray(typeof(int)), submesh);
		return newMesh;
	}
}
