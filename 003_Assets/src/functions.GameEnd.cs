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
		internal functions zj;
		public GameEndGenerator(functions self_)
		{
			zj = self_;
		}
		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return new GameEndEnumerator(zj);
		}
		internal sealed partial class GameEndEnumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, IEnumerator
		{
			internal int yn;
			internal string yo;
			internal WWWForm yp;
			internal int yq;
			internal WWW yr;
			internal int ys;
			internal UnlockedItems yt;
			internal UnlockedItems yu;
			internal TextAsset yv;
			internal XmlReader yw;
			internal int yx;
			internal int yy;
			internal string yz;
			internal int za;
			internal int zb;
			internal string zc;
			internal string zd;
			internal int ze;
			internal int zf;
			internal int zg;
			internal SaleItems zh;
			internal Dictionary<int, int> zi;
			internal functions zj;
			public GameEndEnumerator(functions self_)
			{
				zj = self_;
			}
			public override bool MoveNext()
			{
				switch (_state)
				{
					default:
						yn = 0;
						if (Globals.logindata[(object)"challenge"].ToString() == "1")
						{
							yo = string.Empty;
							if (Application.platform == RuntimePlatform.IPhonePlayer)
							{
								yo = RuntimeServices.op_Addition(RuntimeServices.op_Addition("https://", Globals.domain), "/mobile/ios/savechallenge.php");
							}
							else
							{
								yo = RuntimeServices.op_Addition(RuntimeServices.op_Addition("https://", Globals.domain), "/mobile/ouya/savechallenge.php");
							}
							yp = new WWWForm();
							yp.AddField("savechallenge", "1");
							yq = UnityEngine.Random.Range(0, 100);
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
							if (yq < 25)
							{
								yp.AddField(zj.encryptString("username", 0), zj.encryptString(Globals.logindata[(object)"username"].ToString(), 0));
								yp.AddField(zj.encryptString("password", 0), zj.encryptString(Globals.logindata[(object)"password"].ToString(), 0));
								yp.AddField(zj.encryptString("score", 0), zj.encryptString(Globals.c1_maxheightc.ToString(), 0));
								yp.AddField(zj.encryptString("version", 0), zj.encryptString(Globals.version.ToString(), 0));
								yp.AddField(zj.encryptString("cid", 0), zj.encryptString(Globals.logindata[(object)"cid"].ToString(), 0));
								yp.AddField(zj.encryptString("rategame", 0), zj.encryptString(Globals.logindata[(object)"rategame"].ToString(), 0));
								yp.AddField(zj.encryptString("pirata", 0), zj.encryptString(Globals.logindata[(object)"pirata"].ToString(), 0));
								yp.AddField(zj.encryptString("carid", 0), zj.encryptString(Globals.loaddata[(object)"c1_carid"].ToString(), 0));
								yp.AddField(zj.encryptString("carname", 0), zj.encryptString(Globals.loaddata[(object)"name"].ToString(), 0));
								yp.AddField(zj.encryptString("carmodel", 0), zj.encryptString(Globals.loaddata[(object)"c1_carmodel"].ToString(), 0));
								yp.AddField(zj.encryptString("carclass", 0), zj.encryptString(Globals.loaddata[(object)"c1_carclass"].ToString(), 0));
								yp.AddField(zj.encryptString("carupgrades", 0), zj.encryptString(zj.encryptString(Globals.loaddata[(object)"c1_carupgrades"].ToString(), 1).ToString(), 0));
								yp.AddField(zj.encryptString("carcolors", 0), zj.encryptString(Globals.loaddata[(object)"c1_carcolors"].ToString(), 0));
								yp.AddField(zj.encryptString("color1", 0), zj.encryptString(Globals.loaddata[(object)"c1_color1"].ToString(), 0));
								yp.AddField(zj.encryptString("color2", 0), zj.encryptString(Globals.loaddata[(object)"c1_color2"].ToString(), 0));
								yp.AddField(zj.encryptString("color3", 0), zj.encryptString(Globals.loaddata[(object)"c1_color3"].ToString(), 0));
								yp.AddField(zj.encryptString("color4", 0), zj.encryptString(Globals.loaddata[(object)"c1_color4"].ToString(), 0));
								yp.AddField(zj.encryptString("color5", 0), zj.encryptString(Globals.loaddata[(object)"c1_color5"].ToString(), 0));
								yp.AddField(zj.encryptString("color6", 0), zj.encryptString(Globals.loaddata[(object)"c1_color6"].ToString(), 0));
								yp.AddField(zj.encryptString("color7", 0), zj.encryptString(Globals.loaddata[(object)"c1_color7"].ToString(), 0));
								yp.AddField(zj.encryptString("cartexture1", 0), zj.encryptString(Globals.loaddata[(object)"c1_cartexture1"].ToString(), 0));
								yp.AddField(zj.encryptString("cartexture2", 0), zj.encryptString(Globals.loaddata[(object)"c1_cartexture2"].ToString(), 0));
								yp.AddField(zj.encryptString("plaque", 0), zj.encryptString(Globals.loaddata[(object)"c1_plaque"].ToString(), 0));
							}
							else if (yq < 50)
							{
								yp.AddField(zj.encryptString("password", 0), zj.encryptString(Globals.logindata[(object)"password"].ToString(), 0));
								yp.AddField(zj.encryptString("version", 0), zj.encryptString(Globals.version.ToString(), 0));
								yp.AddField(zj.encryptString("score", 0), zj.encryptString(Globals.c1_maxheightc.ToString(), 0));
								yp.AddField(zj.encryptString("carname", 0), zj.encryptString(Globals.loaddata[(object)"name"].ToString(), 0));
								yp.AddField(zj.encryptString("carmodel", 0), zj.encryptString(Globals.loaddata[(object)"c1_carmodel"].ToString(), 0));
								yp.AddField(zj.encryptString("carclass", 0), zj.encryptString(Globals.loaddata[(object)"c1_carclass"].ToString(), 0));
								yp.AddField(zj.encryptString("carupgrades", 0), zj.encryptString(zj.encryptString(Globals.loaddata[(object)"c1_carupgrades"].ToString(), 1).ToString(), 0));
								yp.AddField(zj.encryptString("carcolors", 0), zj.encryptString(Globals.loaddata[(object)"c1_carcolors"].ToString(), 0));
								yp.AddField(zj.encryptString("color1", 0), zj.encryptString(Globals.loaddata[(object)"c1_color1"].ToString(), 0));
								yp.AddField(zj.encryptString("color2", 0), zj.encryptString(Globals.loaddata[(object)"c1_color2"].ToString(), 0));
								yp.AddField(zj.encryptString("color3", 0), zj.encryptString(Globals.loaddata[(object)"c1_color3"].ToString(), 0));
								yp.AddField(zj.encryptString("rategame", 0), zj.encryptString(Globals.logindata[(object)"rategame"].ToString(), 0));
								yp.AddField(zj.encryptString("pirata", 0), zj.encryptString(Globals.logindata[(object)"pirata"].ToString(), 0));
								yp.AddField(zj.encryptString("color4", 0), zj.encryptString(Globals.loaddata[(object)"c1_color4"].ToString(), 0));
								yp.AddField(zj.encryptString("color5", 0), zj.encryptString(Globals.loaddata[(object)"c1_color5"].ToString(), 0));
								yp.AddField(zj.encryptString("color6", 0), zj.encryptString(Globals.loaddata[(object)"c1_color6"].ToString(), 0));
								yp.AddField(zj.encryptString("color7", 0), zj.encryptString(Globals.loaddata[(object)"c1_color7"].ToString(), 0));
								yp.AddField(zj.encryptString("cartexture1", 0), zj.encryptString(Globals.loaddata[(object)"c1_cartexture1"].ToString(), 0));
								yp.AddField(zj.encryptString("cartexture2", 0), zj.encryptString(Globals.loaddata[(object)"c1_cartexture2"].ToString(), 0));
								yp.AddField(zj.encryptString("plaque", 0), zj.encryptString(Globals.loaddata[(object)"c1_plaque"].ToString(), 0));
								yp.AddField(zj.encryptString("carid", 0), zj.encryptString(Globals.loaddata[(object)"c1_carid"].ToString(), 0));
								yp.AddField(zj.encryptString("cid", 0), zj.encryptString(Globals.logindata[(object)"cid"].ToString(), 0));
								yp.AddField(zj.encryptString("username", 0), zj.encryptString(Globals.logindata[(object)"username"].ToString(), 0));
							}
							else if (yq < 75)
							{
								yp.AddField(zj.encryptString("cid", 0), zj.encryptString(Globals.logindata[(object)"cid"].ToString(), 0));
								yp.AddField(zj.encryptString("username", 0), zj.encryptString(Globals.logindata[(object)"username"].ToString(), 0));
								yp.AddField(zj.encryptString("version", 0), zj.encryptString(Globals.version.ToString(), 0));
								yp.AddField(zj.encryptString("carname", 0), zj.encryptString(Globals.loaddata[(object)"name"].ToString(), 0));
								yp.AddField(zj.encryptString("carmodel", 0), zj.encryptString(Globals.loaddata[(object)"c1_carmodel"].ToString(), 0));
								yp.AddField(zj.encryptString("carclass", 0), zj.encryptString(Globals.loaddata[(object)"c1_carclass"].ToString(), 0));
								yp.AddField(zj.encryptString("carupgrades", 0), zj.encryptString(zj.encryptString(Globals.loaddata[(object)"c1_carupgrades"].ToString(), 1).ToString(), 0));
								yp.AddField(zj.encryptString("carcolors", 0), zj.encryptString(Globals.loaddata[(object)"c1_carcolors"].ToString(), 0));
								yp.AddField(zj.encryptString("color1", 0), zj.encryptString(Globals.loaddata[(object)"c1_color1"].ToString(), 0));
								yp.AddField(zj.encryptString("color2", 0), zj.encryptString(Globals.loaddata[(object)"c1_color2"].ToString(), 0));
								yp.AddField(zj.encryptString("color3", 0), zj.encryptString(Globals.loaddata[(object)"c1_color3"].ToString(), 0));
								yp.AddField(zj.encryptString("rategame", 0), zj.encryptString(Globals.logindata[(object)"rategame"].ToString(), 0));
								yp.AddField(zj.encryptString("pirata", 0), zj.encryptString(Globals.logindata[(object)"pirata"].ToString(), 0));
								yp.AddField(zj.encryptString("color4", 0), zj.encryptString(Globals.loaddata[(object)"c1_color4"].ToString(), 0));
								yp.AddField(zj.encryptString("color5", 0), zj.encryptString(Globals.loaddata[(object)"c1_color5"].ToString(), 0));
								yp.AddField(zj.encryptString("color6", 0), zj.encryptString(Globals.loaddata[(object)"c1_color6"].ToString(), 0));
								yp.AddField(zj.encryptString("color7", 0), zj.encryptString(Globals.loaddata[(object)"c1_color7"].ToString(), 0));
								yp.AddField(zj.encryptString("cartexture1", 0), zj.encryptString(Globals.loaddata[(object)"c1_cartexture1"].ToString(), 0));
								yp.AddField(zj.encryptString("cartexture2", 0), zj.encryptString(Globals.loaddata[(object)"c1_cartexture2"].ToString(), 0));
								yp.AddField(zj.encryptString("plaque", 0), zj.encryptString(Globals.loaddata[(object)"c1_plaque"].ToString(), 0));
								yp.AddField(zj.encryptString("score", 0), zj.encryptString(Globals.c1_maxheightc.ToString(), 0));
								yp.AddField(zj.encryptString("carid", 0), zj.encryptString(Globals.loaddata[(object)"c1_carid"].ToString(), 0));
								yp.AddField(zj.encryptString("password", 0), zj.encryptString(Globals.logindata[(object)"password"].ToString(), 0));
							}
							else
							{
								yp.AddField(zj.encryptString("password", 0), zj.encryptString(Globals.logindata[(object)"password"].ToString(), 0));
								yp.AddField(zj.encryptString("carid", 0), zj.encryptString(Globals.loaddata[(object)"c1_carid"].ToString(), 0));
								yp.AddField(zj.encryptString("carname", 0), zj.encryptString(Globals.loaddata[(object)"name"].ToString(), 0));
								yp.AddField(zj.encryptString("carmodel", 0), zj.encryptString(Globals.loaddata[(object)"c1_carmodel"].ToString(), 0));
								yp.AddField(zj.encryptString("carclass", 0), zj.encryptString(Globals.loaddata[(object)"c1_carclass"].ToString(), 0));
								yp.AddField(zj.encryptString("carupgrades", 0), zj.encryptString(zj.encryptString(Globals.loaddata[(object)"c1_carupgrades"].ToString(), 1).ToString(), 0));
								yp.AddField(zj.encryptString("carcolors", 0), zj.encryptString(Globals.loaddata[(object)"c1_carcolors"].ToString(), 0));
								yp.AddField(zj.encryptString("color1", 0), zj.encryptString(Globals.loaddata[(object)"c1_color1"].ToString(), 0));
								yp.AddField(zj.encryptString("color2", 0), zj.encryptString(Globals.loaddata[(object)"c1_color2"].ToString(), 0));
								yp.AddField(zj.encryptString("color3", 0), zj.encryptString(Globals.loaddata[(object)"c1_color3"].ToString(), 0));
								yp.AddField(zj.encryptString("rategame", 0), zj.encryptString(Globals.logindata[(object)"rategame"].ToString(), 0));
								yp.AddField(zj.encryptString("pirata", 0), zj.encryptString(Globals.logindata[(object)"pirata"].ToString(), 0));
								yp.AddField(zj.encryptString("color4", 0), zj.encryptString(Globals.loaddata[(object)"c1_color4"].ToString(), 0));
								yp.AddField(zj.encryptString("color5", 0), zj.encryptString(Globals.loaddata[(object)"c1_color5"].ToString(), 0));
								yp.AddField(zj.encryptString("color6", 0), zj.encryptString(Globals.loaddata[(object)"c1_color6"].ToString(), 0));
								yp.AddField(zj.encryptString("color7", 0), zj.encryptString(Globals.loaddata[(object)"c1_color7"].ToString(), 0));
								yp.AddField(zj.encryptString("cartexture1", 0), zj.encryptString(Globals.loaddata[(object)"c1_cartexture1"].ToString(), 0));
								yp.AddField(zj.encryptString("cartexture2", 0), zj.encryptString(Globals.loaddata[(object)"c1_cartexture2"].ToString(), 0));
								yp.AddField(zj.encryptString("plaque", 0), zj.encryptString(Globals.loaddata[(object)"c1_plaque"].ToString(), 0));
								yp.AddField(zj.encryptString("cid", 0), zj.encryptString(Globals.logindata[(object)"cid"].ToString(), 0));
								yp.AddField(zj.encryptString("version", 0), zj.encryptString(Globals.version.ToString(), 0));
								yp.AddField(zj.encryptString("username", 0), zj.encryptString(Globals.logindata[(object)"username"].ToString(), 0));
								yp.AddField(zj.encryptString("score", 0), zj.encryptString(Globals.c1_maxheightc.ToString(), 0));
							}
							Globals.message = "Loading Results...";
							yr = new WWW(yo, yp);
							return Yield(2, zj.StartCoroutine_Auto(zj.WaitForWWW(yr, 60f)));
						}
						break;
					case 2:
						if (!string.IsNullOrEmpty(yr.error))
						{
							Globals.message = "Connection timed out.";
							Globals.started = 93.4f;
						}
						else if (!yr.isDone)
						{
							Globals.message = "Connection timed out.";
							Globals.started = 93.4f;
						}
						else if (yr.text.Trim() == "DEFENDED")
						{
							Globals.message = "You have successfully defended your title.\nPlease check the multiplayer page for final scores.";
						}
						else if (yr.text.Trim() == "RECLAIMEDTITLE")
						{
							Globals.message = "You have have reclaimed your championship title.\nPlease check the multiplayer page for final scores and your new title.";
						}
						else if (yr.text.Trim() == "LOSTTITLE")
						{
							Globals.message = "You have lost your champion title.\nPlease check the multiplayer page for final scores.";
						}
						else if (yr.text.Trim() == "FAILEDRECLAIMTITLE")
						{
							Globals.message = "You failed to reclaim your title.\nPlease check the multiplayer page for final scores.";
						}
						else if (yr.text.Trim() == "NEWCHAMP")
						{
							Globals.message = "You have have defeated the champion and won his title.\nPlease check the multiplayer page for final scores and your new title.";
						}
						else if (yr.text.Trim() == "WONVACANT")
						{
							Globals.message = "You have won a vacant title.\nPlease check the multiplayer page for final scores and your new title.";
						}
						else if (yr.text.Trim() == "LOSTTITLEMATCH")
						{
							Globals.message = "You lost to the champion and did not win the title.\nPlease check the multiplayer page for final scores.";
						}
						else if (yr.text.Trim() == "LOSTVACANT")
						{
							Globals.message = "You lost and did not win the vacant title.\nPlease check the multiplayer page for final scores.";
						}
						else if (yr.text.Trim() == "SAVEDRANKEDWIN")
						{
							Globals.message = "You won this ranked challenge.\nPlease check the multiplayer page for final scores.";
						}
						else if (yr.text.Trim() == "SAVEDRANKEDLOSS")
						{
							Globals.message = "You lost this ranked challenge.\nPlease check the multiplayer page for final scores.";
						}
						else if (yr.text.Trim() == "SAVEDRANKEDTIE")
						{
							Globals.message = "This ranked challenge was a tie.\nPlease try again.";
						}
						else if (yr.text.Trim() == "WIN")
						{
							Globals.message = "You won this challenge.\nPlease check the multiplayer page for final scores.";
						}
						else if (yr.text.Trim() == "LOSS")
						{
							Globals.message = "You lost this challenge.\nPlease check the multiplayer page for final scores.";
						}
						else if (yr.text.Trim() == "TIE")
						{
							Globals.message = "This game was a tie.\nPlease try again..";
						}
						else if (yr.text.Trim() == "SAVEDSCORE")
						{
							Globals.message = "Your score has been recorded, but the other player has not hopped.\nPlease check the multiplayer page later to view the challenge results.";
						}
						else
						{
							Globals.message = "Connection timed out.";
							Globals.started = 93.4f;
						}
						break;
					case 1:
						return false;
				}
				if (Globals.gametype == 2)
				{
					ys = int.Parse(Globals.c1_maxheightd) * Globals.dancingmultiplier;
					zj.maxcash = Globals.cash + ys;
					if (zj.maxcash < 300000)
					{
						Globals.cash = zj.maxcash;
						Globals.usersavedata.cash = Globals.cash.ToString();
						zj.GetComponent<SaveGame>().Save("User.xml", Globals.usersavedata);
						Globals.logindata[(object)"cash"] = Globals.usersavedata.cash;
					}
					if (Globals.dancingmultiplier == 20)
					{
						yn += 1;
					}
					yn += 1;
				}
				else
				{
					zj.maxcash = Globals.cash + int.Parse(Globals.betamount);
					if (!(Globals.c1_maxheightc <= Globals.c2_maxheightc))
					{
						if (Globals.logindata[(object)"challenge"].ToString() != "1")
						{
							Globals.wins++;
							Globals.aiwins = 0;
							if (!(Globals.betamount != "0"))
							{
								if (zj.maxcash < 300000)
								{
									if (Globals.bundleIdentifier == "com.NortaLio.LowriderCarGame" || Globals.bundleIdentifier == "com.NortaLio.LowriderCarGamePremium")
									{
										Globals.cash = int.Parse(Globals.logindata[(object)"cash"].ToString()) + 1500;
										Globals.bucket = 1500;
									}
									else if (Globals.bundleIdentifier == "com.NortaLio.LowriderCarGameDeluxe")
									{
										Globals.cash = int.Parse(Globals.logindata[(object)"cash"].ToString()) + 1000;
										Globals.bucket = 1000;
									}
									else if (Globals.bundleIdentifier == "com.NortaLio.LowriderCarGamePro")
									{
										Globals.cash = int.Parse(Globals.logindata[(object)"cash"].ToString()) + 500;
										Globals.bucket = 500;
									}
								}
							}
							else if (zj.maxcash < 300000)
							{
								Globals.cash = Globals.cash + int.Parse(Globals.betamount) + int.Parse(Globals.betamount);
								Globals.bucket = int.Parse(Globals.betamount) + int.Parse(Globals.betamount);
							}
							Globals.logindata[(object)"cash"] = Globals.cash.ToString();
							Globals.usersavedata.cash = Globals.cash.ToString();
							zj.GetComponent<SaveGame>().Save("User.xml", Globals.usersavedata);
							yn += 1;
						}
						else
						{
							Globals.wins++;
							Globals.aiwins = 0;
						}
					}
					else
					{
						Globals.aiwins++;
						Globals.wins = 0;
					}
				}
				if (yn != 0 && Globals.lvcheck == 66 || (yn != 0 && Globals.lvcheck == 48 || (yn != 0 && Globals.lvcheck == 56 || yn != 0 && Globals.lvcheck == 42)))
				{
					if (Globals.fullmobile == 1)
					{
						yt = new UnlockedItems();
						yu = null;
						if (File.Exists(Path.Combine(Globals.DataPath, "UnlockedItems.xml")))
						{
							yu = zj.GetComponent<SaveGame>().Loadunlockeditems((object)"UnlockedItems.xml", yt);
						}
						else
						{
							object loaded = zj.GetComponent<SaveGame>().LoadResource((object)"data/UnlockedItems", (object)yt);
							if (!(loaded is UnlockedItems))
							{
								loaded = RuntimeServices.Coerce(loaded, typeof(UnlockedItems));
							}
							yu = (UnlockedItems)loaded;
							zj.GetComponent<SaveGame>().Save("UnlockedItems.xml", yu);
						}
						zj.i = 0;
						while (zj.i < yu.Items.Count)
						{
							Globals.UnlockedItems[(object)zj.i] = yu.Items[zj.i];
							zj.i = zj.i + 1;
						}
						Globals.totalitemsavailable = 0;
						if (RuntimeServices.EqualityOperator(Globals.allitems[(object)"items"], (object)null))
						{
							yv = (TextAsset)Resources.Load("data/Items", typeof(TextAsset));
							yw = XmlReader.Create(new StringReader(yv.text));
							yx = 0;
							yy = 0;
							while (yw.Read())
							{
								if (yx == 0)
								{
									yw.ReadStartElement("Items");
									yx = 1;
								}
								if (!yw.IsStartElement("item"))
								{
									continue;
								}
								yw.ReadStartElement("item");
								yw.ReadStartElement("itemid");
								yz = yw.ReadString();
								if (!Globals.allitems.ContainsValue(yz))
								{
									Globals.totalitemsavailable++;
								}
								Globals.allitems[(object)yy] = yz;
								yw.ReadEndElement();
								yw.ReadStartElement("name");
								Globals.allitems[(object)(yz + "-name")] = yw.ReadString();
								yw.ReadEndElement();
								yw.ReadStartElement("description");
								Globals.allitems[(object)(yz + "-description")] = yw.ReadString();
								yw.ReadEndElement();
								yw.ReadStartElement("quality");
								Globals.allitems[(object)(yz + "-quality")] = yw.ReadString();
								yw.ReadEndElement();
								yw.ReadStartElement("type");
								Globals.allitems[(object)(yz + "-type")] = yw.ReadString();
								yw.ReadEndElement();
								yw.ReadStartElement("carmodel");
								Globals.allitems[(object)(yz + "-carmodel")] = yw.ReadString();
								yw.ReadEndElement();
								yw.ReadStartElement("url");
								Globals.allitems[(object)(yz + "-url")] = yw.ReadString().Replace(".jpg", string.Empty);
								yw.ReadEndElement();
								yw.ReadStartElement("shop");
								Globals.allitems[(object)(yz + "-shop")] = yw.ReadString();
								yw.ReadEndElement();
								yw.ReadStartElement("price");
								Globals.allitems[(object)(yz + "-price")] = yw.ReadString();
								yw.ReadEndElement();
								yw.ReadEndElement();
								yy++;
							}
							Globals.allitems[(object)"items"] = yy;
							yw.Close();
						}
						za = 0;
						if (int.Parse(Globals.betamount) >= 5000)
						{
							za = 5;
						}
						else if (int.Parse(Globals.betamount) >= 3750)
						{
							za = 4;
						}
						else if (int.Parse(Globals.betamount) >= 2500)
						{
							za = 3;
						}
						else if (int.Parse(Globals.betamount) >= 1250)
						{
							za = 2;
						}
						else
						{
							za = 1;
						}
						Globals.unlockedtext = new Dictionary<int, string>();
						Globals.unlockedtype = new Dictionary<int, int>();
						zj.i = 0;
						while (zj.i < int.Parse(Globals.allitems[(object)"items"].ToString()))
						{
							zb = UnityEngine.Random.Range(0, RuntimeServices.UnboxInt32(Globals.allitems[(object)"items"]));
							if (!RuntimeServices.EqualityOperator(Globals.allitems[(object)(Globals.allitems[(object)zb] + "-name")], (object)null))
							{
								if (yn != 2)
								{
									if (int.Parse(Globals.allitems[(object)(Globals.allitems[(object)zb] + "-quality")].ToString()) == 5)
									{
										yn = 10;
									}
									else if (int.Parse(Globals.allitems[(object)(Globals.allitems[(object)zb] + "-quality")].ToString()) == 4)
									{
										yn = 20;
									}
									else if (int.Parse(Globals.allitems[(object)(Globals.allitems[(object)zb] + "-quality")].ToString()) == 3)
									{
										yn = 30;
									}
									else if (int.Parse(Globals.allitems[(object)(Globals.allitems[(object)zb] + "-quality")].ToString()) == 2)
									{
										yn = 50;
									}
									else if (int.Parse(Globals.allitems[(object)(Globals.allitems[(object)zb] + "-quality")].ToString()) == 1)
									{
										yn = 75;
									}
									else if (int.Parse(Globals.allitems[(object)(Globals.allitems[(object)zb] + "-quality")].ToString()) == 9)
									{
										yn = 0;
									}
									else
									{
										yn = 10;
									}
								}
								if (!Globals.UnlockedItems.ContainsValue(Globals.allitems[(object)zb]))
								{
									if (yn == 2)
									{
										if (int.Parse(Globals.allitems[(object)(Globals.allitems[(object)zb] + "-quality")].ToString()) == 5)
										{
											if (za > 0)
											{
												System.Collections.Generic.List<string> unlocked = yu.Items;
												object itemId = Globals.allitems[(object)zb];
												if (!(itemId is string))
												{
													itemId = RuntimeServices.Coerce(itemId, typeof(string));
												}
												unlocked.Add((string)itemId);
												Dictionary<int, string> texts = Globals.unlockedtext;
												int textIndex = Globals.unlockedtext.Count;
												object itemName = Globals.allitems[(object)(Globals.allitems[(object)zb] + "-name")];
												if (!(itemName is string))
												{
													itemName = RuntimeServices.Coerce(itemName, typeof(string));
												}
												texts[textIndex] = (string)itemName;
												zj.GetComponent<SaveGame>().Save("UnlockedItems.xml", yu);
												Globals.UnlockedItems.Clear();
												zj.i = 0;
												while (zj.i < yu.Items.Count)
												{
													Globals.UnlockedItems[(object)zj.i] = yu.Items[zj.i];
													zj.i = zj.i + 1;
												}
												zc = DateTime.Now.ToString("hh:mm:ss");
												zd = DateTime.Now.ToString("MM/dd/yyyy");
												ze = DateTime.Now.Day;
												zf = DateTime.Now.Hour;
												zg = 0;
												if (!RuntimeServices.EqualityOperator(Globals.allitems[(object)zb], (object)null))
												{
													if (int.Parse(Globals.allitems[(object)(Globals.allitems[(object)zb] + "-quality")].ToString()) == 0)
													{
														if (int.Parse(Globals.allitems[(object)zb].ToString()) != 0)
														{
															zg = 4;
															if (File.Exists(Path.Combine(Globals.DataPath, RuntimeServices.op_Addition(RuntimeServices.op_Addition("SaleItems", zg), ".xml"))))
															{
																zh = new SaleItems();
																zh = zj.GetComponent<SaveGame>().Loadsaleitems((object)RuntimeServices.op_Addition(RuntimeServices.op_Addition("SaleItems", zg), ".xml"), zh);
																zh.Day = ze;
																zh.Hour = zf;
															}
															else
															{
																zh = new SaleItems();
																zh.Day = ze;
																zh.Hour = zf;
															}
															System.Collections.Generic.List<string> saleList = zh.Items;
															object saleId = Globals.allitems[(object)zb];
															if (!(saleId is string))
															{
																saleId = RuntimeServices.Coerce(saleId, typeof(string));
															}
															saleList.Add((string)saleId);
														}
													}
													else if (int.Parse(Globals.allitems[(object)zb].ToString()) < 81 && int.Parse(Globals.allitems[(object)(Globals.allitems[(object)zb] + "-quality")].ToString()) != 0)
													{
														zg = 1;
														if (File.Exists(Path.Combine(Globals.DataPath, RuntimeServices.op_Addition(RuntimeServices.op_Addition("SaleItems", zg), ".xml"))))
														{
															zh = new SaleItems();
															zh = zj.GetComponent<SaveGame>().Loadsaleitems((object)RuntimeServices.op_Addition(RuntimeServices.op_Addition("SaleItems", zg), ".xml"), zh);
															zh.Day = ze;
															zh.Hour = zf;
														}
														else
														{
															zh = new SaleItems();
															zh.Day = ze;
															zh.Hour = zf;
														}
														System.Collections.Generic.List<string> saleList = zh.Items;
														object saleId = Globals.allitems[(object)zb];
														if (!(saleId is string))
														{
															saleId = RuntimeServices.Coerce(saleId, typeof(string));
														}
														saleList.Add((string)saleId);
													}
													else if (int.Parse(Globals.allitems[(object)zb].ToString()) >= 81 && int.Parse(Globals.allitems[(object)zb].ToString()) <= 96 && int.Parse(Globals.allitems[(object)(Globals.allitems[(object)zb] + "-quality")].ToString()) != 0)
													{
														zg = 2;
														if (File.Exists(Path.Combine(Globals.DataPath, RuntimeServices.op_Addition(RuntimeServices.op_Addition("SaleItems", zg), ".xml"))))
														{
															zh = new SaleItems();
															zh = zj.GetComponent<SaveGame>().Loadsaleitems((object)RuntimeServices.op_Addition(RuntimeServices.op_Addition("SaleItems", zg), ".xml"), zh);
															zh.Day = ze;
															zh.Hour = zf;
														}
														else
														{
															zh = new SaleItems();
															zh.Day = ze;
															zh.Hour = zf;
														}
														System.Collections.Generic.List<string> saleList = zh.Items;
														object saleId = Globals.allitems[(object)zb];
														if (!(saleId is string))
														{
															saleId = RuntimeServices.Coerce(saleId, typeof(string));
														}
														saleList.Add((string)saleId);
													}
													else if (int.Parse(Globals.allitems[(object)zb].ToString()) >= 152 && int.Parse(Globals.allitems[(object)zb].ToString()) <= 155 && int.Parse(Globals.allitems[(object)(Globals.allitems[(object)zb] + "-quality")].ToString()) != 0)
													{
														zg = 2;
														if (File.Exists(Path.Combine(Globals.DataPath, RuntimeServices.op_Addition(RuntimeServices.op_Addition("SaleItems", zg), ".xml"))))
														{
															zh = new SaleItems();
															zh = zj.GetComponent<SaveGame>().Loadsaleitems((object)RuntimeServices.op_Addition(RuntimeServices.op_Addition("SaleItems", zg), ".xml"), zh);
															zh.Day = ze;
															zh.Hour = zf;
														}
														else
														{
															zh = new SaleItems();
															zh.Day = ze;
															zh.Hour = zf;
														}
														System.Collections.Generic.List<string> saleList = zh.Items;
														object saleId = Globals.allitems[(object)zb];
														if (!(saleId is string))
														{
															saleId = RuntimeServices.Coerce(saleId, typeof(string));
														}
														saleList.Add((string)saleId);
													}
													else if (int.Parse(Globals.allitems[(object)zb].ToString()) > 157 && int.Parse(Globals.allitems[(object)zb].ToString()) < 194 && int.Parse(Globals.allitems[(object)(Globals.allitems[(object)zb] + "-quality")].ToString()) != 0)
													{
														zg = 3;
														if (File.Exists(Path.Combine(Globals.DataPath, RuntimeServices.op_Addition(RuntimeServices.op_Addition("SaleItems", zg), ".xml"))))
														{
															zh = new SaleItems();
															zh = zj.GetComponent<SaveGame>().Loadsaleitems((object)RuntimeServices.op_Addition(RuntimeServices.op_Addition("SaleItems", zg), ".xml"), zh);
															zh.Day = ze;
															zh.Hour = zf;
														}
														else
														{
															zh = new SaleItems();
															zh.Day = ze;
															zh.Hour = zf;
														}
														System.Collections.Generic.List<string> saleList = zh.Items;
														object saleId = Globals.allitems[(object)zb];
														if (!(saleId is string))
														{
															saleId = RuntimeServices.Coerce(saleId, typeof(string));
														}
														saleList.Add((string)saleId);
													}
													else if (int.Parse(Globals.allitems[(object)zb].ToString()) >= 97 && int.Parse(Globals.allitems[(object)zb].ToString()) <= 157 && int.Parse(Globals.allitems[(object)(Globals.allitems[(object)zb] + "-quality")].ToString()) != 0)
													{
														if (int.Parse(Globals.allitems[(object)zb].ToString()) < 152 || int.Parse(Globals.allitems[(object)zb].ToString()) > 155)
														{
															zg = 0;
															if (File.Exists(Path.Combine(Globals.DataPath, RuntimeServices.op_Addition(RuntimeServices.op_Addition("SaleItems", zg), ".xml"))))
															{
																zh = new SaleItems();
																zh = zj.GetComponent<SaveGame>().Loadsaleitems((object)RuntimeServices.op_Addition(RuntimeServices.op_Addition("SaleItems", zg), ".xml"), zh);
																zh.Day = ze;
																zh.Hour = zf;
															}
															else
															{
																zh = new SaleItems();
																zh.Day = ze;
																zh.Hour = zf;
															}
															System.Collections.Generic.List<string> saleList = zh.Items;
															object saleId = Globals.allitems[(object)zb];
															if (!(saleId is string))
															{
																saleId = RuntimeServices.Coerce(saleId, typeof(string));
															}
															saleList.Add((string)saleId);
														}
													}
													else if (int.Parse(Globals.allitems[(object)zb].ToString()) >= 194 && int.Parse(Globals.allitems[(object)zb].ToString()) <= 199 && int.Parse(Globals.allitems[(object)(Globals.allitems[(object)zb] + "-quality")].ToString()) != 0)
													{
														zg = 5;
														if (File.Exists(Path.Combine(Globals.DataPath, RuntimeServices.op_Addition(RuntimeServices.op_Addition("SaleItems", zg), ".xml"))))
														{
															zh = new SaleItems();
															zh = zj.GetComponent<SaveGame>().Loadsaleitems((object)RuntimeServices.op_Addition(RuntimeServices.op_Addition("SaleItems", zg), ".xml"), zh);
															zh.Day = ze;
															zh.Hour = zf;
														}
														else
														{
															zh = new SaleItems();
															zh.Day = ze;
															zh.Hour = zf;
														}
														System.Collections.Generic.List<string> saleList = zh.Items;
														object saleId = Globals.allitems[(object)zb];
														if (!(saleId is string))
														{
															saleId = RuntimeServices.Coerce(saleId, typeof(string));
														}
														saleList.Add((string)saleId);
													}
												}
												zj.GetComponent<SaveGame>().Save(RuntimeServices.op_Addition(RuntimeServices.op_Addition("SaleItems", zg), ".xml"), zh);
												za--;
											}
											else
											{
												zj.i = 4000;
											}
										}
									}
									else if (UnityEngine.Random.Range(0, 100) < yn)
									{
										if (za > 0)
										{
											System.Collections.Generic.List<string> unlocked = yu.Items;
											object itemId = Globals.allitems[(object)zb];
											if (!(itemId is string))
											{
												itemId = RuntimeServices.Coerce(itemId, typeof(string));
											}
											unlocked.Add((string)itemId);
											Dictionary<int, string> texts = Globals.unlockedtext;
											int textIndex = Globals.unlockedtext.Count;
											object itemName = Globals.allitems[(object)(Globals.allitems[(object)zb] + "-name")];
											if (!(itemName is string))
											{
												itemName = RuntimeServices.Coerce(itemName, typeof(string));
											}
											texts[textIndex] = (string)itemName;
											Globals.unlockedtype[Globals.unlockedtype.Count] = int.Parse(Globals.allitems[(object)(Globals.allitems[(object)zb] + "-quality")].ToString());
											zj.GetComponent<SaveGame>().Save("UnlockedItems.xml", yu);
											Globals.UnlockedItems.Clear();
											zj.i = 0;
											while (zj.i < yu.Items.Count)
											{
												Globals.UnlockedItems[(object)zj.i] = yu.Items[zj.i];
												zj.i = zj.i + 1;
											}
											zc = DateTime.Now.ToString("hh:mm:ss");
											zd = DateTime.Now.ToString("MM/dd/yyyy");
											ze = DateTime.Now.Day;
											zf = DateTime.Now.Hour;
											zg = 0;
											if (!RuntimeServices.EqualityOperator(Globals.allitems[(object)zb], (object)null))
											{
												if (int.Parse(Globals.allitems[(object)(Globals.allitems[(object)zb] + "-quality")].ToString()) == 0)
												{
													if (int.Parse(Globals.allitems[(object)zb].ToString()) != 0)
													{
														zg = 4;
														if (File.Exists(Path.Combine(Globals.DataPath, RuntimeServices.op_Addition(RuntimeServices.op_Addition("SaleItems", zg), ".xml"))))
														{
															zh = new SaleItems();
															zh = zj.GetComponent<SaveGame>().Loadsaleitems((object)RuntimeServices.op_Addition(RuntimeServices.op_Addition("SaleItems", zg), ".xml"), zh);
															zh.Day = ze;
															zh.Hour = zf;
														}
														else
														{
															zh = new SaleItems();
															zh.Day = ze;
															zh.Hour = zf;
														}
														System.Collections.Generic.List<string> saleList = zh.Items;
														object saleId = Globals.allitems[(object)zb];
														if (!(saleId is string))
														{
															saleId = RuntimeServices.Coerce(saleId, typeof(string));
														}
														saleList.Add((string)saleId);
													}
												}
												else if (int.Parse(Globals.allitems[(object)zb].ToString()) < 81 && int.Parse(Globals.allitems[(object)(Globals.allitems[(object)zb] + "-quality")].ToString()) != 0)
												{
													zg = 1;
													if (File.Exists(Path.Combine(Globals.DataPath, RuntimeServices.op_Addition(RuntimeServices.op_Addition("SaleItems", zg), ".xml"))))
													{
														zh = new SaleItems();
														zh = zj.GetComponent<SaveGame>().Loadsaleitems((object)RuntimeServices.op_Addition(RuntimeServices.op_Addition("SaleItems", zg), ".xml"), zh);
														zh.Day = ze;
														zh.Hour = zf;
													}
													else
													{
														zh = new SaleItems();
														zh.Day = ze;
														zh.Hour = zf;
													}
													System.Collections.Generic.List<string> saleList = zh.Items;
													object saleId = Globals.allitems[(object)zb];
													if (!(saleId is string))
													{
														saleId = RuntimeServices.Coerce(saleId, typeof(string));
													}
													saleList.Add((string)saleId);
												}
												else if (int.Parse(Globals.allitems[(object)zb].ToString()) >= 81 && int.Parse(Globals.allitems[(object)zb].ToString()) <= 96 && int.Parse(Globals.allitems[(object)(Globals.allitems[(object)zb] + "-quality")].ToString()) != 0)
												{
													zg = 2;
													if (File.Exists(Path.Combine(Globals.DataPath, RuntimeServices.op_Addition(RuntimeServices.op_Addition("SaleItems", zg), ".xml"))))
													{
														zh = new SaleItems();
														zh = zj.GetComponent<SaveGame>().Loadsaleitems((object)RuntimeServices.op_Addition(RuntimeServices.op_Addition("SaleItems", zg), ".xml"), zh);
														zh.Day = ze;
														zh.Hour = zf;
													}
													else
													{
														zh = new SaleItems();
														zh.Day = ze;
														zh.Hour = zf;
													}
													System.Collections.Generic.List<string> saleList = zh.Items;
													object saleId = Globals.allitems[(object)zb];
													if (!(saleId is string))
													{
														saleId = RuntimeServices.Coerce(saleId, typeof(string));
													}
													saleList.Add((string)saleId);
												}
												else if (int.Parse(Globals.allitems[(object)zb].ToString()) >= 152 && int.Parse(Globals.allitems[(object)zb].ToString()) <= 155 && int.Parse(Globals.allitems[(object)(Globals.allitems[(object)zb] + "-quality")].ToString()) != 0)
												{
													zg = 2;
													if (File.Exists(Path.Combine(Globals.DataPath, RuntimeServices.op_Addition(RuntimeServices.op_Addition("SaleItems", zg), ".xml"))))
													{
														zh = new SaleItems();
														zh = zj.GetComponent<SaveGame>().Loadsaleitems((object)RuntimeServices.op_Addition(RuntimeServices.op_Addition("SaleItems", zg), ".xml"), zh);
														zh.Day = ze;
														zh.Hour = zf;
													}
													else
													{
														zh = new SaleItems();
														zh.Day = ze;
														zh.Hour = zf;
													}
													System.Collections.Generic.List<string> saleList = zh.Items;
													object saleId = Globals.allitems[(object)zb];
													if (!(saleId is string))
													{
														saleId = RuntimeServices.Coerce(saleId, typeof(string));
													}
													saleList.Add((string)saleId);
												}
												else if (int.Parse(Globals.allitems[(object)zb].ToString()) > 157 && int.Parse(Globals.allitems[(object)zb].ToString()) < 194 && int.Parse(Globals.allitems[(object)(Globals.allitems[(object)zb] + "-quality")].ToString()) != 0)
												{
													zg = 3;
													if (File.Exists(Path.Combine(Globals.DataPath, RuntimeServices.op_Addition(RuntimeServices.op_Addition("SaleItems", zg), ".xml"))))
													{
														zh = new SaleItems();
														zh = zj.GetComponent<SaveGame>().Loadsaleitems((object)RuntimeServices.op_Addition(RuntimeServices.op_Addition("SaleItems", zg), ".xml"), zh);
														zh.Day = ze;
														zh.Hour = zf;
													}
													else
													{
														zh = new SaleItems();
														zh.Day = ze;
														zh.Hour = zf;
													}
													System.Collections.Generic.List<string> saleList = zh.Items;
													object saleId = Globals.allitems[(object)zb];
													if (!(saleId is string))
													{
														saleId = RuntimeServices.Coerce(saleId, typeof(string));
													}
													saleList.Add((string)saleId);
												}
												else if (int.Parse(Globals.allitems[(object)zb].ToString()) >= 97 && int.Parse(Globals.allitems[(object)zb].ToString()) <= 157 && int.Parse(Globals.allitems[(object)(Globals.allitems[(object)zb] + "-quality")].ToString()) != 0)
												{
													if (int.Parse(Globals.allitems[(object)zb].ToString()) < 152 || int.Parse(Globals.allitems[(object)zb].ToString()) > 155)
													{
														zg = 0;
														if (File.Exists(Path.Combine(Globals.DataPath, RuntimeServices.op_Addition(RuntimeServices.op_Addition("SaleItems", zg), ".xml"))))
														{
															zh = new SaleItems();
															zh = zj.GetComponent<SaveGame>().Loadsaleitems((object)RuntimeServices.op_Addition(RuntimeServices.op_Addition("SaleItems", zg), ".xml"), zh);
															zh.Day = ze;
															zh.Hour = zf;
														}
														else
														{
															zh = new SaleItems();
															zh.Day = ze;
															zh.Hour = zf;
														}
														System.Collections.Generic.List<string> saleList = zh.Items;
														object saleId = Globals.allitems[(object)zb];
														if (!(saleId is string))
														{
															saleId = RuntimeServices.Coerce(saleId, typeof(string));
														}
														saleList.Add((string)saleId);
													}
												}
												else if (int.Parse(Globals.allitems[(object)zb].ToString()) >= 194 && int.Parse(Globals.allitems[(object)zb].ToString()) <= 199 && int.Parse(Globals.allitems[(object)(Globals.allitems[(object)zb] + "-quality")].ToString()) != 0)
												{
													zg = 5;
													if (File.Exists(Path.Combine(Globals.DataPath, RuntimeServices.op_Addition(RuntimeServices.op_Addition("SaleItems", zg), ".xml"))))
													{
														zh = new SaleItems();
														zh = zj.GetComponent<SaveGame>().Loadsaleitems((object)RuntimeServices.op_Addition(RuntimeServices.op_Addition("SaleItems", zg), ".xml"), zh);
														zh.Day = ze;
														zh.Hour = zf;
													}
													else
													{
														zh = new SaleItems();
														zh.Day = ze;
														zh.Hour = zf;
													}
													System.Collections.Generic.List<string> saleList = zh.Items;
													object saleId = Globals.allitems[(object)zb];
													if (!(saleId is string))
													{
														saleId = RuntimeServices.Coerce(saleId, typeof(string));
													}
													saleList.Add((string)saleId);
												}
											}
											zj.GetComponent<SaveGame>().Save(RuntimeServices.op_Addition(RuntimeServices.op_Addition("SaleItems", zg), ".xml"), zh);
											za--;
										}
										else
										{
											zj.i = 4000;
											print("Done with unlocks");
										}
									}
								}
							}
							zj.i = zj.i + 1;
						}
						zi = new Dictionary<int, int>();
						zj.i = 0;
						while (zj.i < int.Parse(Globals.allitems[(object)"items"].ToString()))
						{
							Dictionary<int, int> knownIds = zi;
							object currentId = Globals.allitems[(object)zj.i];
							if (!(currentId is string))
							{
								currentId = RuntimeServices.Coerce(currentId, typeof(string));
							}
							if (!knownIds.ContainsValue(int.Parse((string)currentId)))
							{
								Dictionary<int, int> targetIds = zi;
								int index = zj.i;
								object addedId = Globals.allitems[(object)zj.i];
								if (!(addedId is string))
								{
									addedId = RuntimeServices.Coerce(addedId, typeof(string));
								}
								targetIds.Add(index, int.Parse((string)addedId));
							}
							zj.i = zj.i + 1;
						}
						print("User has " + Globals.UnlockedItems.Count + " unlocked.");
						print("The game has a total of " + zi.Count + " items.");
						if (Globals.UnlockedItems.Count == zi.Count)
						{
							Globals.unlockedtext[0] = "Complete";
						}
					}
					else
					{
						Globals.unlockedtext[0] = "Trial";
					}
				}
				Globals.allitems.Clear();
				Globals.allitems[(object)"items"] = null;
				YieldDefault(1);
				return false;
			}
		}
	}
}
