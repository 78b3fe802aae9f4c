using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang.Runtime;

public partial class functions : MonoBehaviour
{
	public virtual int TLGToInt(char hexChar)
	{
		string hexCharString = string.Empty + hexChar;
		int base64Index = 0;
		if (hexCharString == "0")
		{
			base64Index = 0;
		}
		if (hexCharString == "1")
		{
			base64Index = 1;
		}
		if (hexCharString == "2")
		{
			base64Index = 2;
		}
		if (hexCharString == "3")
		{
			base64Index = 3;
		}
		if (hexCharString == "4")
		{
			base64Index = 4;
		}
		if (hexCharString == "5")
		{
			base64Index = 5;
		}
		if (hexCharString == "6")
		{
			base64Index = 6;
		}
		if (hexCharString == "7")
		{
			base64Index = 7;
		}
		if (hexCharString == "8")
		{
			base64Index = 8;
		}
		if (hexCharString == "9")
		{
			base64Index = 9;
		}
		if (hexCharString == "a")
		{
			base64Index = 10;
		}
		if (hexCharString == "b")
		{
			base64Index = 11;
		}
		if (hexCharString == "c")
		{
			base64Index = 12;
		}
		if (hexCharString == "d")
		{
			base64Index = 13;
		}
		if (hexCharString == "e")
		{
			base64Index = 14;
		}
		if (hexCharString == "f")
		{
			base64Index = 15;
		}
		if (hexCharString == "g")
		{
			base64Index = 16;
		}
		if (hexCharString == "h")
		{
			base64Index = 17;
		}
		if (hexCharString == "i")
		{
			base64Index = 18;
		}
		if (hexCharString == "j")
		{
			base64Index = 19;
		}
		if (hexCharString == "k")
		{
			base64Index = 20;
		}
		if (hexCharString == "l")
		{
			base64Index = 21;
		}
		if (hexCharString == "m")
		{
			base64Index = 22;
		}
		if (hexCharString == "n")
		{
			base64Index = 23;
		}
		if (hexCharString == "o")
		{
			base64Index = 24;
		}
		if (hexCharString == "p")
		{
			base64Index = 25;
		}
		if (hexCharString == "q")
		{
			base64Index = 26;
		}
		if (hexCharString == "r")
		{
			base64Index = 27;
		}
		if (hexCharString == "s")
		{
			base64Index = 28;
		}
		if (hexCharString == "t")
		{
			base64Index = 29;
		}
		if (hexCharString == "u")
		{
			base64Index = 30;
		}
		if (hexCharString == "v")
		{
			base64Index = 31;
		}
		if (hexCharString == "w")
		{
			base64Index = 32;
		}
		if (hexCharString == "x")
		{
			base64Index = 33;
		}
		if (hexCharString == "y")
		{
			base64Index = 34;
		}
		if (hexCharString == "z")
		{
			base64Index = 35;
		}
		if (hexCharString == "A")
		{
			base64Index = 36;
		}
		if (hexCharString == "B")
		{
			base64Index = 37;
		}
		if (hexCharString == "C")
		{
			base64Index = 38;
		}
		if (hexCharString == "D")
		{
			base64Index = 39;
		}
		if (hexCharString == "E")
		{
			base64Index = 40;
		}
		if (hexCharString == "F")
		{
			base64Index = 41;
		}
		if (hexCharString == "G")
		{
			base64Index = 42;
		}
		if (hexCharString == "H")
		{
			base64Index = 43;
		}
		if (hexCharString == "I")
		{
			base64Index = 44;
		}
		if (hexCharString == "J")
		{
			base64Index = 45;
		}
		if (hexCharString == "K")
		{
			base64Index = 46;
		}
		if (hexCharString == "L")
		{
			base64Index = 47;
		}
		if (hexCharString == "M")
		{
			base64Index = 48;
		}
		if (hexCharString == "N")
		{
			base64Index = 49;
		}
		if (hexCharString == "O")
		{
			base64Index = 50;
		}
		if (hexCharString == "P")
		{
			base64Index = 51;
		}
		if (hexCharString == "Q")
		{
			base64Index = 52;
		}
		if (hexCharString == "R")
		{
			base64Index = 53;
		}
		if (hexCharString == "S")
		{
			base64Index = 54;
		}
		if (hexCharString == "T")
		{
			base64Index = 55;
		}
		if (hexCharString == "U")
		{
			base64Index = 56;
		}
		if (hexCharString == "V")
		{
			base64Index = 57;
		}
		if (hexCharString == "W")
		{
			base64Index = 58;
		}
		if (hexCharString == "X")
		{
			base64Index = 59;
		}
		if (hexCharString == "Y")
		{
			base64Index = 60;
		}
		if (hexCharString == "Z")
		{
			base64Index = 61;
		}
		return base64Index;
	}

