/*
 * Runs the end-of-match step as a hand-built coroutine: a generator returns an enumerator whose
 * MoveNext is a small state machine over the inherited _state. For a challenge match, the first
 * call posts an encrypted score form to the challenge endpoint and yields until a wait coroutine
 * finishes; the resumed call turns the server's reply into Globals.message. Both paths then settle
 * cash, win streaks and the yn reward flag, and may draw random item unlocks that are written to
 * UnlockedItems.xml and the SaleItems files. The enumerator reads and writes many Globals fields
 * and the owner's shared loop counter self.i, so callers must not run it alongside other code that
 * uses them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

public partial class functions : MonoBehaviour
{
	internal sealed partial class GameEndGenerator : Boo.Lang.GenericGenerator<Coroutine>
	{
		/// <summary>
		/// The owning MonoBehaviour; the enumerator uses it to start coroutines, encrypt form
		/// values, reach the SaveGame component and borrow its i and maxcash fields.
		/// </summary>
		internal functions self;
		/// <summary>
		/// Stores the owner only; no work starts until the enumerator is pulled.
		/// </summary>
		public GameEndGenerator(functions self_)
		{
			self = self_;
		}
		/// <summary>
		/// Each enumeration gets a fresh enumerator, so every field below starts at its default and
		/// no state carries over between runs.
		/// </summary>
		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return new GameEndEnumerator(self);
		}
		internal sealed partial class GameEndEnumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, IEnumerator
		{
			/// <summary>
			/// Reward flag, then reused as a percent chance: 0 means nothing to unlock, 1 a normal
			/// win reward, 2 a top-tier reward that only allows quality-5 items. During the unlock
			/// draw, values such as 10 or 75 become the percent chance for the item just drawn.
			/// </summary>
			internal int yn;
			/// <summary>
			/// Chosen per platform before the form is posted; it is only used to build the WWW
			/// request.
			/// </summary>
			internal string url;
			internal WWWForm form;
			/// <summary>
			/// Random number in 0–99 that picks one of four orders for adding the same form fields.
			/// </summary>
			internal int fieldOrder;
			internal WWW www;
			/// <summary>
			/// Cash earned in game type 2: the parsed score text times the dancing multiplier.
			/// </summary>
			internal int finalcash;
			/// <summary>
			/// Empty template handed to the load calls so they have an object to fill or to fall
			/// back on.
			/// </summary>
			internal UnlockedItems blankItems;
			/// <summary>
			/// The player's unlock list as loaded from disk or resource; it is the list that gets
			/// extended and saved after each unlock.
			/// </summary>
			internal UnlockedItems unlockedItems;
			internal TextAsset itemsAsset;
			internal XmlReader reader;
			/// <summary>
			/// 0 until the root Items element has been consumed, so the root is read only once.
			/// </summary>
			internal int first;
			/// <summary>
			/// Running index of parsed item entries; it becomes the integer keys of
			/// Globals.allitems and finally its "items" count.
			/// </summary>
			internal int itemCount;
			internal string itemid;
			internal int amount;
			/// <summary>
			/// Index drawn in 0..count-1 into the integer keys of Globals.allitems.
			/// </summary>
			internal int randitem;
			internal string time;
			internal string date;
			internal int day;
			internal int hour;
			/// <summary>
			/// Number in the SaleItems file name the unlocked item goes to; it stays 0 when no id
			/// range matches.
			/// </summary>
			internal int shop;
			/// <summary>
			/// The sale list loaded or created for the chosen shop, stamped with the current day
			/// and hour before the item id is added.
			/// </summary>
			internal SaleItems saleItems;
			/// <summary>
			/// Maps catalogue index to numeric item id and keeps only the first index of each id,
			/// so its Count is the number of distinct items.
			/// </summary>
			internal Dictionary<int, int> distinctItems;
			internal functions self;
			public GameEndEnumerator(functions self_)
			{
				self = self_;
			}
			/// <summary>
			/// State 0 (default) does the first pass; state 2 is the resume after the network wait;
			/// state 1 means finished. The non-challenge path never yields, so the whole
			/// end-of-game work runs in one call and returns false.
			/// </summary>
			public override bool MoveNext()
			{
				switch (_state)
				{
					// First entry into the state machine.
					default:
						// Reset so only the outcome code below can grant a reward tier.
						yn = 0;
						// The challenge flag is stored as text in the login table and compared
						// with "1"; any other value skips the network step and goes straight to
						// the reward code after the switch.
						if (Globals.logindata["challenge"].ToString() == "1")
						{
							url = string.Empty;
							// iOS players post to one endpoint and every other platform to
							// another; both share the domain from Globals.
							if (Application.platform == RuntimePlatform.IPhonePlayer)
							{
								url = RuntimeServices.op_Addition(RuntimeServices.op_Addition("https://", Globals.domain), "/mobile/ios/savechallenge.php");
							}
							else
							{
								url = RuntimeServices.op_Addition(RuntimeServices.op_Addition("https://", Globals.domain), "/mobile/ouya/savechallenge.php");
							}
							// The plain "savechallenge" marker is added first and is the only
							// field not passed through encryptString.
							form = new WWWForm();
							form.AddField("savechallenge", "1");
							// Range with integer bounds excludes the upper one, so the value is
							// 0–99 and each of the four orderings below has 25 chances in 100.
							fieldOrder = UnityEngine.Random.Range(0, 100);
							// These three checks prefix one to three zeros to the text form of the
							// score when it is 5, 4 or 3 characters long and parse the result back
							// into the float. For example, a 4-character score such as 1.25
							// becomes the text 001.25 before parsing. The result is written back
							// to Globals.c1_maxheightc, which the score fields below read.
							if (UnityScript.Lang.Extensions.get_length(Globals.c1_maxheightc.ToString()) == 5)
							{
								Globals.c1_maxheightc = UnityBuiltins.parseFloat(RuntimeServices.op_Addition("0", Globals.c1_maxheightc.ToString()));
							}
							if (UnityScript.Lang.Extensions.get_length(Globals.c1_maxheightc.ToString()) == 4)
							{
								Globals.c1_maxheightc = UnityBuiltins.parseFloat(RuntimeServices.op_Addition("00", Globals.c1_maxheightc.ToString()));
							}
							if (UnityScript.Lang.Extensions.get_length(Globals.c1_maxheightc.ToString()) == 3)
							{
								Globals.c1_maxheightc = UnityBuiltins.parseFloat(RuntimeServices.op_Addition("000", Globals.c1_maxheightc.ToString()));
							}
							// Every branch adds the same 23 encrypted name/value pairs and only
							// the order differs; a field added or removed in one branch must be
							// mirrored in the other three.
							if (fieldOrder < 25)
							{
								form.AddField(self.encryptString("username", 0), self.encryptString(Globals.logindata["username"].ToString(), 0));
								form.AddField(self.encryptString("password", 0), self.encryptString(Globals.logindata["password"].ToString(), 0));
								form.AddField(self.encryptString("score", 0), self.encryptString(Globals.c1_maxheightc.ToString(), 0));
								form.AddField(self.encryptString("version", 0), self.encryptString(Globals.version.ToString(), 0));
								form.AddField(self.encryptString("cid", 0), self.encryptString(Globals.logindata["cid"].ToString(), 0));
								form.AddField(self.encryptString("rategame", 0), self.encryptString(Globals.logindata["rategame"].ToString(), 0));
								form.AddField(self.encryptString("pirata", 0), self.encryptString(Globals.logindata[(object)"pirata"].ToString(), 0));
								form.AddField(self.encryptString("carid", 0), self.encryptString(Globals.loaddata["c1_carid"].ToString(), 0));
								form.AddField(self.encryptString("carname", 0), self.encryptString(Globals.loaddata["name"].ToString(), 0));
								form.AddField(self.encryptString("carmodel", 0), self.encryptString(Globals.loaddata["c1_carmodel"].ToString(), 0));
								form.AddField(self.encryptString("carclass", 0), self.encryptString(Globals.loaddata["c1_carclass"].ToString(), 0));
								// Car upgrades are encrypted twice, first with mode 1 and then the
								// ToString of that result with mode 0, unlike every other value
								// here.
								form.AddField(self.encryptString("carupgrades", 0), self.encryptString(self.encryptString(Globals.loaddata["c1_carupgrades"].ToString(), 1).ToString(), 0));
								form.AddField(self.encryptString("carcolors", 0), self.encryptString(Globals.loaddata["c1_carcolors"].ToString(), 0));
								form.AddField(self.encryptString("color1", 0), self.encryptString(Globals.loaddata["c1_color1"].ToString(), 0));
								form.AddField(self.encryptString("color2", 0), self.encryptString(Globals.loaddata["c1_color2"].ToString(), 0));
								form.AddField(self.encryptString("color3", 0), self.encryptString(Globals.loaddata["c1_color3"].ToString(), 0));
								form.AddField(self.encryptString("color4", 0), self.encryptString(Globals.loaddata["c1_color4"].ToString(), 0));
								form.AddField(self.encryptString("color5", 0), self.encryptString(Globals.loaddata["c1_color5"].ToString(), 0));
								form.AddField(self.encryptString("color6", 0), self.encryptString(Globals.loaddata["c1_color6"].ToString(), 0));
								form.AddField(self.encryptString("color7", 0), self.encryptString(Globals.loaddata["c1_color7"].ToString(), 0));
								form.AddField(self.encryptString("cartexture1", 0), self.encryptString(Globals.loaddata["c1_cartexture1"].ToString(), 0));
								form.AddField(self.encryptString("cartexture2", 0), self.encryptString(Globals.loaddata["c1_cartexture2"].ToString(), 0));
								form.AddField(self.encryptString("plaque", 0), self.encryptString(Globals.loaddata["c1_plaque"].ToString(), 0));
							}
							else if (fieldOrder < 50)
							{
								// Second ordering, for fieldOrder 25–49.
								form.AddField(self.encryptString("password", 0), self.encryptString(Globals.logindata["password"].ToString(), 0));
								form.AddField(self.encryptString("version", 0), self.encryptString(Globals.version.ToString(), 0));
								form.AddField(self.encryptString("score", 0), self.encryptString(Globals.c1_maxheightc.ToString(), 0));
								form.AddField(self.encryptString("carname", 0), self.encryptString(Globals.loaddata["name"].ToString(), 0));
								form.AddField(self.encryptString("carmodel", 0), self.encryptString(Globals.loaddata["c1_carmodel"].ToString(), 0));
								form.AddField(self.encryptString("carclass", 0), self.encryptString(Globals.loaddata["c1_carclass"].ToString(), 0));
								form.AddField(self.encryptString("carupgrades", 0), self.encryptString(self.encryptString(Globals.loaddata["c1_carupgrades"].ToString(), 1).ToString(), 0));
								form.AddField(self.encryptString("carcolors", 0), self.encryptString(Globals.loaddata["c1_carcolors"].ToString(), 0));
								form.AddField(self.encryptString("color1", 0), self.encryptString(Globals.loaddata["c1_color1"].ToString(), 0));
								form.AddField(self.encryptString("color2", 0), self.encryptString(Globals.loaddata["c1_color2"].ToString(), 0));
								form.AddField(self.encryptString("color3", 0), self.encryptString(Globals.loaddata["c1_color3"].ToString(), 0));
								form.AddField(self.encryptString("rategame", 0), self.encryptString(Globals.logindata["rategame"].ToString(), 0));
								form.AddField(self.encryptString("pirata", 0), self.encryptString(Globals.logindata[(object)"pirata"].ToString(), 0));
								form.AddField(self.encryptString("color4", 0), self.encryptString(Globals.loaddata["c1_color4"].ToString(), 0));
								form.AddField(self.encryptString("color5", 0), self.encryptString(Globals.loaddata["c1_color5"].ToString(), 0));
								form.AddField(self.encryptString("color6", 0), self.encryptString(Globals.loaddata["c1_color6"].ToString(), 0));
								form.AddField(self.encryptString("color7", 0), self.encryptString(Globals.loaddata["c1_color7"].ToString(), 0));
								form.AddField(self.encryptString("cartexture1", 0), self.encryptString(Globals.loaddata["c1_cartexture1"].ToString(), 0));
								form.AddField(self.encryptString("cartexture2", 0), self.encryptString(Globals.loaddata["c1_cartexture2"].ToString(), 0));
								form.AddField(self.encryptString("plaque", 0), self.encryptString(Globals.loaddata["c1_plaque"].ToString(), 0));
								form.AddField(self.encryptString("carid", 0), self.encryptString(Globals.loaddata["c1_carid"].ToString(), 0));
								form.AddField(self.encryptString("cid", 0), self.encryptString(Globals.logindata["cid"].ToString(), 0));
								form.AddField(self.encryptString("username", 0), self.encryptString(Globals.logindata["username"].ToString(), 0));
							}
							else if (fieldOrder < 75)
							{
								// Third ordering, for fieldOrder 50–74.
								form.AddField(self.encryptString("cid", 0), self.encryptString(Globals.logindata["cid"].ToString(), 0));
								form.AddField(self.encryptString("username", 0), self.encryptString(Globals.logindata["username"].ToString(), 0));
								form.AddField(self.encryptString("version", 0), self.encryptString(Globals.version.ToString(), 0));
								form.AddField(self.encryptString("carname", 0), self.encryptString(Globals.loaddata["name"].ToString(), 0));
								form.AddField(self.encryptString("carmodel", 0), self.encryptString(Globals.loaddata["c1_carmodel"].ToString(), 0));
								form.AddField(self.encryptString("carclass", 0), self.encryptString(Globals.loaddata["c1_carclass"].ToString(), 0));
								form.AddField(self.encryptString("carupgrades", 0), self.encryptString(self.encryptString(Globals.loaddata["c1_carupgrades"].ToString(), 1).ToString(), 0));
								form.AddField(self.encryptString("carcolors", 0), self.encryptString(Globals.loaddata["c1_carcolors"].ToString(), 0));
								form.AddField(self.encryptString("color1", 0), self.encryptString(Globals.loaddata["c1_color1"].ToString(), 0));
								form.AddField(self.encryptString("color2", 0), self.encryptString(Globals.loaddata["c1_color2"].ToString(), 0));
								form.AddField(self.encryptString("color3", 0), self.encryptString(Globals.loaddata["c1_color3"].ToString(), 0));
								form.AddField(self.encryptString("rategame", 0), self.encryptString(Globals.logindata["rategame"].ToString(), 0));
								form.AddField(self.encryptString("pirata", 0), self.encryptString(Globals.logindata[(object)"pirata"].ToString(), 0));
								form.AddField(self.encryptString("color4", 0), self.encryptString(Globals.loaddata["c1_color4"].ToString(), 0));
								form.AddField(self.encryptString("color5", 0), self.encryptString(Globals.loaddata["c1_color5"].ToString(), 0));
								form.AddField(self.encryptString("color6", 0), self.encryptString(Globals.loaddata["c1_color6"].ToString(), 0));
								form.AddField(self.encryptString("color7", 0), self.encryptString(Globals.loaddata["c1_color7"].ToString(), 0));
								form.AddField(self.encryptString("cartexture1", 0), self.encryptString(Globals.loaddata["c1_cartexture1"].ToString(), 0));
								form.AddField(self.encryptString("cartexture2", 0), self.encryptString(Globals.loaddata["c1_cartexture2"].ToString(), 0));
								form.AddField(self.encryptString("plaque", 0), self.encryptString(Globals.loaddata["c1_plaque"].ToString(), 0));
								form.AddField(self.encryptString("score", 0), self.encryptString(Globals.c1_maxheightc.ToString(), 0));
								form.AddField(self.encryptString("carid", 0), self.encryptString(Globals.loaddata["c1_carid"].ToString(), 0));
								form.AddField(self.encryptString("password", 0), self.encryptString(Globals.logindata["password"].ToString(), 0));
							}
							else
							{
								// Fourth ordering, for fieldOrder 75–99.
								form.AddField(self.encryptString("password", 0), self.encryptString(Globals.logindata["password"].ToString(), 0));
								form.AddField(self.encryptString("carid", 0), self.encryptString(Globals.loaddata["c1_carid"].ToString(), 0));
								form.AddField(self.encryptString("carname", 0), self.encryptString(Globals.loaddata["name"].ToString(), 0));
								form.AddField(self.encryptString("carmodel", 0), self.encryptString(Globals.loaddata["c1_carmodel"].ToString(), 0));
								form.AddField(self.encryptString("carclass", 0), self.encryptString(Globals.loaddata["c1_carclass"].ToString(), 0));
								form.AddField(self.encryptString("carupgrades", 0), self.encryptString(self.encryptString(Globals.loaddata["c1_carupgrades"].ToString(), 1).ToString(), 0));
								form.AddField(self.encryptString("carcolors", 0), self.encryptString(Globals.loaddata["c1_carcolors"].ToString(), 0));
								form.AddField(self.encryptString("color1", 0), self.encryptString(Globals.loaddata["c1_color1"].ToString(), 0));
								form.AddField(self.encryptString("color2", 0), self.encryptString(Globals.loaddata["c1_color2"].ToString(), 0));
								form.AddField(self.encryptString("color3", 0), self.encryptString(Globals.loaddata["c1_color3"].ToString(), 0));
								form.AddField(self.encryptString("rategame", 0), self.encryptString(Globals.logindata["rategame"].ToString(), 0));
								form.AddField(self.encryptString("pirata", 0), self.encryptString(Globals.logindata[(object)"pirata"].ToString(), 0));
								form.AddField(self.encryptString("color4", 0), self.encryptString(Globals.loaddata["c1_color4"].ToString(), 0));
								form.AddField(self.encryptString("color5", 0), self.encryptString(Globals.loaddata["c1_color5"].ToString(), 0));
								form.AddField(self.encryptString("color6", 0), self.encryptString(Globals.loaddata["c1_color6"].ToString(), 0));
								form.AddField(self.encryptString("color7", 0), self.encryptString(Globals.loaddata["c1_color7"].ToString(), 0));
								form.AddField(self.encryptString("cartexture1", 0), self.encryptString(Globals.loaddata["c1_cartexture1"].ToString(), 0));
								form.AddField(self.encryptString("cartexture2", 0), self.encryptString(Globals.loaddata["c1_cartexture2"].ToString(), 0));
								form.AddField(self.encryptString("plaque", 0), self.encryptString(Globals.loaddata["c1_plaque"].ToString(), 0));
								form.AddField(self.encryptString("cid", 0), self.encryptString(Globals.logindata["cid"].ToString(), 0));
								form.AddField(self.encryptString("version", 0), self.encryptString(Globals.version.ToString(), 0));
								form.AddField(self.encryptString("username", 0), self.encryptString(Globals.logindata["username"].ToString(), 0));
								form.AddField(self.encryptString("score", 0), self.encryptString(Globals.c1_maxheightc.ToString(), 0));
							}
							// Shown while the request is in flight; the reply handling in state 2
							// overwrites it.
							Globals.message = "Loading Results...";
							// Passing a form makes WWW send a POST to the chosen URL.
							www = new WWW(url, form);
							// Records state 2 and hands the wait coroutine to the caller, so the
							// next MoveNext runs the reply handling. The wait is given 60 seconds;
							// when it ends early the request may still be unfinished, which state
							// 2 checks through isDone.
							return Yield(2, self.StartCoroutine_Auto(self.WaitForWWW(www, 60f)));
						}
						break;
					// Resumed after the wait coroutine completes.
					case 2:
						// A transport error and an unfinished request lead to the same message and
						// the same started value.
						if (!string.IsNullOrEmpty(www.error))
						{
							Globals.message = "Connection timed out.";
							Globals.started = 93.4f;
						}
						else if (!www.isDone)
						{
							Globals.message = "Connection timed out.";
							Globals.started = 93.4f;
						}
						else if (www.text.Trim() == "DEFENDED")
						{
							// From here each known reply word is matched after trimming
							// whitespace, so a trailing newline from the server still matches.
							// Only the message differs; none of these branches touches cash.
							Globals.message = "You have successfully defended your title.\nPlease check the multiplayer page for final scores.";
						}
						else if (www.text.Trim() == "RECLAIMEDTITLE")
						{
							Globals.message = "You have have reclaimed your championship title.\nPlease check the multiplayer page for final scores and your new title.";
						}
						else if (www.text.Trim() == "LOSTTITLE")
						{
							Globals.message = "You have lost your champion title.\nPlease check the multiplayer page for final scores.";
						}
						else if (www.text.Trim() == "FAILEDRECLAIMTITLE")
						{
							Globals.message = "You failed to reclaim your title.\nPlease check the multiplayer page for final scores.";
						}
						else if (www.text.Trim() == "NEWCHAMP")
						{
							Globals.message = "You have have defeated the champion and won his title.\nPlease check the multiplayer page for final scores and your new title.";
						}
						else if (www.text.Trim() == "WONVACANT")
						{
							Globals.message = "You have won a vacant title.\nPlease check the multiplayer page for final scores and your new title.";
						}
						else if (www.text.Trim() == "LOSTTITLEMATCH")
						{
							Globals.message = "You lost to the champion and did not win the title.\nPlease check the multiplayer page for final scores.";
						}
						else if (www.text.Trim() == "LOSTVACANT")
						{
							Globals.message = "You lost and did not win the vacant title.\nPlease check the multiplayer page for final scores.";
						}
						else if (www.text.Trim() == "SAVEDRANKEDWIN")
						{
							Globals.message = "You won this ranked challenge.\nPlease check the multiplayer page for final scores.";
						}
						else if (www.text.Trim() == "SAVEDRANKEDLOSS")
						{
							Globals.message = "You lost this ranked challenge.\nPlease check the multiplayer page for final scores.";
						}
						else if (www.text.Trim() == "SAVEDRANKEDTIE")
						{
							Globals.message = "This ranked challenge was a tie.\nPlease try again.";
						}
						else if (www.text.Trim() == "WIN")
						{
							Globals.message = "You won this challenge.\nPlease check the multiplayer page for final scores.";
						}
						else if (www.text.Trim() == "LOSS")
						{
							Globals.message = "You lost this challenge.\nPlease check the multiplayer page for final scores.";
						}
						else if (www.text.Trim() == "TIE")
						{
							Globals.message = "This game was a tie.\nPlease try again..";
						}
						else if (www.text.Trim() == "SAVEDSCORE")
						{
							Globals.message = "Your score has been recorded, but the other player has not hopped.\nPlease check the multiplayer page later to view the challenge results.";
						}
						else
						{
							// Any reply outside the known words is handled like a network failure.
							Globals.message = "Connection timed out.";
							Globals.started = 93.4f;
						}
						// Falls through to the shared reward code below, so a challenge match also
						// reaches the win counters and unlock logic.
						break;
					// Already finished; any further MoveNext just reports the end.
					case 1:
						return false;
				}
				// Game type 2 pays by score instead of by bet and always sets a reward tier.
				// Example: c1_maxheightd "40" with multiplier 5 gives finalcash 200; cash 1000
				// makes maxcash 1200, which is under 300000, so it is stored.
				if (Globals.gametype == 2)
				{
					// int.Parse throws a FormatException if the score text is not a plain integer,
					// which would end the coroutine here.
					finalcash = int.Parse(Globals.c1_maxheightd) * Globals.dancingmultiplier;
					// maxcash lives on the owner, so other code on that component can read the
					// projected total.
					self.maxcash = Globals.cash + finalcash;
					// The payout is applied and saved only when the new total stays under 300000;
					// otherwise cash is left unchanged, though yn is still raised below.
					if (self.maxcash < 300000)
					{
						Globals.cash = self.maxcash;
						Globals.usersavedata.cash = Globals.cash.ToString();
						// The balance is saved to User.xml before the login table is updated, so
						// both hold the same text.
						self.GetComponent<SaveGame>().Save("User.xml", Globals.usersavedata);
						Globals.logindata["cash"] = Globals.usersavedata.cash;
					}
					// The 20x multiplier raises yn to 2, the top tier that only unlocks quality-5
					// items.
					if (Globals.dancingmultiplier == 20)
					{
						yn += 1;
					}
					// Every type 2 game reaches at least tier 1.
					yn += 1;
				}
				else
				{
					// Projected total used only for the 300000 cap; the actual payout below
					// differs by case.
					self.maxcash = Globals.cash + int.Parse(Globals.betamount);
					// The player wins only with a strictly greater height; a tie counts as an AI
					// win.
					if (!(Globals.c1_maxheightc <= Globals.c2_maxheightc))
					{
						// Non-challenge wins pay out and set the reward tier; challenge wins only
						// update the streak counters.
						if (Globals.logindata["challenge"].ToString() != "1")
						{
							Globals.wins++;
							Globals.aiwins = 0;
							// A bet of "0" pays a fixed bonus that depends on which build is
							// running, counted from the cash stored in the login table. A build
							// whose identifier matches none of the three checks gets no bonus.
							if (!(Globals.betamount != "0"))
							{
								if (self.maxcash < 300000)
								{
									// The three identifier checks pay 1500, 1000 and 500, and
									// bucket records the same amount.
									if (Globals.bundleIdentifier == "com.NortaLio.LowriderCarGame" || Globals.bundleIdentifier == "com.NortaLio.LowriderCarGamePremium")
									{
										Globals.cash = int.Parse(Globals.logindata["cash"].ToString()) + 1500;
										Globals.bucket = 1500;
									}
									else if (Globals.bundleIdentifier == "com.NortaLio.LowriderCarGameDeluxe")
									{
										Globals.cash = int.Parse(Globals.logindata["cash"].ToString()) + 1000;
										Globals.bucket = 1000;
									}
									else if (Globals.bundleIdentifier == "com.NortaLio.LowriderCarGamePro")
									{
										Globals.cash = int.Parse(Globals.logindata["cash"].ToString()) + 500;
										Globals.bucket = 500;
									}
								}
							}
							else if (self.maxcash < 300000)
							{
								// A non-zero bet pays double the stake. Example: bet "250" with
								// cash 1000 gives maxcash 1250, under the cap, so cash becomes
								// 1500 and bucket 500.
								Globals.cash = Globals.cash + int.Parse(Globals.betamount) + int.Parse(Globals.betamount);
								Globals.bucket = int.Parse(Globals.betamount) + int.Parse(Globals.betamount);
							}
							// Written even when the cap blocked the payout, so the login table,
							// save data and User.xml always agree on the current cash.
							Globals.logindata["cash"] = Globals.cash.ToString();
							Globals.usersavedata.cash = Globals.cash.ToString();
							self.GetComponent<SaveGame>().Save("User.xml", Globals.usersavedata);
							// Any non-challenge win reaches tier 1, so unlocks can follow.
							yn += 1;
						}
						else
						{
							// Challenge wins keep the streak counters in step but earn no cash or
							// unlock tier here.
							Globals.wins++;
							Globals.aiwins = 0;
						}
					}
					else
					{
						// A loss or a tie extends the AI streak and resets the player's.
						Globals.aiwins++;
						Globals.wins = 0;
					}
				}
				// Unlocks are tried only when a reward tier was set and lvcheck holds one of 66,
				// 48, 56 or 42.
				if (yn != 0 && Globals.lvcheck == 66 || (yn != 0 && Globals.lvcheck == 48 || (yn != 0 && Globals.lvcheck == 56 || yn != 0 && Globals.lvcheck == 42)))
				{
					// Builds where fullmobile is not 1 skip the whole unlock process and only get
					// the Trial marker.
					if (Globals.fullmobile == 1)
					{
						// The template is passed to both load routes, whichever one runs.
						blankItems = new UnlockedItems();
						unlockedItems = null;
						// A saved UnlockedItems.xml under the data path takes priority. Without
						// one, the bundled resource is loaded and saved at once, so later runs
						// read the file.
						if (File.Exists(Path.Combine(Globals.DataPath, "UnlockedItems.xml")))
						{
							unlockedItems = self.GetComponent<SaveGame>().Loadunlockeditems("UnlockedItems.xml", blankItems);
						}
						else
						{
							// The resource load returns an object; Boo coercion converts it when
							// it is not already an UnlockedItems.
							object loaded = self.GetComponent<SaveGame>().LoadResource("data/UnlockedItems", blankItems);
							if (!(loaded is UnlockedItems))
							{
								loaded = RuntimeServices.Coerce(loaded, typeof(UnlockedItems));
							}
							unlockedItems = (UnlockedItems)loaded;
							self.GetComponent<SaveGame>().Save("UnlockedItems.xml", unlockedItems);
						}
						// Copies the list into the global dictionary keyed by position, which
						// ContainsValue below uses to skip items the player already has.
						self.i = 0;
						while (self.i < unlockedItems.Items.Count)
						{
							Globals.UnlockedItems[self.i] = unlockedItems.Items[self.i];
							self.i = self.i + 1;
						}
						// Reset here but only incremented while the catalogue is parsed, so it
						// stays 0 when the catalogue is already cached in allitems.
						Globals.totalitemsavailable = 0;
						// The catalogue is parsed only when allitems has no "items" entry; the
						// method clears it at the end, so in practice each run parses it again.
						if (RuntimeServices.EqualityOperator(Globals.allitems["items"], null))
						{
							itemsAsset = (TextAsset)Resources.Load("data/Items", typeof(TextAsset));
							// The text is read from memory through a StringReader, so the
							// XmlReader needs no file access.
							reader = XmlReader.Create(new StringReader(itemsAsset.text));
							first = 0;
							itemCount = 0;
							// ReadStartElement throws an XmlException if the elements are not in
							// the expected order, so each item must list itemid, name,
							// description, quality, type, carmodel, url, shop and price exactly in
							// that sequence.
							while (reader.Read())
							{
								// The first pass consumes the root Items element, which must be
								// the first element in the file.
								if (first == 0)
								{
									reader.ReadStartElement("Items");
									first = 1;
								}
								// Text and whitespace between items are skipped until the next
								// item element starts.
								if (!reader.IsStartElement("item"))
								{
									continue;
								}
								reader.ReadStartElement("item");
								reader.ReadStartElement("itemid");
								itemid = reader.ReadString();
								// The id is checked before it is stored, so a repeated id does not
								// raise the available-item count.
								if (!Globals.allitems.ContainsValue(itemid))
								{
									Globals.totalitemsavailable++;
								}
								// Integer keys hold ids by parse order and string keys hold the
								// fields of each id; an id that appears twice keeps the fields of
								// its last entry.
								Globals.allitems[itemCount] = itemid;
								reader.ReadEndElement();
								reader.ReadStartElement("name");
								Globals.allitems[(itemid + "-name")] = reader.ReadString();
								reader.ReadEndElement();
								reader.ReadStartElement("description");
								Globals.allitems[(itemid + "-description")] = reader.ReadString();
								reader.ReadEndElement();
								reader.ReadStartElement("quality");
								Globals.allitems[(itemid + "-quality")] = reader.ReadString();
								reader.ReadEndElement();
								reader.ReadStartElement("type");
								Globals.allitems[(itemid + "-type")] = reader.ReadString();
								reader.ReadEndElement();
								reader.ReadStartElement("carmodel");
								Globals.allitems[(itemid + "-carmodel")] = reader.ReadString();
								reader.ReadEndElement();
								reader.ReadStartElement("url");
								// The stored url has every ".jpg" removed, so "wheel.jpg" becomes
								// "wheel".
								Globals.allitems[(itemid + "-url")] = reader.ReadString().Replace(".jpg", string.Empty);
								reader.ReadEndElement();
								reader.ReadStartElement("shop");
								Globals.allitems[(itemid + "-shop")] = reader.ReadString();
								reader.ReadEndElement();
								reader.ReadStartElement("price");
								Globals.allitems[(itemid + "-price")] = reader.ReadString();
								reader.ReadEndElement();
								// Closes the item element before the next one is read.
								reader.ReadEndElement();
								itemCount++;
							}
							// The count is stored as a boxed int; the loops below read it back
							// with int.Parse on its text or by unboxing.
							Globals.allitems["items"] = itemCount;
							reader.Close();
						}
						// The number of unlocks allowed this game comes from the bet size: 5000 or
						// more gives 5, 3750 gives 4, 2500 gives 3, 1250 gives 2, anything lower
						// 1. Example: a bet of 3000 allows 3.
						amount = 0;
						if (int.Parse(Globals.betamount) >= 5000)
						{
							amount = 5;
						}
						else if (int.Parse(Globals.betamount) >= 3750)
						{
							amount = 4;
						}
						else if (int.Parse(Globals.betamount) >= 2500)
						{
							amount = 3;
						}
						else if (int.Parse(Globals.betamount) >= 1250)
						{
							amount = 2;
						}
						else
						{
							amount = 1;
						}
						// Fresh lists for this game; the unlocked names and qualities are keyed by
						// the order in which items were unlocked.
						Globals.unlockedtext = new Dictionary<int, string>();
						Globals.unlockedtype = new Dictionary<int, int>();
						// Makes as many random draws as the catalogue has entries, and the same
						// index may be drawn more than once.
						self.i = 0;
						while (self.i < int.Parse(Globals.allitems["items"].ToString()))
						{
							// The upper bound is excluded, so randitem is always a valid integer
							// key 0..count-1.
							randitem = UnityEngine.Random.Range(0, RuntimeServices.UnboxInt32(Globals.allitems["items"]));
							// Only draws whose item has a stored name count.
							if (!RuntimeServices.EqualityOperator(Globals.allitems[(Globals.allitems[randitem] + "-name")], null))
							{
								// Tier 2 keeps yn at 2 for every draw. Otherwise yn becomes the
								// percent chance for this item's quality, and since none of those
								// values is 2 the tier-2 path cannot start later in the loop.
								if (yn != 2)
								{
									// Quality 5 gives 10%, 4 gives 20%, 3 gives 30%, 2 gives 50%,
									// 1 gives 75%, 9 gives 0% (never unlocks), and any other
									// quality 10%.
									if (int.Parse(Globals.allitems[(Globals.allitems[randitem] + "-quality")].ToString()) == 5)
									{
										yn = 10;
									}
									else if (int.Parse(Globals.allitems[(Globals.allitems[randitem] + "-quality")].ToString()) == 4)
									{
										yn = 20;
									}
									else if (int.Parse(Globals.allitems[(Globals.allitems[randitem] + "-quality")].ToString()) == 3)
									{
										yn = 30;
									}
									else if (int.Parse(Globals.allitems[(Globals.allitems[randitem] + "-quality")].ToString()) == 2)
									{
										yn = 50;
									}
									else if (int.Parse(Globals.allitems[(Globals.allitems[randitem] + "-quality")].ToString()) == 1)
									{
										yn = 75;
									}
									else if (int.Parse(Globals.allitems[(Globals.allitems[randitem] + "-quality")].ToString()) == 9)
									{
										yn = 0;
									}
									else
									{
										yn = 10;
									}
								}
								// Items the player already owns are skipped, so one draw grants at
								// most one new unlock.
								if (!Globals.UnlockedItems.ContainsValue(Globals.allitems[randitem]))
								{
									// Tier 2 grants any quality-5 item drawn with no chance roll;
									// other qualities are passed over.
									if (yn == 2)
									{
										// A quality-5 draw ends the loop once amount has reached
										// zero.
										if (int.Parse(Globals.allitems[(Globals.allitems[randitem] + "-quality")].ToString()) == 5)
										{
											if (amount > 0)
											{
												// The id is coerced to string when it is stored as
												// another type.
												object itemId = Globals.allitems[randitem];
												if (!(itemId is string))
												{
													itemId = RuntimeServices.Coerce(itemId, typeof(string));
												}
												unlockedItems.Items.Add((string)itemId);
												object itemName = Globals.allitems[(Globals.allitems[randitem] + "-name")];
												if (!(itemName is string))
												{
													itemName = RuntimeServices.Coerce(itemName, typeof(string));
												}
												// The name goes under the next free index; unlike
												// the chance path, no quality is recorded in
												// unlockedtype.
												Globals.unlockedtext[Globals.unlockedtext.Count] = (string)itemName;
												self.GetComponent<SaveGame>().Save("UnlockedItems.xml", unlockedItems);
												// Rebuilds the global list from the saved list. This
												// loop reuses self.i, so the draw loop goes on from
												// Items.Count plus one after the increment at its
												// end.
												Globals.UnlockedItems.Clear();
												self.i = 0;
												while (self.i < unlockedItems.Items.Count)
												{
													Globals.UnlockedItems[self.i] = unlockedItems.Items[self.i];
													self.i = self.i + 1;
												}
												time = DateTime.Now.ToString("hh:mm:ss");
												date = DateTime.Now.ToString("MM/dd/yyyy");
												// Only the day and hour are stored on the sale list.
												day = DateTime.Now.Day;
												hour = DateTime.Now.Hour;
												// Shop starts at 0, so an id that fits none of the
												// ranges below still leads to a save under shop 0.
												shop = 0;
												// Shop choice: quality 0 with a non-zero id goes to
												// 4; ids below 81 to 1; 81–96 and 152–155 to 2;
												// 158–193 to 3; 97–157 without 152–155 to 0; 194–199
												// to 5. All but the first need a non-zero quality.
												if (!RuntimeServices.EqualityOperator(Globals.allitems[randitem], null))
												{
													if (int.Parse(Globals.allitems[(Globals.allitems[randitem] + "-quality")].ToString()) == 0)
													{
														if (int.Parse(Globals.allitems[randitem].ToString()) != 0)
														{
															shop = 4;
															if (File.Exists(Path.Combine(Globals.DataPath, RuntimeServices.op_Addition(RuntimeServices.op_Addition("SaleItems", shop), ".xml"))))
															{
																saleItems = new SaleItems();
																saleItems = self.GetComponent<SaveGame>().Loadsaleitems(RuntimeServices.op_Addition(RuntimeServices.op_Addition("SaleItems", shop), ".xml"), saleItems);
																saleItems.Day = day;
																saleItems.Hour = hour;
															}
															else
															{
																saleItems = new SaleItems();
																saleItems.Day = day;
																saleItems.Hour = hour;
															}
															object saleId = Globals.allitems[randitem];
															if (!(saleId is string))
															{
																saleId = RuntimeServices.Coerce(saleId, typeof(string));
															}
															saleItems.Items.Add((string)saleId);
														}
													}
													else if (int.Parse(Globals.allitems[randitem].ToString()) < 81 && int.Parse(Globals.allitems[(Globals.allitems[randitem] + "-quality")].ToString()) != 0)
													{
														// Each branch loads the shop's SaleItems file when
														// it exists or starts an empty list, then stamps it
														// and adds the id.
														shop = 1;
														if (File.Exists(Path.Combine(Globals.DataPath, RuntimeServices.op_Addition(RuntimeServices.op_Addition("SaleItems", shop), ".xml"))))
														{
															saleItems = new SaleItems();
															saleItems = self.GetComponent<SaveGame>().Loadsaleitems(RuntimeServices.op_Addition(RuntimeServices.op_Addition("SaleItems", shop), ".xml"), saleItems);
															saleItems.Day = day;
															saleItems.Hour = hour;
														}
														else
														{
															saleItems = new SaleItems();
															saleItems.Day = day;
															saleItems.Hour = hour;
														}
														object saleId = Globals.allitems[randitem];
														if (!(saleId is string))
														{
															saleId = RuntimeServices.Coerce(saleId, typeof(string));
														}
														saleItems.Items.Add((string)saleId);
													}
													else if (int.Parse(Globals.allitems[randitem].ToString()) >= 81 && int.Parse(Globals.allitems[randitem].ToString()) <= 96 && int.Parse(Globals.allitems[(Globals.allitems[randitem] + "-quality")].ToString()) != 0)
													{
														// Ids 81–96 share shop 2 with the 152–155 range
														// below.
														shop = 2;
														if (File.Exists(Path.Combine(Globals.DataPath, RuntimeServices.op_Addition(RuntimeServices.op_Addition("SaleItems", shop), ".xml"))))
														{
															saleItems = new SaleItems();
															saleItems = self.GetComponent<SaveGame>().Loadsaleitems(RuntimeServices.op_Addition(RuntimeServices.op_Addition("SaleItems", shop), ".xml"), saleItems);
															saleItems.Day = day;
															saleItems.Hour = hour;
														}
														else
														{
															saleItems = new SaleItems();
															saleItems.Day = day;
															saleItems.Hour = hour;
														}
														object saleId = Globals.allitems[randitem];
														if (!(saleId is string))
														{
															saleId = RuntimeServices.Coerce(saleId, typeof(string));
														}
														saleItems.Items.Add((string)saleId);
													}
													else if (int.Parse(Globals.allitems[randitem].ToString()) >= 152 && int.Parse(Globals.allitems[randitem].ToString()) <= 155 && int.Parse(Globals.allitems[(Globals.allitems[randitem] + "-quality")].ToString()) != 0)
													{
														// Checked before the 97–157 range, so ids 152–155
														// end up in shop 2.
														shop = 2;
														if (File.Exists(Path.Combine(Globals.DataPath, RuntimeServices.op_Addition(RuntimeServices.op_Addition("SaleItems", shop), ".xml"))))
														{
															saleItems = new SaleItems();
															saleItems = self.GetComponent<SaveGame>().Loadsaleitems(RuntimeServices.op_Addition(RuntimeServices.op_Addition("SaleItems", shop), ".xml"), saleItems);
															saleItems.Day = day;
															saleItems.Hour = hour;
														}
														else
														{
															saleItems = new SaleItems();
															saleItems.Day = day;
															saleItems.Hour = hour;
														}
														object saleId = Globals.allitems[randitem];
														if (!(saleId is string))
														{
															saleId = RuntimeServices.Coerce(saleId, typeof(string));
														}
														saleItems.Items.Add((string)saleId);
													}
													else if (int.Parse(Globals.allitems[randitem].ToString()) > 157 && int.Parse(Globals.allitems[randitem].ToString()) < 194 && int.Parse(Globals.allitems[(Globals.allitems[randitem] + "-quality")].ToString()) != 0)
													{
														// Bounds are exclusive, covering ids 158 to 193.
														shop = 3;
														if (File.Exists(Path.Combine(Globals.DataPath, RuntimeServices.op_Addition(RuntimeServices.op_Addition("SaleItems", shop), ".xml"))))
														{
															saleItems = new SaleItems();
															saleItems = self.GetComponent<SaveGame>().Loadsaleitems(RuntimeServices.op_Addition(RuntimeServices.op_Addition("SaleItems", shop), ".xml"), saleItems);
															saleItems.Day = day;
															saleItems.Hour = hour;
														}
														else
														{
															saleItems = new SaleItems();
															saleItems.Day = day;
															saleItems.Hour = hour;
														}
														object saleId = Globals.allitems[randitem];
														if (!(saleId is string))
														{
															saleId = RuntimeServices.Coerce(saleId, typeof(string));
														}
														saleItems.Items.Add((string)saleId);
													}
													else if (int.Parse(Globals.allitems[randitem].ToString()) >= 97 && int.Parse(Globals.allitems[randitem].ToString()) <= 157 && int.Parse(Globals.allitems[(Globals.allitems[randitem] + "-quality")].ToString()) != 0)
													{
														// Repeats the 152–155 exclusion, so only ids 97–151
														// and 156–157 reach shop 0 here.
														if (int.Parse(Globals.allitems[randitem].ToString()) < 152 || int.Parse(Globals.allitems[randitem].ToString()) > 155)
														{
															shop = 0;
															if (File.Exists(Path.Combine(Globals.DataPath, RuntimeServices.op_Addition(RuntimeServices.op_Addition("SaleItems", shop), ".xml"))))
															{
																saleItems = new SaleItems();
																saleItems = self.GetComponent<SaveGame>().Loadsaleitems(RuntimeServices.op_Addition(RuntimeServices.op_Addition("SaleItems", shop), ".xml"), saleItems);
																saleItems.Day = day;
																saleItems.Hour = hour;
															}
															else
															{
																saleItems = new SaleItems();
																saleItems.Day = day;
																saleItems.Hour = hour;
															}
															object saleId = Globals.allitems[randitem];
															if (!(saleId is string))
															{
																saleId = RuntimeServices.Coerce(saleId, typeof(string));
															}
															saleItems.Items.Add((string)saleId);
														}
													}
													else if (int.Parse(Globals.allitems[randitem].ToString()) >= 194 && int.Parse(Globals.allitems[randitem].ToString()) <= 199 && int.Parse(Globals.allitems[(Globals.allitems[randitem] + "-quality")].ToString()) != 0)
													{
														// Ids 194–199 go to shop 5.
														shop = 5;
														if (File.Exists(Path.Combine(Globals.DataPath, RuntimeServices.op_Addition(RuntimeServices.op_Addition("SaleItems", shop), ".xml"))))
														{
															saleItems = new SaleItems();
															saleItems = self.GetComponent<SaveGame>().Loadsaleitems(RuntimeServices.op_Addition(RuntimeServices.op_Addition("SaleItems", shop), ".xml"), saleItems);
															saleItems.Day = day;
															saleItems.Hour = hour;
														}
														else
														{
															saleItems = new SaleItems();
															saleItems.Day = day;
															saleItems.Hour = hour;
														}
														object saleId = Globals.allitems[randitem];
														if (!(saleId is string))
														{
															saleId = RuntimeServices.Coerce(saleId, typeof(string));
														}
														saleItems.Items.Add((string)saleId);
													}
												}
												// The sale list is saved under the chosen shop
												// number after the shop branches, and the unlock
												// then uses up one of the allowed count.
												self.GetComponent<SaveGame>().Save(RuntimeServices.op_Addition(RuntimeServices.op_Addition("SaleItems", shop), ".xml"), saleItems);
												amount--;
											}
											else
											{
												// Once the allowance is used up, the shared index is
												// set to 4000; with the increment below, the draw
												// loop ends for any catalogue of 4001 entries or
												// fewer.
												self.i = 4000;
											}
										}
									}
									else if (UnityEngine.Random.Range(0, 100) < yn)
									{
										// The chance path unlocks when Range(0,100) is below yn.
										// Example: quality 2 sets yn to 50, so rolls 0–49 unlock,
										// half the time.
										if (amount > 0)
										{
											object itemId = Globals.allitems[randitem];
											if (!(itemId is string))
											{
												itemId = RuntimeServices.Coerce(itemId, typeof(string));
											}
											unlockedItems.Items.Add((string)itemId);
											object itemName = Globals.allitems[(Globals.allitems[randitem] + "-name")];
											if (!(itemName is string))
											{
												itemName = RuntimeServices.Coerce(itemName, typeof(string));
											}
											// Name and quality go under the same index, so
											// unlockedtext[n] and unlockedtype[n] describe the
											// same item.
											Globals.unlockedtext[Globals.unlockedtext.Count] = (string)itemName;
											// The quality is parsed from the cached catalogue
											// text; a non-numeric value would throw here.
											Globals.unlockedtype[Globals.unlockedtype.Count] = int.Parse(Globals.allitems[(Globals.allitems[randitem] + "-quality")].ToString());
											self.GetComponent<SaveGame>().Save("UnlockedItems.xml", unlockedItems);
											Globals.UnlockedItems.Clear();
											self.i = 0;
											while (self.i < unlockedItems.Items.Count)
											{
												Globals.UnlockedItems[self.i] = unlockedItems.Items[self.i];
												self.i = self.i + 1;
											}
											time = DateTime.Now.ToString("hh:mm:ss");
											date = DateTime.Now.ToString("MM/dd/yyyy");
											day = DateTime.Now.Day;
											hour = DateTime.Now.Hour;
											shop = 0;
											// Same shop choice as in the tier-2 path: 0 quality to
											// 4, below 81 to 1, 81–96 and 152–155 to 2, 158–193 to
											// 3, 97–157 to 0, 194–199 to 5.
											if (!RuntimeServices.EqualityOperator(Globals.allitems[randitem], null))
											{
												if (int.Parse(Globals.allitems[(Globals.allitems[randitem] + "-quality")].ToString()) == 0)
												{
													if (int.Parse(Globals.allitems[randitem].ToString()) != 0)
													{
														shop = 4;
														if (File.Exists(Path.Combine(Globals.DataPath, RuntimeServices.op_Addition(RuntimeServices.op_Addition("SaleItems", shop), ".xml"))))
														{
															saleItems = new SaleItems();
															saleItems = self.GetComponent<SaveGame>().Loadsaleitems(RuntimeServices.op_Addition(RuntimeServices.op_Addition("SaleItems", shop), ".xml"), saleItems);
															saleItems.Day = day;
															saleItems.Hour = hour;
														}
														else
														{
															saleItems = new SaleItems();
															saleItems.Day = day;
															saleItems.Hour = hour;
														}
														object saleId = Globals.allitems[randitem];
														if (!(saleId is string))
														{
															saleId = RuntimeServices.Coerce(saleId, typeof(string));
														}
														saleItems.Items.Add((string)saleId);
													}
												}
												else if (int.Parse(Globals.allitems[randitem].ToString()) < 81 && int.Parse(Globals.allitems[(Globals.allitems[randitem] + "-quality")].ToString()) != 0)
												{
													shop = 1;
													if (File.Exists(Path.Combine(Globals.DataPath, RuntimeServices.op_Addition(RuntimeServices.op_Addition("SaleItems", shop), ".xml"))))
													{
														saleItems = new SaleItems();
														saleItems = self.GetComponent<SaveGame>().Loadsaleitems(RuntimeServices.op_Addition(RuntimeServices.op_Addition("SaleItems", shop), ".xml"), saleItems);
														saleItems.Day = day;
														saleItems.Hour = hour;
													}
													else
													{
														saleItems = new SaleItems();
														saleItems.Day = day;
														saleItems.Hour = hour;
													}
													object saleId = Globals.allitems[randitem];
													if (!(saleId is string))
													{
														saleId = RuntimeServices.Coerce(saleId, typeof(string));
													}
													saleItems.Items.Add((string)saleId);
												}
												else if (int.Parse(Globals.allitems[randitem].ToString()) >= 81 && int.Parse(Globals.allitems[randitem].ToString()) <= 96 && int.Parse(Globals.allitems[(Globals.allitems[randitem] + "-quality")].ToString()) != 0)
												{
													shop = 2;
													if (File.Exists(Path.Combine(Globals.DataPath, RuntimeServices.op_Addition(RuntimeServices.op_Addition("SaleItems", shop), ".xml"))))
													{
														saleItems = new SaleItems();
														saleItems = self.GetComponent<SaveGame>().Loadsaleitems(RuntimeServices.op_Addition(RuntimeServices.op_Addition("SaleItems", shop), ".xml"), saleItems);
														saleItems.Day = day;
														saleItems.Hour = hour;
													}
													else
													{
														saleItems = new SaleItems();
														saleItems.Day = day;
														saleItems.Hour = hour;
													}
													object saleId = Globals.allitems[randitem];
													if (!(saleId is string))
													{
														saleId = RuntimeServices.Coerce(saleId, typeof(string));
													}
													saleItems.Items.Add((string)saleId);
												}
												else if (int.Parse(Globals.allitems[randitem].ToString()) >= 152 && int.Parse(Globals.allitems[randitem].ToString()) <= 155 && int.Parse(Globals.allitems[(Globals.allitems[randitem] + "-quality")].ToString()) != 0)
												{
													shop = 2;
													if (File.Exists(Path.Combine(Globals.DataPath, RuntimeServices.op_Addition(RuntimeServices.op_Addition("SaleItems", shop), ".xml"))))
													{
														saleItems = new SaleItems();
														saleItems = self.GetComponent<SaveGame>().Loadsaleitems(RuntimeServices.op_Addition(RuntimeServices.op_Addition("SaleItems", shop), ".xml"), saleItems);
														saleItems.Day = day;
														saleItems.Hour = hour;
													}
													else
													{
														saleItems = new SaleItems();
														saleItems.Day = day;
														saleItems.Hour = hour;
													}
													object saleId = Globals.allitems[randitem];
													if (!(saleId is string))
													{
														saleId = RuntimeServices.Coerce(saleId, typeof(string));
													}
													saleItems.Items.Add((string)saleId);
												}
												else if (int.Parse(Globals.allitems[randitem].ToString()) > 157 && int.Parse(Globals.allitems[randitem].ToString()) < 194 && int.Parse(Globals.allitems[(Globals.allitems[randitem] + "-quality")].ToString()) != 0)
												{
													shop = 3;
													if (File.Exists(Path.Combine(Globals.DataPath, RuntimeServices.op_Addition(RuntimeServices.op_Addition("SaleItems", shop), ".xml"))))
													{
														saleItems = new SaleItems();
														saleItems = self.GetComponent<SaveGame>().Loadsaleitems(RuntimeServices.op_Addition(RuntimeServices.op_Addition("SaleItems", shop), ".xml"), saleItems);
														saleItems.Day = day;
														saleItems.Hour = hour;
													}
													else
													{
														saleItems = new SaleItems();
														saleItems.Day = day;
														saleItems.Hour = hour;
													}
													object saleId = Globals.allitems[randitem];
													if (!(saleId is string))
													{
														saleId = RuntimeServices.Coerce(saleId, typeof(string));
													}
													saleItems.Items.Add((string)saleId);
												}
												else if (int.Parse(Globals.allitems[randitem].ToString()) >= 97 && int.Parse(Globals.allitems[randitem].ToString()) <= 157 && int.Parse(Globals.allitems[(Globals.allitems[randitem] + "-quality")].ToString()) != 0)
												{
													if (int.Parse(Globals.allitems[randitem].ToString()) < 152 || int.Parse(Globals.allitems[randitem].ToString()) > 155)
													{
														shop = 0;
														if (File.Exists(Path.Combine(Globals.DataPath, RuntimeServices.op_Addition(RuntimeServices.op_Addition("SaleItems", shop), ".xml"))))
														{
															saleItems = new SaleItems();
															saleItems = self.GetComponent<SaveGame>().Loadsaleitems(RuntimeServices.op_Addition(RuntimeServices.op_Addition("SaleItems", shop), ".xml"), saleItems);
															saleItems.Day = day;
															saleItems.Hour = hour;
														}
														else
														{
															saleItems = new SaleItems();
															saleItems.Day = day;
															saleItems.Hour = hour;
														}
														object saleId = Globals.allitems[randitem];
														if (!(saleId is string))
														{
															saleId = RuntimeServices.Coerce(saleId, typeof(string));
														}
														saleItems.Items.Add((string)saleId);
													}
												}
												else if (int.Parse(Globals.allitems[randitem].ToString()) >= 194 && int.Parse(Globals.allitems[randitem].ToString()) <= 199 && int.Parse(Globals.allitems[(Globals.allitems[randitem] + "-quality")].ToString()) != 0)
												{
													shop = 5;
													if (File.Exists(Path.Combine(Globals.DataPath, RuntimeServices.op_Addition(RuntimeServices.op_Addition("SaleItems", shop), ".xml"))))
													{
														saleItems = new SaleItems();
														saleItems = self.GetComponent<SaveGame>().Loadsaleitems(RuntimeServices.op_Addition(RuntimeServices.op_Addition("SaleItems", shop), ".xml"), saleItems);
														saleItems.Day = day;
														saleItems.Hour = hour;
													}
													else
													{
														saleItems = new SaleItems();
														saleItems.Day = day;
														saleItems.Hour = hour;
													}
													object saleId = Globals.allitems[randitem];
													if (!(saleId is string))
													{
														saleId = RuntimeServices.Coerce(saleId, typeof(string));
													}
													saleItems.Items.Add((string)saleId);
												}
											}
											// The shop number picked above names the SaleItems
											// file written here.
											self.GetComponent<SaveGame>().Save(RuntimeServices.op_Addition(RuntimeServices.op_Addition("SaleItems", shop), ".xml"), saleItems);
											amount--;
										}
										else
										{
											// Stops further draws once no unlocks remain; the
											// printed line reports only that the allowance is
											// spent.
											self.i = 4000;
											print("Done with unlocks");
										}
									}
								}
							}
							// Advances the draw counter; after an unlock it continues from the
							// index left by the rebuild loop.
							self.i = self.i + 1;
						}
						// Counts distinct numeric ids over every catalogue index, so a repeated id
						// is counted once.
						distinctItems = new Dictionary<int, int>();
						self.i = 0;
						while (self.i < int.Parse(Globals.allitems["items"].ToString()))
						{
							object currentId = Globals.allitems[self.i];
							if (!(currentId is string))
							{
								currentId = RuntimeServices.Coerce(currentId, typeof(string));
							}
							// int.Parse throws if an id is not numeric, so every catalogue id must
							// be an integer.
							if (!distinctItems.ContainsValue(int.Parse((string)currentId)))
							{
								object addedId = Globals.allitems[self.i];
								if (!(addedId is string))
								{
									addedId = RuntimeServices.Coerce(addedId, typeof(string));
								}
								distinctItems.Add(self.i, int.Parse((string)addedId));
							}
							self.i = self.i + 1;
						}
						// Both counts are only printed for diagnosis; the comparison below uses
						// the same values.
						print("User has " + Globals.UnlockedItems.Count + " unlocked.");
						print("The game has a total of " + distinctItems.Count + " items.");
						// Equal counts mean the player owns every distinct item; entry 0 is then
						// replaced by "Complete", overwriting the first unlocked name if there was
						// one.
						if (Globals.UnlockedItems.Count == distinctItems.Count)
						{
							// Consumers of unlockedtext can read entry 0 to tell this case from a
							// normal list of names.
							Globals.unlockedtext[0] = "Complete";
						}
					}
					else
					{
						// Written into whichever unlockedtext dictionary already exists, because
						// this path does not create a new one.
						Globals.unlockedtext[0] = "Trial";
					}
				}
				// Empties the catalogue cache so the next run rebuilds it from the resource.
				Globals.allitems.Clear();
				// The "items" key is set back to null because the parse check above tests it for
				// null.
				Globals.allitems["items"] = null;
				// Sets the state to 1 so a later MoveNext returns false, and this call also
				// reports that the coroutine is done.
				YieldDefault(1);
				return false;
			}
		}
	}
}
