/*
 * Holds one saved car record as public string fields only, with no methods, so every number in it,
 * such as the high scores, stays text that callers must parse. Globals keeps two separate
 * instances, carsavedata and tempcarsavedata. Because it is a plain class, each instance is made
 * with new.
 */
using System;
using UnityEngine;
using UnityScript;
using UnityScript.Lang;

[Serializable]
public class Car  {
	public string username;
	
	public string started;
	
	public string c1_carmodel;
	
	public string c1_carclass;
	
	public string c1_carid;
	
	public string c1_carcolors;
	
	public string c1_color1;
	
	public string c1_color2;
	
	public string c1_color3;
	
	public string c1_color4;
	
	public string c1_color5;
	
	public string c1_color6;
	
	public string c1_color7;
	
	public string c1_cartexture1;
	
	public string c1_cartexture2;
	
	public string highscoresp;
	
	public string highscoredp;
	
	public string highscorest;
	
	public string c1_carupgrades;
	
	public string c2_carmodel;
	
	public string c2_carclass;
	
	public string c2_carcolors;
	
	/// <summary>
	/// The second car's colours are spelled c2_carcolor1 to c2_carcolor7, while the first car's are
	/// c1_color1 to c1_color7, so code or data that matches fields by name must use each spelling
	/// exactly.
	/// </summary>
	public string c2_carcolor1;
	
	public string c2_carcolor2;
	
	public string c2_carcolor3;
	
	public string c2_carcolor4;
	
	public string c2_carcolor5;
	
	public string c2_carcolor6;
	
	public string c2_carcolor7;
	
	public string c2_plaque;
	
	public string c2_cartexture1;
	
	public string c2_cartexture2;
	
	public string carsp;
	
	public string cardp;
	
	public string carst;
	
	public string sp;
	
	public string dp;
	
	public string st;
	
	public string backbumperhits;
	
	public string dancingscore;
	
	public string dancingmultiplier;
	
	public string dancingfinalscore;
	
	public string name;
	
	public string c1_plaque;
	
	public string complete;
}
