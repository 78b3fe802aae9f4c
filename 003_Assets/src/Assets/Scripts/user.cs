/*
 * Holds one saved user record as public string fields only, so numbers and flags arrive as text
 * and must be parsed before use. Globals.usersavedata holds the instance in use. Several names
 * repeat typed fields of Globals, such as cash (an int there), maxsp and extension (floats), and
 * the high score and dancing fields repeat ones in Car. Per-slot values come as twenty numbered
 * fields per family, carexist, carmodel, carname and carclass _1 to _20 and image1 to image20,
 * rather than as arrays.
 */
using System;
using UnityEngine;
using UnityScript;
using UnityScript.Lang;

[Serializable]
public class user  {
	public string username;
	
	public string password;
	
	public string email;
	
	public string tname;
	
	public string clubname;
	
	/// <summary>
	/// Globals.cash is an int, so copying this in needs int.Parse or int.TryParse; int.Parse throws
	/// on null or non-numeric text, while TryParse returns false and yields 0.
	/// </summary>
	public string cash;
	
	public string slots;
	
	public string checklog;
	
	public string quality;
	
	public string hidetextures;
	
	public string hidecars;
	
	/// <summary>
	/// The @ only affects the C# spelling; the field is named extension, matching
	/// Globals.extension, which is a float starting at 0.09.
	/// </summary>
	public string @extension;
	
	public string brightness;
	
	public string pirata;
	
	public string rategame;
	
	public string highscoresp;
	
	public string highscoredp;
	
	public string highscorest;
	
	public string backbumperhits;
	
	public string dancingscore;
	
	public string dancingmultiplier;
	
	public string dancingfinalscore;
	
	public string challenge;
	
	public string cid;
	
	public string challengeup;
	
	public string challenger;
	
	public string cdone;
	
	public string ctype;
	
	public string cuser;
	
	public string challengerc;
	
	public string spcar;
	
	public string dpcar;
	
	/// <summary>
	/// No array backs the twenty slots, so picking slot N means naming the field with suffix N,
	/// through a switch or by building the name, in each of the carexist, carmodel, carname and
	/// carclass families.
	/// </summary>
	public string carexist_1;
	
	public string carexist_2;
	
	public string carexist_3;
	
	public string carexist_4;
	
	public string carexist_5;
	
	public string carexist_6;
	
	public string carexist_7;
	
	public string carexist_8;
	
	public string carexist_9;
	
	public string carexist_10;
	
	public string carexist_11;
	
	public string carexist_12;
	
	public string carexist_13;
	
	public string carexist_14;
	
	public string carexist_15;
	
	public string carexist_16;
	
	public string carexist_17;
	
	public string carexist_18;
	
	public string carexist_19;
	
	public string carexist_20;
	
	public string carmodel_1;
	
	public string carmodel_2;
	
	public string carmodel_3;
	
	public string carmodel_4;
	
	public string carmodel_5;
	
	public string carmodel_6;
	
	public string carmodel_7;
	
	public string carmodel_8;
	
	public string carmodel_9;
	
	public string carmodel_10;
	
	public string carmodel_11;
	
	public string carmodel_12;
	
	public string carmodel_13;
	
	public string carmodel_14;
	
	public string carmodel_15;
	
	public string carmodel_16;
	
	public string carmodel_17;
	
	public string carmodel_18;
	
	public string carmodel_19;
	
	public string carmodel_20;
	
	public string carname_1;
	
	public string carname_2;
	
	public string carname_3;
	
	public string carname_4;
	
	public string carname_5;
	
	public string carname_6;
	
	public string carname_7;
	
	public string carname_8;
	
	public string carname_9;
	
	public string carname_10;
	
	public string carname_11;
	
	public string carname_12;
	
	public string carname_13;
	
	public string carname_14;
	
	public string carname_15;
	
	public string carname_16;
	
	public string carname_17;
	
	public string carname_18;
	
	public string carname_19;
	
	public string carname_20;
	
	public string carclass_1;
	
	public string carclass_2;
	
	public string carclass_3;
	
	public string carclass_4;
	
	public string carclass_5;
	
	public string carclass_6;
	
	public string carclass_7;
	
	public string carclass_8;
	
	public string carclass_9;
	
	public string carclass_10;
	
	public string carclass_11;
	
	public string carclass_12;
	
	public string carclass_13;
	
	public string carclass_14;
	
	public string carclass_15;
	
	public string carclass_16;
	
	public string carclass_17;
	
	public string carclass_18;
	
	public string carclass_19;
	
	public string carclass_20;
	
	public string betcars;
	
	public string bbchallenge;
	
	public string tournament;
	
	public string tid;
	
	public string tbrackets;
	
	public string tbracket;
	
	public string c_rsuspension;
	
	public string ranked;
	
	public string ctimer;
	
	/// <summary>
	/// maxsp, maxdp, maxst and their c-prefixed forms are floats in Globals, so a value such as
	/// "12.5" needs float.Parse. That call reads the decimal separator by the current culture
	/// unless it is given one.
	/// </summary>
	public string maxsp;
	
	public string maxdp;
	
	public string maxst;
	
	public string cmaxsp;
	
	public string cmaxdp;
	
	public string cmaxst;
	
	public string championship;
	
	public string cname;
	
	public string ruser;
	
	public string rheight;
	
	public string rclass;
	
	public string cheats;
	
	public string forfeits;
	
	public string giveup;
	
	public string gamedata;
	
	public string image1;
	
	public string image2;
	
	public string image3;
	
	public string image4;
	
	public string image5;
	
	public string image6;
	
	public string image7;
	
	public string image8;
	
	public string image9;
	
	public string image10;
	
	public string image11;
	
	public string image12;
	
	public string image13;
	
	public string image14;
	
	public string image15;
	
	public string image16;
	
	public string image17;
	
	public string image18;
	
	public string image19;
	
	public string image20;
}
