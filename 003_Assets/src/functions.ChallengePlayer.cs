/*
 * Sends a challenge against another listed player to the game server and applies the reply.
 * ChallengePlayerGenerator keeps the list index v, the suspension type and the owning functions
 * component. Each GetEnumerator call builds a new ChallengePlayerEnumerator, whose MoveNext runs
 * as a Unity coroutine in two steps. The first step loads the player's challenge car, posts an
 * encrypted form and waits on WaitForWWW; the second reads the reply when the coroutine resumes.
 * Results go out through shared static state: Globals.message and Globals.started, plus
 * Globals.challengelist, loaddata, logindata, carnum and carmodel for the race that follows.
 * PullHighscoresGenerator has the same generator and enumerator shape around the functions
 * instance.
 */
using UnityEngine;
using System;
using System.Collections;
using System.IO;
using System.Collections.Generic;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityScript.Lang;

public partial class functions : UnityEngine.MonoBehaviour
{
	internal sealed partial class ChallengePlayerGenerator : GenericGenerator<Coroutine>
	{
		/// <summary>
		/// Index suffix into Globals.userlist, appended to "user", "carclass" and "carid" to pick
		/// the challenged player's entries. For example, v = 3 reads userlist["user3"],
		/// userlist["carclass3"] and userlist["carid3"].
		/// </summary>
		internal object v;
		/// <summary>
		/// Suspension type. It is sent as the "sus" field and, after a complete reply, is stored as
		/// logindata["c_rsuspension"].
		/// </summary>
		internal object sustype;
		/// <summary>
		/// Component whose members the enumerator uses: encryptString, the decrypt helpers,
		/// WaitForWWW, loadcar, preparereloadgame, StartCoroutine and the field i.
		/// </summary>
		internal functions self;
		/// <summary>
		/// Only stores the arguments. No request is made until an enumerator is created and
		/// advanced.
		/// </summary>
		public ChallengePlayerGenerator(object v, object sustype, functions self_)
		{
			this.v = v;
			this.sustype = sustype;
			self = self_;
		}
		public override System.Collections.Generic.IEnumerator<Coroutine> GetEnumerator()
		{
			// Returns a new enumerator on every call, so each enumeration starts in state 0 with
			// its own form and response fields.
			return new ChallengePlayerEnumerator(v, sustype, self);
		}
		internal sealed partial class ChallengePlayerEnumerator : GenericGeneratorEnumerator<Coroutine>, System.Collections.IEnumerator
		{
			/// <summary>
			/// These fields hold values that must survive the yield in MoveNext: the url, form and
			/// WWW built in state 0, and the split reply parsed in state 2.
			/// </summary>
			internal string url;
			internal WWWForm form;
			internal int fieldOrder;
			internal WWW www;
			internal string[] pairs;
			internal string[] pair;
			internal object v;
			internal object sustype;
			internal functions self;
			public ChallengePlayerEnumerator(object v, object sustype, functions self_)
			{
				this.v = v;
				this.sustype = sustype;
				self = self_;
			}
			/// <summary>
			/// State machine. State 0 builds and sends the request, state 2 handles the reply after
			/// the wait, and state 1 is the finished state; any other state also returns false.
			/// </summary>
			public override bool MoveNext()
			{
				switch (_state)
				{
				case 0:
					// Marks the request as in progress and clears any earlier message; every
					// failure path below sets 93.4f instead.
					Globals.started = 93.1f;
					Globals.message = string.Empty;
					url = string.Empty;
					// iOS players post to the ios endpoint; every other platform uses the ouya
					// path on the same domain.
					if (Application.platform == RuntimePlatform.IPhonePlayer)
					{
						url = "https://" + Globals.domain + "/mobile/ios/challengeplayer.php";
					}
					else
					{
						url = "https://" + Globals.domain + "/mobile/ouya/challengeplayer.php";
					}
					form = new WWWForm();
					// This is the one field added in plain text, before the encrypted fields and
					// outside the random ordering.
					form.AddField("challengeplayer", "1");

					// Range(int,int) excludes the maximum, so fieldOrder runs from 0 to 99 and
					// each of the four branches below covers 25 values; for example, 37 selects
					// the second order. All four branches add the same 24 named fields and the
					// same optional textures, only in a different sequence.
					fieldOrder = UnityEngine.Random.Range(0, 100);
					// Class 1 loads the save named by logindata["spcar"] and class 2 the save
					// named by "dpcar"; int.Parse throws if the entry is not an integer. For any
					// other class, or when the file is absent, tempcarsavedata keeps whatever it
					// held before, and those values are sent.
					if (int.Parse(Globals.userlist["carclass" + v]) == 1)
					{
						if (File.Exists(Path.Combine(Globals.DataPath, "Car" + Globals.logindata["spcar"] + ".xml")))
						{
							// Loadcar receives the current tempcarsavedata, and its return value
							// replaces it.
							Globals.tempcarsavedata = self.GetComponent<global::SaveGame>().Loadcar("Car" + Globals.logindata["spcar"] + ".xml", Globals.tempcarsavedata);
						}
					}
					else if (int.Parse(Globals.userlist["carclass" + v]) == 2)
					{
						if (File.Exists(Path.Combine(Globals.DataPath, "Car" + Globals.logindata["dpcar"] + ".xml")))
						{
							Globals.tempcarsavedata = self.GetComponent<global::SaveGame>().Loadcar("Car" + Globals.logindata["dpcar"] + ".xml", Globals.tempcarsavedata);
						}
					}
					if ((fieldOrder < 25))
					{
						// Every name and value passes through encryptString with 0 as the second
						// argument, so the field names sent are the encrypted forms, not these
						// literals.
						form.AddField(self.encryptString("sus", 0), self.encryptString((sustype).ToString(), 0));
						form.AddField(self.encryptString("username", 0), self.encryptString(Globals.logindata["username"].ToString(), 0));
						form.AddField(self.encryptString("password", 0), self.encryptString(Globals.logindata["password"].ToString(), 0));
						form.AddField(self.encryptString("ranked", 0), self.encryptString(Globals.logindata["ranked"].ToString(), 0));
						form.AddField(self.encryptString("version", 0), self.encryptString(((string)RuntimeServices.Coerce(Globals.version, typeof(string))), 0));
						form.AddField(self.encryptString("carname", 0), self.encryptString(Globals.tempcarsavedata.name.ToString(), 0));
						form.AddField(self.encryptString("carmodel", 0), self.encryptString(Globals.tempcarsavedata.c1_carmodel.ToString(), 0));
						form.AddField(self.encryptString("carclass", 0), self.encryptString(Globals.tempcarsavedata.c1_carclass.ToString(), 0));
						form.AddField(self.encryptString("carupgrades", 0), self.encryptString(Globals.tempcarsavedata.c1_carupgrades.ToString(), 0));
						form.AddField(self.encryptString("carcolors", 0), self.encryptString(Globals.tempcarsavedata.c1_carcolors.ToString(), 0));
						form.AddField(self.encryptString("challengeuser", 0), self.encryptString(Globals.userlist["user" + v].ToString(), 0));
						form.AddField(self.encryptString("challengecarclass", 0), self.encryptString(Globals.userlist["carclass" + v].ToString(), 0));
						form.AddField(self.encryptString("challengecarid", 0), self.encryptString(Globals.userlist["carid" + v].ToString(), 0));
						form.AddField(self.encryptString("color1", 0), self.encryptString(Globals.tempcarsavedata.c1_color1.ToString(), 0));
						form.AddField(self.encryptString("carid", 0), self.encryptString(Globals.tempcarsavedata.c1_carid.ToString(), 0));
						form.AddField(self.encryptString("color2", 0), self.encryptString(Globals.tempcarsavedata.c1_color2.ToString(), 0));
						form.AddField(self.encryptString("color3", 0), self.encryptString(Globals.tempcarsavedata.c1_color3.ToString(), 0));
						form.AddField(self.encryptString("rategame", 0), self.encryptString(Globals.logindata["rategame"].ToString(), 0));
						form.AddField(self.encryptString("pirata", 0), self.encryptString(Globals.logindata["pirata"].ToString(), 0));
						form.AddField(self.encryptString("color4", 0), self.encryptString(Globals.tempcarsavedata.c1_color4.ToString(), 0));
						form.AddField(self.encryptString("color5", 0), self.encryptString(Globals.tempcarsavedata.c1_color5.ToString(), 0));
						form.AddField(self.encryptString("color6", 0), self.encryptString(Globals.tempcarsavedata.c1_color6.ToString(), 0));
						form.AddField(self.encryptString("color7", 0), self.encryptString(Globals.tempcarsavedata.c1_color7.ToString(), 0));

						// Texture uploads are optional. A mural missing from wwwtextures is left
						// out, and any mural present is PNG-encoded and added as a binary part
						// under an encrypted name.
						if (functions.wwwtextures.ContainsKey("mural1_1"))
						{
							form.AddBinaryData(self.encryptString("cartexture1", 0), functions.wwwtextures["mural1_1"].EncodeToPNG());
						}
						if (functions.wwwtextures.ContainsKey("mural2_1"))
						{
							form.AddBinaryData(self.encryptString("cartexture2", 0), functions.wwwtextures["mural2_1"].EncodeToPNG());
						}

						form.AddField(self.encryptString("plaque", 0), self.encryptString(Globals.tempcarsavedata.c1_plaque.ToString(), 0));
					}
					else if ((fieldOrder < 50))
					{
						// Second order, for fieldOrder 25 to 49. cartexture1 comes mid-form, after
						// color4, and cartexture2 comes just before plaque.
						form.AddField(self.encryptString("username", 0), self.encryptString(Globals.logindata["username"].ToString(), 0));
						form.AddField(self.encryptString("color1", 0), self.encryptString(Globals.tempcarsavedata.c1_color1.ToString(), 0));
						form.AddField(self.encryptString("color2", 0), self.encryptString(Globals.tempcarsavedata.c1_color2.ToString(), 0));
						form.AddField(self.encryptString("version", 0), self.encryptString(((string)RuntimeServices.Coerce(Globals.version, typeof(string))), 0));
						form.AddField(self.encryptString("color3", 0), self.encryptString(Globals.tempcarsavedata.c1_color3.ToString(), 0));
						form.AddField(self.encryptString("challengeuser", 0), self.encryptString(Globals.userlist["user" + v].ToString(), 0));
						form.AddField(self.encryptString("challengecarclass", 0), self.encryptString(Globals.userlist["carclass" + v].ToString(), 0));
						form.AddField(self.encryptString("sus", 0), self.encryptString((sustype).ToString(), 0));
						form.AddField(self.encryptString("rategame", 0), self.encryptString(Globals.logindata["rategame"].ToString(), 0));
						form.AddField(self.encryptString("pirata", 0), self.encryptString(Globals.logindata["pirata"].ToString(), 0));
						form.AddField(self.encryptString("challengecarid", 0), self.encryptString(Globals.userlist["carid" + v].ToString(), 0));
						form.AddField(self.encryptString("ranked", 0), self.encryptString(Globals.logindata["ranked"].ToString(), 0));
						form.AddField(self.encryptString("carid", 0), self.encryptString(Globals.tempcarsavedata.c1_carid.ToString(), 0));
						form.AddField(self.encryptString("color4", 0), self.encryptString(Globals.tempcarsavedata.c1_color4.ToString(), 0));

						if (functions.wwwtextures.ContainsKey("mural1_1"))
						{
							form.AddBinaryData(self.encryptString("cartexture1", 0), functions.wwwtextures["mural1_1"].EncodeToPNG());
						}

						form.AddField(self.encryptString("carname", 0), self.encryptString(Globals.tempcarsavedata.name.ToString(), 0));
						form.AddField(self.encryptString("color6", 0), self.encryptString(Globals.tempcarsavedata.c1_color6.ToString(), 0));
						form.AddField(self.encryptString("carmodel", 0), self.encryptString(Globals.tempcarsavedata.c1_carmodel.ToString(), 0));
						form.AddField(self.encryptString("carclass", 0), self.encryptString(Globals.tempcarsavedata.c1_carclass.ToString(), 0));
						form.AddField(self.encryptString("password", 0), self.encryptString(Globals.logindata["password"].ToString(), 0));
						form.AddField(self.encryptString("color5", 0), self.encryptString(Globals.tempcarsavedata.c1_color5.ToString(), 0));
						form.AddField(self.encryptString("carupgrades", 0), self.encryptString(Globals.tempcarsavedata.c1_carupgrades.ToString(), 0));
						form.AddField(self.encryptString("carcolors", 0), self.encryptString(Globals.tempcarsavedata.c1_carcolors.ToString(), 0));
						form.AddField(self.encryptString("color7", 0), self.encryptString(Globals.tempcarsavedata.c1_color7.ToString(), 0));

						if (functions.wwwtextures.ContainsKey("mural2_1"))
						{
							form.AddBinaryData(self.encryptString("cartexture2", 0), functions.wwwtextures["mural2_1"].EncodeToPNG());
						}

						form.AddField(self.encryptString("plaque", 0), self.encryptString(Globals.tempcarsavedata.c1_plaque.ToString(), 0));
					}
					else if ((fieldOrder < 75))
					{
						// Third order, for fieldOrder 50 to 74. Both textures come early, and
						// username is the last field.
						form.AddField(self.encryptString("carcolors", 0), self.encryptString(Globals.tempcarsavedata.c1_carcolors.ToString(), 0));
						form.AddField(self.encryptString("color1", 0), self.encryptString(Globals.tempcarsavedata.c1_color1.ToString(), 0));
						form.AddField(self.encryptString("color5", 0), self.encryptString(Globals.tempcarsavedata.c1_color5.ToString(), 0));

						if (functions.wwwtextures.ContainsKey("mural1_1"))
						{
							form.AddBinaryData(self.encryptString("cartexture1", 0), functions.wwwtextures["mural1_1"].EncodeToPNG());
						}

						form.AddField(self.encryptString("carupgrades", 0), self.encryptString(Globals.tempcarsavedata.c1_carupgrades.ToString(), 0));

						if (functions.wwwtextures.ContainsKey("mural2_1"))
						{
							form.AddBinaryData(self.encryptString("cartexture2", 0), functions.wwwtextures["mural2_1"].EncodeToPNG());
						}

						form.AddField(self.encryptString("plaque", 0), self.encryptString(Globals.tempcarsavedata.c1_plaque.ToString(), 0));
						form.AddField(self.encryptString("color2", 0), self.encryptString(Globals.tempcarsavedata.c1_color2.ToString(), 0));
						form.AddField(self.encryptString("color3", 0), self.encryptString(Globals.tempcarsavedata.c1_color3.ToString(), 0));
						form.AddField(self.encryptString("rategame", 0), self.encryptString(Globals.logindata["rategame"].ToString(), 0));
						form.AddField(self.encryptString("pirata", 0), self.encryptString(Globals.logindata["pirata"].ToString(), 0));
						form.AddField(self.encryptString("ranked", 0), self.encryptString(Globals.logindata["ranked"].ToString(), 0));
						form.AddField(self.encryptString("sus", 0), self.encryptString((sustype).ToString(), 0));
						form.AddField(self.encryptString("color7", 0), self.encryptString(Globals.tempcarsavedata.c1_color7.ToString(), 0));
						form.AddField(self.encryptString("carid", 0), self.encryptString(Globals.tempcarsavedata.c1_carid.ToString(), 0));
						form.AddField(self.encryptString("color4", 0), self.encryptString(Globals.tempcarsavedata.c1_color4.ToString(), 0));
						form.AddField(self.encryptString("carmodel", 0), self.encryptString(Globals.tempcarsavedata.c1_carmodel.ToString(), 0));
						form.AddField(self.encryptString("challengeuser", 0), self.encryptString(Globals.userlist["user" + v].ToString(), 0));
						form.AddField(self.encryptString("challengecarclass", 0), self.encryptString(Globals.userlist["carclass" + v].ToString(), 0));
						form.AddField(self.encryptString("challengecarid", 0), self.encryptString(Globals.userlist["carid" + v].ToString(), 0));
						form.AddField(self.encryptString("color6", 0), self.encryptString(Globals.tempcarsavedata.c1_color6.ToString(), 0));
						form.AddField(self.encryptString("carclass", 0), self.encryptString(Globals.tempcarsavedata.c1_carclass.ToString(), 0));
						form.AddField(self.encryptString("version", 0), self.encryptString(((string)RuntimeServices.Coerce(Globals.version, typeof(string))), 0));
						form.AddField(self.encryptString("carname", 0), self.encryptString(Globals.tempcarsavedata.name.ToString(), 0));
						form.AddField(self.encryptString("password", 0), self.encryptString(Globals.logindata["password"].ToString(), 0));
						form.AddField(self.encryptString("username", 0), self.encryptString(Globals.logindata["username"].ToString(), 0));
					}
					else
					{
						// Fourth order, for fieldOrder 75 to 99. cartexture1 follows version, and
						// cartexture2 comes last, after username.
						form.AddField(self.encryptString("password", 0), self.encryptString(Globals.logindata["password"].ToString(), 0));
						form.AddField(self.encryptString("color2", 0), self.encryptString(Globals.tempcarsavedata.c1_color2.ToString(), 0));
						form.AddField(self.encryptString("color3", 0), self.encryptString(Globals.tempcarsavedata.c1_color3.ToString(), 0));
						form.AddField(self.encryptString("color4", 0), self.encryptString(Globals.tempcarsavedata.c1_color4.ToString(), 0));
						form.AddField(self.encryptString("version", 0), self.encryptString(((string)RuntimeServices.Coerce(Globals.version, typeof(string))), 0));

						if (functions.wwwtextures.ContainsKey("mural1_1"))
						{
							form.AddBinaryData(self.encryptString("cartexture1", 0), functions.wwwtextures["mural1_1"].EncodeToPNG());
						}

						form.AddField(self.encryptString("color1", 0), self.encryptString(Globals.tempcarsavedata.c1_color1.ToString(), 0));
						form.AddField(self.encryptString("color5", 0), self.encryptString(Globals.tempcarsavedata.c1_color5.ToString(), 0));
						form.AddField(self.encryptString("sus", 0), self.encryptString((sustype).ToString(), 0));
						form.AddField(self.encryptString("plaque", 0), self.encryptString(Globals.tempcarsavedata.c1_plaque.ToString(), 0));
						form.AddField(self.encryptString("carid", 0), self.encryptString(Globals.tempcarsavedata.c1_carid.ToString(), 0));
						form.AddField(self.encryptString("rategame", 0), self.encryptString(Globals.logindata["rategame"].ToString(), 0));
						form.AddField(self.encryptString("pirata", 0), self.encryptString(Globals.logindata["pirata"].ToString(), 0));
						form.AddField(self.encryptString("ranked", 0), self.encryptString(Globals.logindata["ranked"].ToString(), 0));
						form.AddField(self.encryptString("color6", 0), self.encryptString(Globals.tempcarsavedata.c1_color6.ToString(), 0));
						form.AddField(self.encryptString("carname", 0), self.encryptString(Globals.tempcarsavedata.name.ToString(), 0));
						form.AddField(self.encryptString("carmodel", 0), self.encryptString(Globals.tempcarsavedata.c1_carmodel.ToString(), 0));
						form.AddField(self.encryptString("carclass", 0), self.encryptString(Globals.tempcarsavedata.c1_carclass.ToString(), 0));
						form.AddField(self.encryptString("carupgrades", 0), self.encryptString(Globals.tempcarsavedata.c1_carupgrades.ToString(), 0));
						form.AddField(self.encryptString("carcolors", 0), self.encryptString(Globals.tempcarsavedata.c1_carcolors.ToString(), 0));
						form.AddField(self.encryptString("color7", 0), self.encryptString(Globals.tempcarsavedata.c1_color7.ToString(), 0));
						form.AddField(self.encryptString("challengeuser", 0), self.encryptString(Globals.userlist["user" + v].ToString(), 0));
						form.AddField(self.encryptString("challengecarclass", 0), self.encryptString(Globals.userlist["carclass" + v].ToString(), 0));
						form.AddField(self.encryptString("challengecarid", 0), self.encryptString(Globals.userlist["carid" + v].ToString(), 0));
						form.AddField(self.encryptString("username", 0), self.encryptString(Globals.logindata["username"].ToString(), 0));

						if (functions.wwwtextures.ContainsKey("mural2_1"))
						{
							form.AddBinaryData(self.encryptString("cartexture2", 0), functions.wwwtextures["mural2_1"].EncodeToPNG());
						}
					}
					
					// Passing a form makes WWW send a POST carrying the fields and binary parts
					// built above.
					www = new WWW(url, form);
					
					// Yield sets the next state to 2 and hands Unity the coroutine started for
					// WaitForWWW with 60f. MoveNext therefore resumes only after that coroutine
					// ends.
					return Yield(2, self.StartCoroutine(self.WaitForWWW(www, 60f)));
				case 2:
					// A non-empty error and an unfinished request both end with the same timeout
					// message. Only a finished request with no error reaches the reply checks.
					if (!(string.IsNullOrEmpty(www.error)))
					{
						Globals.message = "Connection Time Out.";
						Globals.started = 93.4f;
					}
					else if (!(www.isDone))
					{
						Globals.message = "Connection Time Out.";
						Globals.started = 93.4f;
					}
					else
					{
						// The codes are substring tests checked in this order, so when a reply
						// holds several, only the earliest listed one is shown. USERCARCHANGED
						// contains CARCHANGED and is tested first, which keeps the two cases
						// apart.
						if ((www.text.Contains("MaxChallenges1")))
						{
							Globals.message = "You already have the maximum amount of challenges which is 10.\nAny challenges older than 1 week will be automatically deleted.";
							Globals.started = 93.4f;
						}
						else if ((www.text.Contains("MaxChallenges2")))
						{
							Globals.message = "This user has too many challenges.\nPlease challenge another user or wait until he has a challenge available.";
							Globals.started = 93.4f;
						}
						else if ((www.text.Contains("CHAMPDECLINED")))
						{
							Globals.message = "The champion has declined your challenge 2 times in the last 7 days.\nPlease challenge another user or wait until you can challenge this user again.";
							Globals.started = 93.4f;
						}
						else if ((www.text.Contains("USERCARCHANGED")))
						{
							Globals.message = "Fatal error with your challenge car for this class.\nPlease update try updating your challenge car.";
							Globals.started = 93.4f;
						}
						else if ((www.text.Contains("FATALCLASS")))
						{
							Globals.message = "Your car is no longer in this class.\nPlease update your pump assignments or pick a new challenge car for this class.";
							Globals.started = 93.4f;
						}
						else if ((www.text.Contains("CARCHANGED")))
						{
							Globals.message = "This users challenge car has changed.\nPlease go back and challenge another car.";
							Globals.started = 93.4f;
						}
						else if ((www.text.Contains("NOCARFORTHISCLASS")))
						{
							Globals.message = "You do not have a car for this class.";
							Globals.started = 93.4f;
						}
						else if ((www.text.Contains("NOTELIGIBLE")))
						{
							Globals.message = "You must have won your last 5 hops to\nchallenge the champion in this Class/Suspension.";
							Globals.started = 93.4f;
						}
						else if ((www.text.Contains("CHAMPIONSHIPPENDING")))
						{
							Globals.message = "There is already a challenge for this Class/Suspension.\nPlease wait until its done and challenge the winner.";
							Globals.started = 93.4f;
						}
						else if ((www.text.Contains("NOTENOUGHCHALLENGERS")))
						{
							Globals.message = "You met the championship requirements of 5 wins in a row, but\nthe wins must be with 3 or more players.";
							Globals.started = 93.4f;
						}
						else if (((www.text.Contains(";")) && (www.text.Contains("="))))
						{
							// Entry 0 is skipped because the loop starts at 1. For example,
							// "ok;complete=1;cid=7" gives challengelist["complete"] = "1" and
							// challengelist["cid"] = "7", and "ok" is ignored.
							pairs = www.text.Split(new char[]{';'});
							// i is a field on the functions component, so this loop shares its
							// counter with any other code that uses self.i.
							self.i = 1;
							while ((self.i < UnityScript.Lang.Extensions.get_length(pairs)))
							{
								pair = pairs[self.i].Split(new char[]{'='});
								// A later pair overwrites an earlier one with the same key. Only
								// the text between the first and second '=' is kept, and TrimEnd
								// with an empty array strips trailing white space.
								Globals.challengelist[pair[0]] = pair[1].TrimEnd((new char[]{}));
								self.i = self.i + 1;
							}
							// Throws if the reply has no "complete" key or its value is not an
							// integer. Any integer other than 1 leads to Fatal Error 1.
							if (int.Parse(Globals.challengelist["complete"].ToString()) == 1)
							{
								// The two car strings are decoded in two passes, decryptSiteString
								// first and decryptString second. Each second pass works on the
								// output of the first, so the order matters.
								Globals.challengelist["c2_carcolors"] = self.decryptSiteString(Globals.challengelist["c2_carcolors"]);
								Globals.challengelist["c2_carupgrades"] = self.decryptSiteString(Globals.challengelist["c2_carupgrades"]);
								Globals.challengelist["c2_carcolors"] = self.decryptString(Globals.challengelist["c2_carcolors"]);
								Globals.challengelist["c2_carupgrades"] = self.decryptString(Globals.challengelist["c2_carupgrades"]);
								// The opponent's car details are then copied from challengelist
								// into loaddata under the same c2_ keys.
								Globals.logindata["c_rsuspension"] = (sustype).ToString();
								Globals.loaddata["c2_carmodel"] = Globals.challengelist["c2_carmodel"];
								Globals.loaddata["c2_carclass"] = Globals.challengelist["c2_carclass"];
								Globals.loaddata["c2_carcolors"] = Globals.challengelist["c2_carcolors"];
								Globals.loaddata["c2_carupgrades"] = Globals.challengelist["c2_carupgrades"];
								Globals.loaddata["c2_color1"] = Globals.challengelist["c2_color1"];
								Globals.loaddata["c2_color2"] = Globals.challengelist["c2_color2"];
								Globals.loaddata["c2_color3"] = Globals.challengelist["c2_color3"];
								Globals.loaddata["c2_color4"] = Globals.challengelist["c2_color4"];
								Globals.loaddata["c2_color5"] = Globals.challengelist["c2_color5"];
								Globals.loaddata["c2_color6"] = Globals.challengelist["c2_color6"];
								Globals.loaddata["c2_color7"] = Globals.challengelist["c2_color7"];
								Globals.loaddata["c2_plaque"] = Globals.challengelist["c2_plaque"];
								// Restores '=' from the "*^*" sequence. A raw '=' in the texture
								// data would not survive parsing, because each pair is split on
								// '=' and only pair[1] is kept.
								Globals.challengelist["c2_cartexture1"] = Globals.challengelist["c2_cartexture1"].Replace("*^*", "=");
								Globals.challengelist["c2_cartexture2"] = Globals.challengelist["c2_cartexture2"].Replace("*^*", "=");
								Globals.loaddata["c2_cartexture1"] = Globals.challengelist["c2_cartexture1"];
								Globals.loaddata["c2_cartexture2"] = Globals.challengelist["c2_cartexture2"];
								// Flags the next session as a challenge and records the challenge
								// id taken from the reply.
								Globals.logindata["challenge"] = "1";
								Globals.logindata["cid"] = Globals.challengelist["cid"];
								// This is started before carnum and carmodel are set below. A
								// Unity coroutine runs at once up to its first yield, so anything
								// preparereloadgame reads before then sees the earlier values.
								self.StartCoroutine(self.preparereloadgame());
								// Picks the same save slot that was used to build the form. For
								// any other class, carnum keeps its previous value, and carmodel
								// is then read for that value.
								if (int.Parse(Globals.userlist["carclass" + v]) == 1)
								{
									Globals.carnum = Globals.logindata["spcar"];
								}
								else if (int.Parse(Globals.userlist["carclass" + v]) == 2)
								{
									Globals.carnum = Globals.logindata["dpcar"];
								}
								Globals.carmodel = Globals.logindata["carmodel_" + Globals.carnum];
								// The title cases are tested in order and only set a message and
								// 93.45f; challengelist stays filled and loadcar is not started.
								// "eligible" is tested first, so it wins when vacanttitle or
								// championship are also set.
								if (Globals.challengelist["eligible"] == "1")
								{
									Globals.message = "You are currently eligible to win the title in this Class/Suspension, but this\n user does not deserve a title shot. Keep challenging\n and beating other users until you find another eligible opponent for the title.";
									Globals.started = 93.45f;
								}
								else if (Globals.challengelist["vacanttitle"] == "1")
								{
									Globals.message = "Congratulations you have met the requirements to challenge for the title in this Class/Suspension.\n This challenge will be for the vacant title.";
									Globals.started = 93.45f;
								}
								else if (Globals.challengelist["championship"] != "0")
								{
									Globals.message = "Congratulations you have met the requirements to challenge for the title in this Class/Suspension.\n This challenge will be for the title in this Class/Suspension.";
									Globals.started = 93.45f;
								}
								else
								{
									// The plain case goes straight on: started becomes 4,
									// loadcar(1) begins, and challengelist is emptied after that
									// coroutine has been started.
									Globals.started = 4;
									self.StartCoroutine(self.loadcar(1));
									Globals.challengelist.Clear();
								}
							}
							else
							{
								// Reached when the reply parsed but "complete" was not 1.
								Globals.message = "Fatal Error 1.";
								Globals.started = 93.4f;
							}
						}
						else
						{
							// Reached when the reply carries none of the codes and is not in
							// key=value form.
							Globals.message = "Fatal Error 2.";
							Globals.started = 93.4f;
						}
					}
					
					// YieldDefault(1) moves to the finished state, and return false ends the
					// coroutine. A later MoveNext lands in case 1 and stops again.
					YieldDefault(1);
					return false;
				case 1:
					return false;
				}
				return false;
			}
		}

	}

	[Serializable]
	internal sealed partial class PullHighscoresGenerator : GenericGenerator<Coroutine>
	{
		/// <summary>
		/// Owning functions component, stored here and passed on to each enumerator.
		/// </summary>
		internal functions self;
		public PullHighscoresGenerator(functions self_)
		{
			self = self_;
		}
		public override System.Collections.Generic.IEnumerator<Coroutine> GetEnumerator()
		{
			// Each enumeration gets a new enumerator holding the same component.
			return new PullHighscoresEnumerator(self);
		}
		[Serializable]
		internal sealed partial class PullHighscoresEnumerator : GenericGeneratorEnumerator<Coroutine>, System.Collections.IEnumerator
		{
			/// <summary>
			/// Request state kept across yields: the URL, form, WWW and split reply, in the same
			/// layout as the challenge enumerator.
			/// </summary>
			internal string url;
			internal WWWForm form;
			internal WWW www;
			internal string[] pairs;
			internal string[] pair;
			internal functions self;
			public PullHighscoresEnumerator(functions self_)
			{
				self = self_;
			}
		}

	}

}