	public virtual string IntToTLG(object digit)
	{
		string hexChar = "0";
		if (RuntimeServices.EqualityOperator(digit, 0))
		{
			hexChar = "0";
		}
		if (RuntimeServices.EqualityOperator(digit, 1))
		{
			hexChar = "1";
		}
		if (RuntimeServices.EqualityOperator(digit, 2))
		{
			hexChar = "2";
		}
		if (RuntimeServices.EqualityOperator(digit, 3))
		{
			hexChar = "3";
		}
		if (RuntimeServices.EqualityOperator(digit, 4))
		{
			hexChar = "4";
		}
		if (RuntimeServices.EqualityOperator(digit, 5))
		{
			hexChar = "5";
		}
		if (RuntimeServices.EqualityOperator(digit, 6))
		{
			hexChar = "6";
		}
		if (RuntimeServices.EqualityOperator(digit, 7))
		{
			hexChar = "7";
		}
		if (RuntimeServices.EqualityOperator(digit, 8))
		{
			hexChar = "8";
		}
		if (RuntimeServices.EqualityOperator(digit, 9))
		{
			hexChar = "9";
		}
		if (RuntimeServices.EqualityOperator(digit, 10))
		{
			hexChar = "a";
		}
		if (RuntimeServices.EqualityOperator(digit, 11))
		{
			hexChar = "b";
		}
		if (RuntimeServices.EqualityOperator(digit, 12))
		{
			hexChar = "c";
		}
		if (RuntimeServices.EqualityOperator(digit, 13))
		{
			hexChar = "d";
		}
		if (RuntimeServices.EqualityOperator(digit, 14))
		{
			hexChar = "e";
		}
		if (RuntimeServices.EqualityOperator(digit, 15))
		{
			hexChar = "f";
		}
		if (RuntimeServices.EqualityOperator(digit, 16))
		{
			hexChar = "g";
		}
		if (RuntimeServices.EqualityOperator(digit, 17))
		{
			hexChar = "h";
		}
		if (RuntimeServices.EqualityOperator(digit, 18))
		{
			hexChar = "i";
		}
		if (RuntimeServices.EqualityOperator(digit, 19))
		{
			hexChar = "j";
		}
		if (RuntimeServices.EqualityOperator(digit, 20))
		{
			hexChar = "k";
		}
		if (RuntimeServices.EqualityOperator(digit, 21))
		{
			hexChar = "l";
		}
		if (RuntimeServices.EqualityOperator(digit, 22))
		{
			hexChar = "m";
		}
		if (RuntimeServices.EqualityOperator(digit, 23))
		{
			hexChar = "n";
		}
		if (RuntimeServices.EqualityOperator(digit, 24))
		{
			hexChar = "o";
		}
		if (RuntimeServices.EqualityOperator(digit, 25))
		{
			hexChar = "p";
		}
		if (RuntimeServices.EqualityOperator(digit, 26))
		{
			hexChar = "q";
		}
		if (RuntimeServices.EqualityOperator(digit, 27))
		{
			hexChar = "r";
		}
		if (RuntimeServices.EqualityOperator(digit, 28))
		{
			hexChar = "s";
		}
		if (RuntimeServices.EqualityOperator(digit, 29))
		{
			hexChar = "t";
		}
		if (RuntimeServices.EqualityOperator(digit, 30))
		{
			hexChar = "u";
		}
		if (RuntimeServices.EqualityOperator(digit, 31))
		{
			hexChar = "v";
		}
		if (RuntimeServices.EqualityOperator(digit, 32))
		{
			hexChar = "w";
		}
		if (RuntimeServices.EqualityOperator(digit, 33))
		{
			hexChar = "x";
		}
		if (RuntimeServices.EqualityOperator(digit, 34))
		{
			hexChar = "y";
		}
		if (RuntimeServices.EqualityOperator(digit, 35))
		{
			hexChar = "z";
		}
		if (RuntimeServices.EqualityOperator(digit, 36))
		{
			hexChar = "A";
		}
		if (RuntimeServices.EqualityOperator(digit, 37))
		{
			hexChar = "B";
		}
		if (RuntimeServices.EqualityOperator(digit, 38))
		{
			hexChar = "C";
		}
		if (RuntimeServices.EqualityOperator(digit, 39))
		{
			hexChar = "D";
		}
		if (RuntimeServices.EqualityOperator(digit, 40))
		{
			hexChar = "E";
		}
		if (RuntimeServices.EqualityOperator(digit, 41))
		{
			hexChar = "F";
		}
		if (RuntimeServices.EqualityOperator(digit, 42))
		{
			hexChar = "G";
		}
		if (RuntimeServices.EqualityOperator(digit, 43))
		{
			hexChar = "H";
		}
		if (RuntimeServices.EqualityOperator(digit, 44))
		{
			hexChar = "I";
		}
		if (RuntimeServices.EqualityOperator(digit, 45))
		{
			hexChar = "J";
		}
		if (RuntimeServices.EqualityOperator(digit, 46))
		{
			hexChar = "K";
		}
		if (RuntimeServices.EqualityOperator(digit, 47))
		{
			hexChar = "L";
		}
		if (RuntimeServices.EqualityOperator(digit, 48))
		{
			hexChar = "M";
		}
		if (RuntimeServices.EqualityOperator(digit, 49))
		{
			hexChar = "N";
		}
		if (RuntimeServices.EqualityOperator(digit, 50))
		{
			hexChar = "O";
		}
		if (RuntimeServices.EqualityOperator(digit, 51))
		{
			hexChar = "P";
		}
		if (RuntimeServices.EqualityOperator(digit, 52))
		{
			hexChar = "Q";
		}
		if (RuntimeServices.EqualityOperator(digit, 53))
		{
			hexChar = "R";
		}
		if (RuntimeServices.EqualityOperator(digit, 54))
		{
			hexChar = "S";
		}
		if (RuntimeServices.EqualityOperator(digit, 55))
		{
			hexChar = "T";
		}
		if (RuntimeServices.EqualityOperator(digit, 56))
		{
			hexChar = "U";
		}
		if (RuntimeServices.EqualityOperator(digit, 57))
		{
			hexChar = "V";
		}
		if (RuntimeServices.EqualityOperator(digit, 58))
		{
			hexChar = "W";
		}
		if (RuntimeServices.EqualityOperator(digit, 59))
		{
			hexChar = "X";
		}
		if (RuntimeServices.EqualityOperator(digit, 60))
		{
			hexChar = "Y";
		}
		if (RuntimeServices.EqualityOperator(digit, 61))
		{
			hexChar = "Z";
		}
		return hexChar;
	}

