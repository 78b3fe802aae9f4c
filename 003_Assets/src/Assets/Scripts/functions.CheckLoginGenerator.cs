/*
 * Prepares the local player profile at startup as a coroutine enumerator. It loads User.xml from
 * the data path or builds a default profile, fixes the slot count and pirata flag, saves the
 * profile, and copies every profile field into the shared Globals.logindata dictionary. MoveNext
 * dispatches on _state: the first call runs that setup and then waits for the end of the frame.
 * State 2 continues in ContinueAfterFrame, which parses numeric fields, applies display settings
 * and picks an exit by checklog and guest. The regular path fills guiupdate.caricons for slots 1
 * to 20 in LoadCarIcons, which can pause in state 3 while a local PNG loads. Every path ends in
 * Finish, which saves again and stops the enumerator.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang;
using Boo.Lang.Runtime;

public partial class functions : MonoBehaviour 
{
	internal sealed partial class CheckLoginGenerator : Boo.Lang.GenericGenerator<System.Object> {
		internal sealed partial class CheckLoginEnumerator : Boo.Lang.GenericGeneratorEnumerator<System.Object>, System.Collections.IEnumerator {
			/// <summary>
			/// Set to empty only on the checklog "2" path in ContinueAfterFrame.
			/// </summary>
			internal string xk;
			/// <summary>
			/// Current car slot, 1 to 20. It is kept as a field so the icon loop in LoadCarIcons
			/// can pause on a yield and resume at the same slot. It builds keys such as
			/// "carmodel_3" and "car3".
			/// </summary>
			internal int slot;
			/// <summary>
			/// Model number text of the current slot, read from logindata["carmodel_N"]. It names
			/// the bundled image "carimages/&lt;model&gt;" used when no local PNG exists.
			/// </summary>
			internal string carmodel;
			/// <summary>
			/// Pending load of a slot's local PNG. It is held across the state-3 yield so MoveNext
			/// can take its texture once Unity resumes the coroutine after the request completes.
			/// </summary>
			internal UnityEngine.WWW www;
			/// <summary>
			/// Model number with "r" appended, e.g. model "6" gives "6r", naming the second icon
			/// loaded for each slot.
			/// </summary>
			internal string carmodelR;
			/// <summary>
			/// The functions component running this coroutine. Its GameObject supplies the SaveGame
			/// and guiupdate components, and it starts the loadcar coroutine.
			/// </summary>
			internal functions self;
			/// <summary>
			/// Resumes the coroutine according to _state. State 1 means finished, state 2 means the
			/// end-of-frame wait is over, and state 3 means a local icon load has completed. Any
			/// other state, as on the first call, runs the profile setup below. Returning true
			/// hands Unity the yielded value; returning false ends the coroutine.
			/// </summary>
			public override bool MoveNext() {
				switch (_state) {
				case 1:
					return false;
				case 2:
					return ContinueAfterFrame();
				case 3:
					((guiupdate) self.GetComponent(typeof(guiupdate))).caricons[RuntimeServices.op_Addition("car", slot)] = www.texture;
					// Advance past the slot whose PNG just loaded before re-entering the loop, so
					// LoadCarIcons continues with the next slot instead of requesting the same
					// file again.
					slot++;
					return LoadCarIcons();
				}

				// A fresh six-digit value on each run: Unity's integer Random.Range excludes its
				// upper bound, so the result lies between 100000 and 999998. ccheck is reset
				// alongside it.
				Globals.skey = UnityEngine.Random.Range(100000, 999999);
				Globals.ccheck = 0;
				// An existing User.xml is loaded and patched; otherwise a full default profile is
				// built. Both branches save the result before the shared copy into logindata
				// below.
				if (File.Exists(Path.Combine(Globals.DataPath, "User.xml")))
				{
					// Loaduser receives the current usersavedata as well as the file name, and its
					// return value replaces the global profile.
					Globals.usersavedata = ((SaveGame) self.GetComponent(typeof(SaveGame))).Loaduser("User.xml", Globals.usersavedata);
					// The slot count is recomputed on every start, overriding the saved value.
					// With fullmobile 1, the bundle identifier picks 20, 10 or 5 slots, and an
					// identifier matching none of those keeps the loaded value. Any other
					// fullmobile value gives 1 slot.
					if (Globals.fullmobile == 1)
					{
						if (Globals.bundleIdentifier == "com.NortaLio.LowriderCarGame" || Globals.bundleIdentifier == "com.NortaLio.LowriderCarGamePremium")
						{
							Globals.usersavedata.slots = "20";
						}
						else
						{
							if (Globals.bundleIdentifier == "com.NortaLio.LowriderCarGameDeluxe")
							{
								Globals.usersavedata.slots = "10";
							}
							else
							{
								if (Globals.bundleIdentifier == "com.NortaLio.LowriderCarGamePro")
								{
									Globals.usersavedata.slots = "5";
								}
							}
						}
					}
					else
					{
						Globals.usersavedata.slots = "1";
					}
					// A null or empty spcar or dpcar becomes "0", matching the defaults a new
					// profile gets.
					if (Globals.usersavedata.spcar == null || Globals.usersavedata.spcar == string.Empty)
					{
						Globals.usersavedata.spcar = "0";
					}
					if (Globals.usersavedata.dpcar == null || Globals.usersavedata.dpcar == string.Empty)
					{
						Globals.usersavedata.dpcar = "0";
					}
					// pirata is "1" unless lvcheck equals one of the four listed values. It is
					// recomputed on every start instead of kept from the file. The same test
					// appears in the new-profile branch and in Finish.
					if (Globals.lvcheck != 66 && Globals.lvcheck != 48 && Globals.lvcheck != 56 && Globals.lvcheck != 42)
					{
						Globals.usersavedata.pirata = "1";
					}
					else
					{
						Globals.usersavedata.pirata = "0";
					}
					Globals.logindata["pirata"] = Globals.usersavedata.pirata;
					((SaveGame) self.GetComponent(typeof(SaveGame))).Save("User.xml", Globals.usersavedata);
				}
				else
				{
					// New profile: user name "User1", 20000 cash, high scores "000100", and every
					// counter at "0". All values are stored as strings.
					Globals.usersavedata = new user();
					Globals.usersavedata.username = "User1";
					Globals.usersavedata.tname = string.Empty;
					Globals.usersavedata.clubname = string.Empty;
					Globals.usersavedata.cash = "20000";
					Globals.usersavedata.highscoresp = "000100";
					Globals.usersavedata.highscoredp = "000100";
					Globals.usersavedata.highscorest = "000100";
					Globals.usersavedata.backbumperhits = "0";
					Globals.usersavedata.dancingscore = "0";
					Globals.usersavedata.dancingmultiplier = "0";
					Globals.usersavedata.dancingfinalscore = "0";
					// Same slot rule as for a loaded profile.
					if (Globals.fullmobile == 1)
					{
						if (Globals.bundleIdentifier == "com.NortaLio.LowriderCarGame" || Globals.bundleIdentifier == "com.NortaLio.LowriderCarGamePremium")
						{
							Globals.usersavedata.slots = "20";
						}
						else
						{
							if (Globals.bundleIdentifier == "com.NortaLio.LowriderCarGameDeluxe")
							{
								Globals.usersavedata.slots = "10";
							}
							else
							{
								if (Globals.bundleIdentifier == "com.NortaLio.LowriderCarGamePro")
								{
									Globals.usersavedata.slots = "5";
								}
							}
						}
					}
					else
					{
						Globals.usersavedata.slots = "1";
					}
					// checklog "1" sends ContinueAfterFrame on to the guest path or the
					// icon-loading path. A stored "2" would take the early exit there instead.
					Globals.usersavedata.checklog = "1";
					Globals.usersavedata.challenge = "0";
					Globals.usersavedata.rategame = "0";
					Globals.usersavedata.cid = string.Empty;
					Globals.usersavedata.challengeup = string.Empty;
					Globals.usersavedata.challenger = string.Empty;
					Globals.usersavedata.cdone = string.Empty;
					Globals.usersavedata.ctype = string.Empty;
					Globals.usersavedata.cuser = string.Empty;
					Globals.usersavedata.challengerc = string.Empty;
					Globals.usersavedata.spcar = "0";
					Globals.usersavedata.dpcar = "0";
					// Only slots 1 and 2 hold cars at first. The carexist flags decide which slots
					// LoadCarIcons gives real icons and which get the blank image.
					Globals.usersavedata.carexist_1 = "1";
					Globals.usersavedata.carexist_2 = "1";
					Globals.usersavedata.carexist_3 = "0";
					Globals.usersavedata.carexist_4 = "0";
					Globals.usersavedata.carexist_5 = "0";
					Globals.usersavedata.carexist_6 = "0";
					Globals.usersavedata.carexist_7 = "0";
					Globals.usersavedata.carexist_8 = "0";
					Globals.usersavedata.carexist_9 = "0";
					Globals.usersavedata.carexist_10 = "0";
					Globals.usersavedata.carexist_11 = "0";
					Globals.usersavedata.carexist_12 = "0";
					Globals.usersavedata.carexist_13 = "0";
					Globals.usersavedata.carexist_14 = "0";
					Globals.usersavedata.carexist_15 = "0";
					Globals.usersavedata.carexist_16 = "0";
					Globals.usersavedata.carexist_17 = "0";
					Globals.usersavedata.carexist_18 = "0";
					Globals.usersavedata.carexist_19 = "0";
					Globals.usersavedata.carexist_20 = "0";
					// Starter cars: slot 1 is class 2 and slot 2 is class 1. Empty slots use class
					// "0", model "0" and an empty name.
					Globals.usersavedata.carclass_1 = "2";
					Globals.usersavedata.carclass_2 = "1";
					Globals.usersavedata.carclass_3 = "0";
					Globals.usersavedata.carclass_4 = "0";
					Globals.usersavedata.carclass_5 = "0";
					Globals.usersavedata.carclass_6 = "0";
					Globals.usersavedata.carclass_7 = "0";
					Globals.usersavedata.carclass_8 = "0";
					Globals.usersavedata.carclass_9 = "0";
					Globals.usersavedata.carclass_10 = "0";
					Globals.usersavedata.carclass_11 = "0";
					Globals.usersavedata.carclass_12 = "0";
					Globals.usersavedata.carclass_13 = "0";
					Globals.usersavedata.carclass_14 = "0";
					Globals.usersavedata.carclass_15 = "0";
					Globals.usersavedata.carclass_16 = "0";
					Globals.usersavedata.carclass_17 = "0";
					Globals.usersavedata.carclass_18 = "0";
					Globals.usersavedata.carclass_19 = "0";
					Globals.usersavedata.carclass_20 = "0";
					// Models 6 and 3 name the starter icons. For slot 1, LoadCarIcons loads
					// "carimages/6" and "carimages/6r" when no 1.png is present in the data path.
					Globals.usersavedata.carmodel_1 = "6";
					Globals.usersavedata.carmodel_2 = "3";
					Globals.usersavedata.carmodel_3 = "0";
					Globals.usersavedata.carmodel_4 = "0";
					Globals.usersavedata.carmodel_5 = "0";
					Globals.usersavedata.carmodel_6 = "0";
					Globals.usersavedata.carmodel_7 = "0";
					Globals.usersavedata.carmodel_8 = "0";
					Globals.usersavedata.carmodel_9 = "0";
					Globals.usersavedata.carmodel_10 = "0";
					Globals.usersavedata.carmodel_11 = "0";
					Globals.usersavedata.carmodel_12 = "0";
					Globals.usersavedata.carmodel_13 = "0";
					Globals.usersavedata.carmodel_14 = "0";
					Globals.usersavedata.carmodel_15 = "0";
					Globals.usersavedata.carmodel_16 = "0";
					Globals.usersavedata.carmodel_17 = "0";
					Globals.usersavedata.carmodel_18 = "0";
					Globals.usersavedata.carmodel_19 = "0";
					Globals.usersavedata.carmodel_20 = "0";
					Globals.usersavedata.carname_1 = "StarterChipper";
					Globals.usersavedata.carname_2 = "StarterChipper";
					Globals.usersavedata.carname_3 = string.Empty;
					Globals.usersavedata.carname_4 = string.Empty;
					Globals.usersavedata.carname_5 = string.Empty;
					Globals.usersavedata.carname_6 = string.Empty;
					Globals.usersavedata.carname_7 = string.Empty;
					Globals.usersavedata.carname_8 = string.Empty;
					Globals.usersavedata.carname_9 = string.Empty;
					Globals.usersavedata.carname_10 = string.Empty;
					Globals.usersavedata.carname_11 = string.Empty;
					Globals.usersavedata.carname_12 = string.Empty;
					Globals.usersavedata.carname_13 = string.Empty;
					Globals.usersavedata.carname_14 = string.Empty;
					Globals.usersavedata.carname_15 = string.Empty;
					Globals.usersavedata.carname_16 = string.Empty;
					Globals.usersavedata.carname_17 = string.Empty;
					Globals.usersavedata.carname_18 = string.Empty;
					Globals.usersavedata.carname_19 = string.Empty;
					Globals.usersavedata.carname_20 = string.Empty;
					Globals.usersavedata.betcars = "0";
					Globals.usersavedata.bbchallenge = "0";
					Globals.usersavedata.tournament = string.Empty;
					Globals.usersavedata.tid = string.Empty;
					Globals.usersavedata.tbrackets = string.Empty;
					Globals.usersavedata.tbracket = string.Empty;
					Globals.usersavedata.c_rsuspension = string.Empty;
					Globals.usersavedata.ranked = string.Empty;
					Globals.usersavedata.ctimer = string.Empty;
					Globals.usersavedata.maxsp = "0";
					Globals.usersavedata.maxdp = "0";
					Globals.usersavedata.maxst = "0";
					Globals.usersavedata.cmaxsp = "0";
					Globals.usersavedata.cmaxdp = "0";
					Globals.usersavedata.cmaxst = "0";
					Globals.usersavedata.championship = string.Empty;
					Globals.usersavedata.cname = string.Empty;
					Globals.usersavedata.ruser = string.Empty;
					Globals.usersavedata.rheight = "0";
					Globals.usersavedata.rclass = string.Empty;
					Globals.usersavedata.cheats = string.Empty;
					Globals.usersavedata.forfeits = string.Empty;
					Globals.usersavedata.giveup = string.Empty;
					// gamedata is the host prefix. It is used for the image addresses below and,
					// with a fixed suffix appended, for Globals.gamedata in ContinueAfterFrame.
					Globals.usersavedata.gamedata = "www";
					// Each imageN is an http address made of the gamedata prefix, a fixed domain
					// and path, the slot's model number and ".png". Slot 1 therefore ends in
					// "/6.png", and empty slots end in "/0.png".
					Globals.usersavedata.image1 = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("http://", Globals.usersavedata.gamedata), ".carshowdata.example/gscripts/images/"), Globals.usersavedata.carmodel_1), ".png");
					Globals.usersavedata.image2 = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("http://", Globals.usersavedata.gamedata), ".carshowdata.example/gscripts/images/"), Globals.usersavedata.carmodel_2), ".png");
					Globals.usersavedata.image3 = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("http://", Globals.usersavedata.gamedata), ".carshowdata.example/gscripts/images/"), Globals.usersavedata.carmodel_3), ".png");
					Globals.usersavedata.image4 = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("http://", Globals.usersavedata.gamedata), ".carshowdata.example/gscripts/images/"), Globals.usersavedata.carmodel_4), ".png");
					Globals.usersavedata.image5 = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("http://", Globals.usersavedata.gamedata), ".carshowdata.example/gscripts/images/"), Globals.usersavedata.carmodel_5), ".png");
					Globals.usersavedata.image6 = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("http://", Globals.usersavedata.gamedata), ".carshowdata.example/gscripts/images/"), Globals.usersavedata.carmodel_6), ".png");
					Globals.usersavedata.image7 = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("http://", Globals.usersavedata.gamedata), ".carshowdata.example/gscripts/images/"), Globals.usersavedata.carmodel_7), ".png");
					Globals.usersavedata.image8 = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("http://", Globals.usersavedata.gamedata), ".carshowdata.example/gscripts/images/"), Globals.usersavedata.carmodel_8), ".png");
					Globals.usersavedata.image9 = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("http://", Globals.usersavedata.gamedata), ".carshowdata.example/gscripts/images/"), Globals.usersavedata.carmodel_9), ".png");
					Globals.usersavedata.image10 = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("http://", Globals.usersavedata.gamedata), ".carshowdata.example/gscripts/images/"), Globals.usersavedata.carmodel_10), ".png");
					Globals.usersavedata.image11 = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("http://", Globals.usersavedata.gamedata), ".carshowdata.example/gscripts/images/"), Globals.usersavedata.carmodel_11), ".png");
					Globals.usersavedata.image12 = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("http://", Globals.usersavedata.gamedata), ".carshowdata.example/gscripts/images/"), Globals.usersavedata.carmodel_12), ".png");
					Globals.usersavedata.image13 = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("http://", Globals.usersavedata.gamedata), ".carshowdata.example/gscripts/images/"), Globals.usersavedata.carmodel_13), ".png");
					Globals.usersavedata.image14 = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("http://", Globals.usersavedata.gamedata), ".carshowdata.example/gscripts/images/"), Globals.usersavedata.carmodel_14), ".png");
					Globals.usersavedata.image15 = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("http://", Globals.usersavedata.gamedata), ".carshowdata.example/gscripts/images/"), Globals.usersavedata.carmodel_15), ".png");
					Globals.usersavedata.image16 = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("http://", Globals.usersavedata.gamedata), ".carshowdata.example/gscripts/images/"), Globals.usersavedata.carmodel_16), ".png");
					Globals.usersavedata.image17 = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("http://", Globals.usersavedata.gamedata), ".carshowdata.example/gscripts/images/"), Globals.usersavedata.carmodel_17), ".png");
					Globals.usersavedata.image18 = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("http://", Globals.usersavedata.gamedata), ".carshowdata.example/gscripts/images/"), Globals.usersavedata.carmodel_18), ".png");
					Globals.usersavedata.image19 = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("http://", Globals.usersavedata.gamedata), ".carshowdata.example/gscripts/images/"), Globals.usersavedata.carmodel_19), ".png");
					Globals.usersavedata.image20 = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("http://", Globals.usersavedata.gamedata), ".carshowdata.example/gscripts/images/"), Globals.usersavedata.carmodel_20), ".png");
					// Same pirata rule as for a loaded profile, applied before the new profile is
					// first saved.
					if (Globals.lvcheck != 66 && Globals.lvcheck != 48 && Globals.lvcheck != 56 && Globals.lvcheck != 42)
					{
						Globals.usersavedata.pirata = "1";
					}
					else
					{
						Globals.usersavedata.pirata = "0";
					}
					Globals.logindata["pirata"] = Globals.usersavedata.pirata;
					((SaveGame) self.GetComponent(typeof(SaveGame))).Save("User.xml", Globals.usersavedata);
				}
				// Every profile field is mirrored into the shared logindata dictionary under a key
				// equal to the field name. The parsing and icon steps below read these keys, often
				// built from a slot number such as "carexist_" + 4.
				Globals.logindata["username"] = Globals.usersavedata.username;
				Globals.logindata["password"] = Globals.usersavedata.password;
				Globals.logindata["email"] = Globals.usersavedata.email;
				Globals.logindata["tname"] = Globals.usersavedata.tname;
				Globals.logindata["clubname"] = Globals.usersavedata.clubname;
				Globals.logindata["cash"] = Globals.usersavedata.cash;
				Globals.logindata["slots"] = Globals.usersavedata.slots;
				Globals.logindata["highscoresp"] = Globals.usersavedata.highscoresp;
				Globals.logindata["highscoredp"] = Globals.usersavedata.highscoredp;
				Globals.logindata["highscorest"] = Globals.usersavedata.highscorest;
				Globals.logindata["backbumperhits"] = Globals.usersavedata.backbumperhits;
				Globals.logindata["dancingscore"] = Globals.usersavedata.dancingscore;
				Globals.logindata["dancingmultiplier"] = Globals.usersavedata.dancingmultiplier;
				Globals.logindata["dancingfinalscore"] = Globals.usersavedata.dancingfinalscore;
				Globals.logindata["checklog"] = Globals.usersavedata.checklog;
				Globals.logindata["challenge"] = Globals.usersavedata.challenge;
				Globals.logindata["cid"] = Globals.usersavedata.cid;
				Globals.logindata["challengeup"] = Globals.usersavedata.challengeup;
				Globals.logindata["challenger"] = Globals.usersavedata.challenger;
				Globals.logindata["cdone"] = Globals.usersavedata.cdone;
				Globals.logindata["ctype"] = Globals.usersavedata.ctype;
				Globals.logindata["cuser"] = Globals.usersavedata.cuser;
				Globals.logindata["challengerc"] = Globals.usersavedata.challengerc;
				Globals.logindata["spcar"] = Globals.usersavedata.spcar;
				Globals.logindata["dpcar"] = Globals.usersavedata.dpcar;
				// Keys for all slots 1 to 20 must be present: LoadCarIcons looks up carmodel_N and
				// carexist_N for every N in that range.
				Globals.logindata["carexist_1"] = Globals.usersavedata.carexist_1;
				Globals.logindata["carexist_2"] = Globals.usersavedata.carexist_2;
				Globals.logindata["carexist_3"] = Globals.usersavedata.carexist_3;
				Globals.logindata["carexist_4"] = Globals.usersavedata.carexist_4;
				Globals.logindata["carexist_5"] = Globals.usersavedata.carexist_5;
				Globals.logindata["carexist_6"] = Globals.usersavedata.carexist_6;
				Globals.logindata["carexist_7"] = Globals.usersavedata.carexist_7;
				Globals.logindata["carexist_8"] = Globals.usersavedata.carexist_8;
				Globals.logindata["carexist_9"] = Globals.usersavedata.carexist_9;
				Globals.logindata["carexist_10"] = Globals.usersavedata.carexist_10;
				Globals.logindata["carexist_11"] = Globals.usersavedata.carexist_11;
				Globals.logindata["carexist_12"] = Globals.usersavedata.carexist_12;
				Globals.logindata["carexist_13"] = Globals.usersavedata.carexist_13;
				Globals.logindata["carexist_14"] = Globals.usersavedata.carexist_14;
				Globals.logindata["carexist_15"] = Globals.usersavedata.carexist_15;
				Globals.logindata["carexist_16"] = Globals.usersavedata.carexist_16;
				Globals.logindata["carexist_17"] = Globals.usersavedata.carexist_17;
				Globals.logindata["carexist_18"] = Globals.usersavedata.carexist_18;
				Globals.logindata["carexist_19"] = Globals.usersavedata.carexist_19;
				Globals.logindata["carexist_20"] = Globals.usersavedata.carexist_20;
				Globals.logindata["carname_1"] = Globals.usersavedata.carname_1;
				Globals.logindata["carname_2"] = Globals.usersavedata.carname_2;
				Globals.logindata["carname_3"] = Globals.usersavedata.carname_3;
				Globals.logindata["carname_4"] = Globals.usersavedata.carname_4;
				Globals.logindata["carname_5"] = Globals.usersavedata.carname_5;
				Globals.logindata["carname_6"] = Globals.usersavedata.carname_6;
				Globals.logindata["carname_7"] = Globals.usersavedata.carname_7;
				Globals.logindata["carname_8"] = Globals.usersavedata.carname_8;
				Globals.logindata["carname_9"] = Globals.usersavedata.carname_9;
				Globals.logindata["carname_10"] = Globals.usersavedata.carname_10;
				Globals.logindata["carname_11"] = Globals.usersavedata.carname_11;
				Globals.logindata["carname_12"] = Globals.usersavedata.carname_12;
				Globals.logindata["carname_13"] = Globals.usersavedata.carname_13;
				Globals.logindata["carname_14"] = Globals.usersavedata.carname_14;
				Globals.logindata["carname_15"] = Globals.usersavedata.carname_15;
				Globals.logindata["carname_16"] = Globals.usersavedata.carname_16;
				Globals.logindata["carname_17"] = Globals.usersavedata.carname_17;
				Globals.logindata["carname_18"] = Globals.usersavedata.carname_18;
				Globals.logindata["carname_19"] = Globals.usersavedata.carname_19;
				Globals.logindata["carname_20"] = Globals.usersavedata.carname_20;
				Globals.logindata["carmodel_1"] = Globals.usersavedata.carmodel_1;
				Globals.logindata["carmodel_2"] = Globals.usersavedata.carmodel_2;
				Globals.logindata["carmodel_3"] = Globals.usersavedata.carmodel_3;
				Globals.logindata["carmodel_4"] = Globals.usersavedata.carmodel_4;
				Globals.logindata["carmodel_5"] = Globals.usersavedata.carmodel_5;
				Globals.logindata["carmodel_6"] = Globals.usersavedata.carmodel_6;
				Globals.logindata["carmodel_7"] = Globals.usersavedata.carmodel_7;
				Globals.logindata["carmodel_8"] = Globals.usersavedata.carmodel_8;
				Globals.logindata["carmodel_9"] = Globals.usersavedata.carmodel_9;
				Globals.logindata["carmodel_10"] = Globals.usersavedata.carmodel_10;
				Globals.logindata["carmodel_11"] = Globals.usersavedata.carmodel_11;
				Globals.logindata["carmodel_12"] = Globals.usersavedata.carmodel_12;
				Globals.logindata["carmodel_13"] = Globals.usersavedata.carmodel_13;
				Globals.logindata["carmodel_14"] = Globals.usersavedata.carmodel_14;
				Globals.logindata["carmodel_15"] = Globals.usersavedata.carmodel_15;
				Globals.logindata["carmodel_16"] = Globals.usersavedata.carmodel_16;
				Globals.logindata["carmodel_17"] = Globals.usersavedata.carmodel_17;
				Globals.logindata["carmodel_18"] = Globals.usersavedata.carmodel_18;
				Globals.logindata["carmodel_19"] = Globals.usersavedata.carmodel_19;
				Globals.logindata["carmodel_20"] = Globals.usersavedata.carmodel_20;
				Globals.logindata["carclass_1"] = Globals.usersavedata.carclass_1;
				Globals.logindata["carclass_2"] = Globals.usersavedata.carclass_2;
				Globals.logindata["carclass_3"] = Globals.usersavedata.carclass_3;
				Globals.logindata["carclass_4"] = Globals.usersavedata.carclass_4;
				Globals.logindata["carclass_5"] = Globals.usersavedata.carclass_5;
				Globals.logindata["carclass_6"] = Globals.usersavedata.carclass_6;
				Globals.logindata["carclass_7"] = Globals.usersavedata.carclass_7;
				Globals.logindata["carclass_8"] = Globals.usersavedata.carclass_8;
				Globals.logindata["carclass_9"] = Globals.usersavedata.carclass_9;
				Globals.logindata["carclass_10"] = Globals.usersavedata.carclass_10;
				Globals.logindata["carclass_11"] = Globals.usersavedata.carclass_11;
				Globals.logindata["carclass_12"] = Globals.usersavedata.carclass_12;
				Globals.logindata["carclass_13"] = Globals.usersavedata.carclass_13;
				Globals.logindata["carclass_14"] = Globals.usersavedata.carclass_14;
				Globals.logindata["carclass_15"] = Globals.usersavedata.carclass_15;
				Globals.logindata["carclass_16"] = Globals.usersavedata.carclass_16;
				Globals.logindata["carclass_17"] = Globals.usersavedata.carclass_17;
				Globals.logindata["carclass_18"] = Globals.usersavedata.carclass_18;
				Globals.logindata["carclass_19"] = Globals.usersavedata.carclass_19;
				Globals.logindata["carclass_20"] = Globals.usersavedata.carclass_20;
				Globals.logindata["betcars"] = Globals.usersavedata.betcars;
				Globals.logindata["bbchallenge"] = Globals.usersavedata.bbchallenge;
				Globals.logindata["tournament"] = Globals.usersavedata.tournament;
				Globals.logindata["tid"] = Globals.usersavedata.tid;
				Globals.logindata["tbrackets"] = Globals.usersavedata.tbrackets;
				Globals.logindata["tbracket"] = Globals.usersavedata.tbracket;
				Globals.logindata["c_rsuspension"] = Globals.usersavedata.c_rsuspension;
				Globals.logindata["ranked"] = Globals.usersavedata.ranked;
				Globals.logindata["ctimer"] = Globals.usersavedata.ctimer;
				Globals.logindata["maxsp"] = Globals.usersavedata.maxsp;
				Globals.logindata["maxdp"] = Globals.usersavedata.maxdp;
				Globals.logindata["maxst"] = Globals.usersavedata.maxst;
				Globals.logindata["cmaxsp"] = Globals.usersavedata.cmaxsp;
				Globals.logindata["cmaxdp"] = Globals.usersavedata.cmaxdp;
				Globals.logindata["cmaxst"] = Globals.usersavedata.cmaxst;
				Globals.logindata["championship"] = Globals.usersavedata.championship;
				Globals.logindata["cname"] = Globals.usersavedata.cname;
				Globals.logindata["ruser"] = Globals.usersavedata.ruser;
				Globals.logindata["rheight"] = Globals.usersavedata.rheight;
				Globals.logindata["rclass"] = Globals.usersavedata.rclass;
				Globals.logindata["cheats"] = Globals.usersavedata.cheats;
				Globals.logindata["forfeits"] = Globals.usersavedata.forfeits;
				Globals.logindata["giveup"] = Globals.usersavedata.giveup;
				Globals.logindata["forfeits"] = Globals.usersavedata.forfeits;
				Globals.logindata["forfeits"] = Globals.usersavedata.forfeits;
				Globals.logindata["gamedata"] = Globals.usersavedata.gamedata;
				Globals.logindata["image1"] = Globals.usersavedata.image1;
				Globals.logindata["image2"] = Globals.usersavedata.image2;
				Globals.logindata["image3"] = Globals.usersavedata.image3;
				Globals.logindata["image4"] = Globals.usersavedata.image4;
				Globals.logindata["image5"] = Globals.usersavedata.image5;
				Globals.logindata["image6"] = Globals.usersavedata.image6;
				Globals.logindata["image7"] = Globals.usersavedata.image7;
				Globals.logindata["image8"] = Globals.usersavedata.image8;
				Globals.logindata["image9"] = Globals.usersavedata.image9;
				Globals.logindata["image10"] = Globals.usersavedata.image10;
				Globals.logindata["image11"] = Globals.usersavedata.image11;
				Globals.logindata["image12"] = Globals.usersavedata.image12;
				Globals.logindata["image13"] = Globals.usersavedata.image13;
				Globals.logindata["image14"] = Globals.usersavedata.image14;
				Globals.logindata["image15"] = Globals.usersavedata.image15;
				Globals.logindata["image16"] = Globals.usersavedata.image16;
				Globals.logindata["image17"] = Globals.usersavedata.image17;
				Globals.logindata["image18"] = Globals.usersavedata.image18;
				Globals.logindata["image19"] = Globals.usersavedata.image19;
				Globals.logindata["image20"] = Globals.usersavedata.image20;
				Globals.logindata["pirata"] = Globals.usersavedata.pirata;
				Globals.logindata["rategame"] = Globals.usersavedata.rategame;
				// Pause until the end of the current frame. The next MoveNext sees state 2 and
				// runs ContinueAfterFrame.
				return Yield(2, new WaitForEndOfFrame());
			}

			/// <summary>
			/// Second stage. It turns numeric strings into numbers and applies stored display
			/// options to Globals and the scene's ambient light. It then chooses an exit: checklog
			/// "2", or any value other than "1", finishes at once; a guest finishes after starting
			/// loadcar(1); everyone else goes on to LoadCarIcons.
			/// </summary>
			private bool ContinueAfterFrame() {
				// maxsp, maxdp and maxst become floats here and are turned back into integers
				// later by dropping the dot from their text. "0" gives 0, while "12.5" would give
				// 12.5 and then 125. cmaxsp, cmaxdp, cmaxst and rheight skip this float step.
				Globals.logindata["maxsp"] = UnityBuiltins.parseFloat(Globals.logindata["maxsp"].ToString());
				Globals.logindata["maxdp"] = UnityBuiltins.parseFloat(Globals.logindata["maxdp"].ToString());
				Globals.logindata["maxst"] = UnityBuiltins.parseFloat(Globals.logindata["maxst"].ToString());
				// Derived server host: the stored prefix, "www" for a new profile, with a fixed
				// domain suffix appended.
				Globals.gamedata = RuntimeServices.op_Addition(Globals.logindata["gamedata"], ".carshowdata.example");
				// A missing rate flag defaults to "0" in both the profile and logindata.
				if (System.String.IsNullOrEmpty(Globals.usersavedata.rategame))
				{
					Globals.usersavedata.rategame = "0";
					Globals.logindata["rategame"] = Globals.usersavedata.rategame;
				}
				// extension is applied only when it parses to 0, 1 or 2, which map to
				// Globals.extension 0.09, 0.14 or 0.18. Other numbers are copied to logindata but
				// change nothing. Int32.Parse throws FormatException on non-numeric text, which
				// stops the coroutine.
				if (!System.String.IsNullOrEmpty(Globals.usersavedata.extension))
				{
					Globals.logindata["extension"] = Globals.usersavedata.extension;
					if (System.Int32.Parse(Globals.usersavedata.extension) >= 0 && System.Int32.Parse(Globals.usersavedata.extension) <= 2)
					{
						((guiupdate) self.GetComponent(typeof(guiupdate))).extension = System.Int32.Parse(Globals.usersavedata.extension);
						if (((guiupdate) self.GetComponent(typeof(guiupdate))).extension == 0)
						{
							Globals.extension = 0.09f;
						}
						else
						{
							if (((guiupdate) self.GetComponent(typeof(guiupdate))).extension == 1)
							{
								Globals.extension = 0.14f;
							}
							else
							{
								if (((guiupdate) self.GetComponent(typeof(guiupdate))).extension == 2)
								{
									Globals.extension = 0.18f;
								}
							}
						}
					}
				}
				// hidecars accepts 0 to 2 and hidetextures accepts 0 to 4. Out-of-range values
				// still reach logindata but leave the Globals setting as it was.
				if (!System.String.IsNullOrEmpty(Globals.usersavedata.hidecars))
				{
					Globals.logindata["hidecars"] = Globals.usersavedata.hidecars;
					if (System.Int32.Parse(Globals.usersavedata.hidecars) >= 0 && System.Int32.Parse(Globals.usersavedata.hidecars) <= 2)
					{
						Globals.hidecars = System.Int32.Parse(Globals.usersavedata.hidecars);
					}
				}
				if (!System.String.IsNullOrEmpty(Globals.usersavedata.hidetextures))
				{
					Globals.logindata["hidetextures"] = Globals.usersavedata.hidetextures;
					if (System.Int32.Parse(Globals.usersavedata.hidetextures) >= 0 && System.Int32.Parse(Globals.usersavedata.hidetextures) <= 4)
					{
						Globals.hidetextures = System.Int32.Parse(Globals.usersavedata.hidetextures);
					}
				}
				// A brightness from 0 to 1 replaces the red ambient channel. An empty value is
				// filled from the current ambient red instead, so the next save stores it.
				if (!System.String.IsNullOrEmpty(Globals.usersavedata.brightness))
				{
					Globals.logindata["brightness"] = Globals.usersavedata.brightness;
					if (!(UnityBuiltins.parseFloat(Globals.usersavedata.brightness) < 0) && !(UnityBuiltins.parseFloat(Globals.usersavedata.brightness) > 1))
					{
						Globals.ambient.r = UnityBuiltins.parseFloat(Globals.usersavedata.brightness);
					}
				}
				else
				{
					Globals.usersavedata.brightness = Globals.ambient.r.ToString();
					Globals.logindata["brightness"] = Globals.usersavedata.brightness;
				}
				// Copying red into green and blue makes the ambient light a gray of the chosen
				// brightness; e.g. 0.5 gives (0.5, 0.5, 0.5).
				Globals.ambient.g = Globals.ambient.r;
				Globals.ambient.b = Globals.ambient.r;
				RenderSettings.ambientLight = Globals.ambient;
				// checklog "2": clear the message and xk, set started to 0.6, and finish without
				// loading icons or setting username and cash.
				if (RuntimeServices.EqualityOperator(Globals.logindata["checklog"], "2"))
				{
					Globals.message = string.Empty;
					xk = string.Empty;
					Globals.started = 0.6f;
					return Finish();
				}
				// Any checklog other than "1" or "2" also finishes here, likewise without setting
				// started.
				if (!RuntimeServices.EqualityOperator(Globals.logindata["checklog"], "1"))
				{
					return Finish();
				}
				// Guest path: hands car loading to loadcar(1) and converts the numeric fields. It
				// loads no slot icons and leaves started unchanged.
				if (RuntimeServices.EqualityOperator(Globals.guest, 1))
				{
					// loadcar runs as its own coroutine; this method does not wait for it.
					self.StartCoroutine_Auto(self.loadcar(1));
					Globals.username = Globals.logindata["username"];
					// Here cash is unboxed directly as an int, whereas the non-guest path in
					// LoadCarIcons parses it from text.
					Globals.cash = RuntimeServices.UnboxInt32(Globals.logindata["cash"]);
					// Removing dots and then calling Int32.Parse gives the integer form that later
					// code reads. Int32.Parse throws if the remaining text is not an integer, e.g.
					// empty text.
					Globals.logindata["maxsp"] = System.Int32.Parse(Globals.logindata["maxsp"].ToString().Replace(".", string.Empty));
					Globals.logindata["maxdp"] = System.Int32.Parse(Globals.logindata["maxdp"].ToString().Replace(".", string.Empty));
					Globals.logindata["maxst"] = System.Int32.Parse(Globals.logindata["maxst"].ToString().Replace(".", string.Empty));
					Globals.logindata["cmaxsp"] = System.Int32.Parse(Globals.logindata["cmaxsp"].ToString().Replace(".", string.Empty));
					Globals.logindata["cmaxdp"] = System.Int32.Parse(Globals.logindata["cmaxdp"].ToString().Replace(".", string.Empty));
					Globals.logindata["cmaxst"] = System.Int32.Parse(Globals.logindata["cmaxst"].ToString().Replace(".", string.Empty));
					Globals.logindata["rheight"] = System.Int32.Parse(Globals.logindata["rheight"].ToString().Replace(".", string.Empty));
					return Finish();
				}
				// The icon loop starts at slot 1 here, not inside LoadCarIcons. LoadCarIcons is
				// re-entered after each state-3 yield and must keep the current slot.
				slot = 1;
				return LoadCarIcons();
			}

			/// <summary>
			/// Fills guiupdate.caricons for slots 1 to 20 in two passes: keys "carN" first, then
			/// "carNr". A slot already present in wwwtextures is left alone. Afterwards it sets
			/// username and cash, converts the numeric fields to integers, and picks
			/// Globals.started from the challenge flags before finishing.
			/// </summary>
			private bool LoadCarIcons() {
				while (slot <= 20)
				{
					carmodel = Globals.logindata[RuntimeServices.op_Addition("carmodel_", slot)].ToString();
					// For an occupied slot (carexist_N is 1) not already in wwwtextures under
					// "carslotN", a PNG saved in the data path takes precedence over the bundled
					// image.
					if (!wwwtextures.ContainsKey(RuntimeServices.op_Addition("carslot", slot)) && System.Int32.Parse(Globals.logindata[RuntimeServices.op_Addition("carexist_", slot)].ToString()) == 1)
					{
						carmodel = Globals.logindata[RuntimeServices.op_Addition("carmodel_", slot)].ToString();
						if (File.Exists(Path.Combine(Globals.DataPath, RuntimeServices.op_Addition(slot, ".png"))))
						{
							www = new UnityEngine.WWW(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("file://", Globals.DataPath), "/"), slot), ".png"));
							// Leave the loop here. MoveNext state 3 stores the texture as
							// caricons["car3"], advances slot, and calls back into this method,
							// which resumes the while loop at slot 4.
							return Yield(3, www);
						}
						((guiupdate) self.GetComponent(typeof(guiupdate))).caricons[RuntimeServices.op_Addition("car", slot)] = (UnityEngine.Texture2D) UnityEngine.Resources.Load(RuntimeServices.op_Addition("carimages/", carmodel), typeof(UnityEngine.Texture2D));
					}
					else
					{
						// An empty slot not in wwwtextures gets the bundled blank image.
						if (!wwwtextures.ContainsKey(RuntimeServices.op_Addition("carslot", slot)) && System.Int32.Parse(Globals.logindata[RuntimeServices.op_Addition("carexist_", slot)].ToString()) != 1)
						{
							((guiupdate) self.GetComponent(typeof(guiupdate))).caricons[RuntimeServices.op_Addition("car", slot)] = (UnityEngine.Texture2D) UnityEngine.Resources.Load("carimages/blank", typeof(UnityEngine.Texture2D));
						}
					}
					// Reached for every slot that did not yield, including slots already in
					// wwwtextures.
					slot++;
				}
				// Second pass: the "r" icons come only from Resources, with no local-file check
				// and no yield, so this loop runs to the end in one call.
				slot = 1;
				while (slot <= 20)
				{
					// E.g. carmodel_1 "6" gives "6r", loaded from "carimages/6r" into
					// caricons["car1r"] unless wwwtextures already holds "carslot1r".
					carmodelR = Globals.logindata[RuntimeServices.op_Addition("carmodel_", slot)].ToString() + "r";
					if (!wwwtextures.ContainsKey(RuntimeServices.op_Addition(RuntimeServices.op_Addition("carslot", slot), "r")) && System.Int32.Parse(Globals.logindata[RuntimeServices.op_Addition("carexist_", slot)].ToString()) == 1)
					{
						carmodelR = Globals.logindata[RuntimeServices.op_Addition("carmodel_", slot)].ToString() + "r";
						((guiupdate) self.GetComponent(typeof(guiupdate))).caricons[RuntimeServices.op_Addition(RuntimeServices.op_Addition("car", slot), "r")] = (UnityEngine.Texture2D) UnityEngine.Resources.Load(RuntimeServices.op_Addition("carimages/", carmodelR), typeof(UnityEngine.Texture2D));
					}
					else
					{
						if (!wwwtextures.ContainsKey(RuntimeServices.op_Addition(RuntimeServices.op_Addition("carslot", slot), "r")) && System.Int32.Parse(Globals.logindata[RuntimeServices.op_Addition("carexist_", slot)].ToString()) != 1)
						{
							((guiupdate) self.GetComponent(typeof(guiupdate))).caricons[RuntimeServices.op_Addition(RuntimeServices.op_Addition("car", slot), "r")] = (UnityEngine.Texture2D) UnityEngine.Resources.Load("carimages/blank", typeof(UnityEngine.Texture2D));
						}
					}
					slot++;
				}
				// Same conversions as the guest path, except that cash is coerced to a string and
				// parsed, so a stored "20000" becomes 20000.
				Globals.username = Globals.logindata["username"];
				System.Object bin_tempStr = Globals.logindata["cash"];
				if (!(bin_tempStr is string))
					bin_tempStr = RuntimeServices.Coerce(bin_tempStr, System.Type.GetType("System.String"));
				Globals.cash = System.Int32.Parse((string) bin_tempStr);
				Globals.logindata["maxsp"] = System.Int32.Parse(Globals.logindata["maxsp"].ToString().Replace(".", string.Empty));
				Globals.logindata["maxdp"] = System.Int32.Parse(Globals.logindata["maxdp"].ToString().Replace(".", string.Empty));
				Globals.logindata["maxst"] = System.Int32.Parse(Globals.logindata["maxst"].ToString().Replace(".", string.Empty));
				Globals.logindata["cmaxsp"] = System.Int32.Parse(Globals.logindata["cmaxsp"].ToString().Replace(".", string.Empty));
				Globals.logindata["cmaxdp"] = System.Int32.Parse(Globals.logindata["cmaxdp"].ToString().Replace(".", string.Empty));
				Globals.logindata["cmaxst"] = System.Int32.Parse(Globals.logindata["cmaxst"].ToString().Replace(".", string.Empty));
				Globals.logindata["rheight"] = System.Int32.Parse(Globals.logindata["rheight"].ToString().Replace(".", string.Empty));
				// started records the entry mode: 1 for a pending challenge with betcars "1", 2
				// for a challenge without it, and 3 when there is no challenge.
				if (RuntimeServices.EqualityOperator(Globals.logindata["challenge"], "1"))
				{
					if (RuntimeServices.EqualityOperator(Globals.logindata["betcars"], "1"))
					{
						Globals.started = 1;
					}
					else
					{
						Globals.started = 2;
					}
				}
				else
				{
					Globals.started = 3;
				}
				return Finish();
			}

			/// <summary>
			/// Common exit: saves usersavedata to User.xml and clears the message. When lvcheck is
			/// not one of the four listed values, it then sets slots to "2" in both the profile and
			/// logindata. That change comes after the save, so this call does not write it to the
			/// file.
			/// </summary>
			private bool Finish() {
				((SaveGame) self.GetComponent(typeof(SaveGame))).Save("User.xml", Globals.usersavedata);
				Globals.message = string.Empty;
				if (Globals.lvcheck != 66 && Globals.lvcheck != 48 && Globals.lvcheck != 56 && Globals.lvcheck != 42)
				{
					Globals.usersavedata.slots = "2";
					Globals.logindata["slots"] = Globals.usersavedata.slots;
				}
				// State 1 makes every later MoveNext return false at once. Returning false here
				// ends the coroutine without yielding a further value.
				YieldDefault(1);
				return false;
			}
		}
	}
}