	public virtual string ColorTypeToTLG(object character, object type)
	{
		string d = "0";
		if (RuntimeServices.EqualityOperator(type, 1))
		{
			if (character.ToString() == "0")
			{
				d = "2";
			}
			else if (character.ToString() == "1")
			{
				d = "7";
			}
		}
		if (RuntimeServices.EqualityOperator(type, 2))
		{
			if (character.ToString() == "0")
			{
				d = "2";
			}
			else if (character.ToString() == "1")
			{
				d = "A";
			}
			else if (character.ToString() == "2")
			{
				d = "3";
			}
			else if (character.ToString() == "3")
			{
				d = "4";
			}
			else if (character.ToString() == "4")
			{
				d = "5";
			}
			else if (character.ToString() == "5")
			{
				d = "6";
			}
			else if (character.ToString() == "6")
			{
				d = "7";
			}
			else if (character.ToString() == "7")
			{
				d = "B";
			}
			else if (character.ToString() == "8")
			{
				d = "8";
			}
			else if (character.ToString() == "9")
			{
				d = "9";
			}
			else if (character.ToString() == "10")
			{
				d = "a";
			}
			else if (character.ToString() == "11")
			{
				d = "b";
			}
		}
		return d;
	}

	public virtual int TLGToColorType(object character, object type)
	{
		int d = 0;
		if (RuntimeServices.EqualityOperator(type, 1))
		{
			if (character.ToString() == "0")
			{
				d = 0;
			}
			else if (character.ToString() == "1")
			{
				d = 1;
			}
			else if (character.ToString() == "2")
			{
				d = 0;
			}
			else if (character.ToString() == "3")
			{
				d = 0;
			}
			else if (character.ToString() == "4")
			{
				d = 0;
			}
			else if (character.ToString() == "5")
			{
				d = 0;
			}
			else if (character.ToString() == "6")
			{
				d = 0;
			}
			else if (character.ToString() == "7")
			{
				d = 1;
			}
			else if (character.ToString() == "8")
			{
				d = 1;
			}
			else if (character.ToString() == "9")
			{
				d = 1;
			}
			else if (character.ToString() == "a")
			{
				d = 1;
			}
			else if (character.ToString() == "b")
			{
				d = 1;
			}
			else if (character.ToString() == "A")
			{
				d = 0;
			}
			else if (character.ToString() == "B")
			{
				d = 1;
			}
		}
		if (RuntimeServices.EqualityOperator(type, 2))
		{
			if (character.ToString() == "0")
			{
				d = 0;
			}
			else if (character.ToString() == "1")
			{
				d = 0;
			}
			else if (character.ToString() == "2")
			{
				d = 0;
			}
			else if (character.ToString() == "3")
			{
				d = 2;
			}
			else if (character.ToString() == "4")
			{
				d = 3;
			}
			else if (character.ToString() == "5")
			{
				d = 4;
			}
			else if (character.ToString() == "6")
			{
				d = 5;
			}
			else if (character.ToString() == "7")
			{
				d = 6;
			}
			else if (character.ToString() == "8")
			{
				d = 8;
			}
			else if (character.ToString() == "9")
			{
				d = 9;
			}
			else if (character.ToString() == "a")
			{
				d = 10;
			}
			else if (character.ToString() == "b")
			{
				d = 11;
			}
			else if (character.ToString() == "A")
			{
				d = 1;
			}
			else if (character.ToString() == "B")
			{
				d = 7;
			}
		}
		return d;
	}

	public virtual Mesh altermesh(Mesh oldMesh, Mesh newMesh, int num, int submesh, string carmodel, string modelname)
	{
		ArrayList triangleCount = new ArrayList();
		int[] newTris = newMesh.GetTriangles(submesh);
		triangleCount.AddRange(newTris);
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
					newTris = oldMesh.GetTriangles(RuntimeServices.UnboxInt32(Globals.carmdata["car" + carmodel + "-" + modelname + "-" + Globals.cararraydata["car" + carmodel + "_" + num][i].ToString().TrimEnd(null) + "-" + letter]));
					triangleCount.AddRange(newTris);
				}
			}
			if (Globals.carmdata.ContainsKey("car" + carmodel + "-" + modelname + "-" + Globals.cararraydata["car" + carmodel + "_" + num][i].ToString().TrimEnd(null)) && !RuntimeServices.EqualityOperator(Globals.cararraydata["car" + carmodel + "_" + num][i], null) && !Globals.shaveddelete.Contains(Globals.cararraydata["car" + carmodel + "_" + num][i].ToString().TrimEnd(null)))
			{
				newTris = oldMesh.GetTriangles(RuntimeServices.UnboxInt32(Globals.carmdata["car" + carmodel + "-" + modelname + "-" + Globals.cararraydata["car" + carmodel + "_" + num][i].ToString().TrimEnd(null)]));
				triangleCount.AddRange(newTris);
			}
		}
		newMesh.SetTriangles((int[])triangleCount.ToArray(typeof(int)), submesh);
		return newMesh;
	}
}
