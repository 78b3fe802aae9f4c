/*
 * Loads shop data and carries out purchases inside one Unity coroutine, where the mode argument
 * picks a stage. Mode 1 parses the item catalog, then fills the current car's four installed items
 * and the rarity swatches. Mode 2 parses the shop list and loads its logos. Mode 3 builds one
 * shop's stock into Globals.items, and mode 4 buys the entries flagged in Globals.buying. Each
 * call makes three passes on the same mode value: the main work, a small follow-up (pump lookup or
 * scroll reset), then icon loading and Globals.shoploaded set to the mode number. The stages share
 * state only through Globals and the guiupdate and SaveGame components: mode 3 reads the
 * Globals.allitems from mode 1 and the Globals.shops from mode 2, and mode 4 reads the
 * Globals.items that mode 3 left.
 */
using UnityEngine;
using System;
using System.Collections;
using System.IO;
using System.Xml;
using Boo.Lang.Runtime;

public partial class functions : MonoBehaviour
{
	/// <summary>
	/// Turns a six-digit hex string into an opaque Color; here it only supplies the legendary
	/// swatch color in the mode 1 pass.
	/// </summary>
	public Color HexToRGB(string hex)
	{
		// Parses in base 16, so the string must hold hex digits only; a leading '#' makes
		// Convert.ToInt32 throw FormatException.
		int rgb = Convert.ToInt32(hex, 16);
		// The shifts take red from bits 16–23, green from 8–15 and blue from 0–7, each scaled from
		// 0–255 to 0–1. Example: "ff8000" is 16744448, giving red 255→1, green 128→0.502, blue
		// 0→0, with alpha always 1.
		return new Color((rgb >> 16 & 255) / 255f, (rgb >> 8 & 255) / 255f, (rgb & 255) / 255f, 1);
	}

	/// <summary>
	/// mode is compared with the integers 1 to 4. shop is the shop id: it is appended to string
	/// keys such as "shoptype" + shop, compared with "5" and "20", and parsed as an int in the
	/// stock rules. Modes 1 and 2 do not use it.
	/// </summary>
	public IEnumerator LoadShop(object mode, object shop)
	{
		// Purchase failure flag. Mode 4 sets it to 1 before reading each server reply and clears
		// it only on complete=1, so it ends up holding the outcome of the last item sent. The
		// final pass charges no cash while it is 1, and shops that skip the server never change it
		// from 0.
		int are_we_good = 0;
		// Holds the stock generated in mode 3 before it is written to the shop's SaleItems file.
		SaleItems saleItems = null;
		// Reused for every download: bought car textures in mode 4, remote shop logos in mode 2
		// and remote item icons in mode 3.
		WWW textureWww = null;

		// UI status text; the mode 3 icon pass later overwrites it with per-item progress.
		Globals.loaded = "Loading...";
		// The catalog is parsed only while the "items" count is null, so later mode 1 calls skip
		// straight to the pump and swatch passes below.
		if (RuntimeServices.EqualityOperator(mode, 1)) { 
			if (Globals.allitems["items"] == null) { 
				// Resources.Load takes a path without extension, so this reads the text asset
				// named Items in a data folder under Resources.
				TextAsset itemsAsset = (TextAsset)Resources.Load("data/Items", typeof(TextAsset));
				XmlReader xmlreader = XmlReader.Create(new StringReader(itemsAsset.text));
				// rootRead makes sure the root <Items> start tag is consumed exactly once, on the
				// first turn of the loop.
				int rootRead = 0;
				int counter = 0;
				string itemid = null;
				string carmodel = null;
				// The outer loop only has to reach each <item>; the fields inside it are consumed
				// by the ReadStartElement/ReadEndElement pairs below.
				while (xmlreader.Read()) { 
					if (rootRead == 0) { 
						xmlreader.ReadStartElement("Items");
						rootRead = 1;
					}
					// Fields must come in this fixed order: itemid, name, description, quality,
					// type, carmodel, url, shop, price. A missing or reordered element makes
					// ReadStartElement throw XmlException, which ends the coroutine.
					if (xmlreader.IsStartElement("item")) { 
						xmlreader.ReadStartElement("item");
						xmlreader.ReadStartElement("itemid");
						itemid = xmlreader.ReadString();
						// Catalog layout: the integer key counter maps to an item id, and string
						// keys of the form id + "-field" hold that item's fields. For example,
						// item 90 keeps its name under "90-name".
						Globals.allitems[counter] = itemid;
						xmlreader.ReadEndElement();
						xmlreader.ReadStartElement("name");
						Globals.allitems[itemid + "-name"] = xmlreader.ReadString();
						xmlreader.ReadEndElement();
						xmlreader.ReadStartElement("description");
						Globals.allitems[itemid + "-description"] = xmlreader.ReadString();
						xmlreader.ReadEndElement();
						xmlreader.ReadStartElement("quality");
						Globals.allitems[itemid + "-quality"] = xmlreader.ReadString();
						xmlreader.ReadEndElement();
						xmlreader.ReadStartElement("type");
						Globals.allitems[itemid + "-type"] = xmlreader.ReadString();
						xmlreader.ReadEndElement();
						xmlreader.ReadStartElement("carmodel");
						// When an item id appears more than once, its car models build up as a
						// comma list: an entry with 3 followed by one with 0 leaves "3,0". The
						// other fields are overwritten by the later entry, and the local carmodel
						// keeps only the latest value for the url check below.
						if (Globals.allitems[itemid + "-carmodel"] == null) { 
							carmodel = xmlreader.ReadString();
							Globals.allitems[itemid + "-carmodel"] = carmodel;
						} else { 
							carmodel = xmlreader.ReadString();
							Globals.allitems[itemid + "-carmodel"] = Globals.allitems[itemid + "-carmodel"] + "," + carmodel;
						}
						xmlreader.ReadEndElement();
						// The url is stored only when this entry's model equals the current car's
						// model or is 0. Otherwise the element is still read so the reader stays
						// in step. Both values must parse as integers.
						if (int.Parse(carmodel) == int.Parse(Globals.loaddata["c1_carmodel"].ToString()) || int.Parse(carmodel) == 0) { 
							xmlreader.ReadStartElement("url");
							// Dropping ".jpg" turns the file name into a Resources path, because
							// Resources.Load expects paths without extension.
							Globals.allitems[itemid + "-url"] = xmlreader.ReadString().Replace(".jpg", "");
							xmlreader.ReadEndElement();
						} else { 
							xmlreader.ReadStartElement("url");
							xmlreader.ReadString();
							xmlreader.ReadEndElement();
						}
						xmlreader.ReadStartElement("shop");
						Globals.allitems[itemid + "-shop"] = xmlreader.ReadString();
						xmlreader.ReadEndElement();
						xmlreader.ReadStartElement("price");
						Globals.allitems[itemid + "-price"] = xmlreader.ReadString();
						xmlreader.ReadEndElement();
						// Closes </item>, leaving the reader after the item for the next outer
						// Read.
						xmlreader.ReadEndElement();
						counter++;
					}
				}
				// The count doubles as the loaded marker checked at the top of this mode.
				Globals.allitems["items"] = counter;
				xmlreader.Close();
			}
		} else if (RuntimeServices.EqualityOperator(mode, 2)) { 
			// The shop list is parsed only while the "shops" count key is absent.
			if (Globals.shops.ContainsKey("shops") == false) { 
				TextAsset shopsAsset = (TextAsset)Resources.Load("data/Shops", typeof(TextAsset));
				XmlReader xmlreader = XmlReader.Create(new StringReader(shopsAsset.text));
				int rootRead = 0;
				int counter = 0;
				string shopid = null;
				while (xmlreader.Read()) { 
					if (rootRead == 0) { 
						xmlreader.ReadStartElement("Shops");
						rootRead = 1;
					}
					if (xmlreader.IsStartElement("shop")) { 
						// counter counts <shop> elements, not shop ids.
						counter++;
						xmlreader.ReadStartElement("shop");
						xmlreader.ReadStartElement("shopid");
						shopid = xmlreader.ReadString();
						xmlreader.ReadEndElement();
						xmlreader.ReadStartElement("name");
						// Shop fields are keyed as field name + shop id, for example "name3" or
						// "logo3".
						Globals.shops["name" + shopid] = xmlreader.ReadString();
						xmlreader.ReadEndElement();
						xmlreader.ReadStartElement("description");
						Globals.shops["description" + shopid] = xmlreader.ReadString();
						xmlreader.ReadEndElement();
						xmlreader.ReadStartElement("logo");
						// As with items, ".jpg" is removed so the logo can be loaded from
						// Resources/shoplogos in the icon pass.
						Globals.shops["logo" + shopid] = xmlreader.ReadString().Replace(".jpg", "");
						xmlreader.ReadEndElement();
						// Every shop read from the file gets shoptype "0", which sends mode 3 to
						// the local stock and makes both icon passes load from Resources.
						Globals.shops["shoptype" + shopid] = "0";
						xmlreader.ReadEndElement();
					}
				}
				// Stored as counter − 1 because the logo pass walks ids from 0 up to and including
				// this value. With five shops it holds "4", which matches the file only when the
				// ids run 0–4 without gaps.
				Globals.shops["shops"] = (counter - 1).ToString();
				xmlreader.Close();
			}
			// Shop 20, the in-app purchase shop that mode 3 builds in code, is written on every
			// mode 2 call, outside the parse-once guard.
			Globals.shops["name20"] = "In App Purchases";
			Globals.shops["description20"] = "These purchases will help you progress through the game, but are not required.";
			Globals.shops["logo20"] = "inapp";
			Globals.shops["shoptype20"] = "0";
		} else if (RuntimeServices.EqualityOperator(mode, 3)) { 
			// Selections are dropped because their keys ("buyingitem" + index) point at positions
			// in the item list that is about to be rebuilt.
			Globals.buying.Clear();
			// Type "1" shops get their stock from the server, shop "20" is built in code, and any
			// other shop uses the stock file in Globals.DataPath.
			if (Globals.shops["shoptype" + shop] == "1") { 
				print("Mural Shop");
				string url = "";
				// iPhone builds and all other platforms post to different endpoint paths.
				if (Application.platform == RuntimePlatform.IPhonePlayer) { 
					url = "http://" + Globals.domain + "/mobile/ios/loadshop.php";
				} else { 
					url = "http://" + Globals.domain + "/mobile/ouya/loadshop.php";
				}
				WWWForm form = new WWWForm();
				form.AddField("pullshop", "1");
				// The shop is sent both by name and, as "number", by id. The username is added
				// only when the user save holds one.
				form.AddField("shop", Globals.shops["name" + shop]);
				form.AddField("carmodel", Globals.loaddata["c1_carmodel"].ToString());
				form.AddField("number", shop.ToString());
				if (Globals.usersavedata.username != null) { 
					form.AddField("username", Globals.logindata["username"].ToString());
				}
				form.AddField("version", Globals.version.ToString());
				Globals.message = "Loading Shop Data...";
				WWW www = new WWW(url, form);
				// Runs WaitForWWW as a nested coroutine with a limit argument of 60. Afterwards, a
				// request that is not done is treated as a timeout below.
				yield return StartCoroutine(WaitForWWW(www, 60f));
				if (www.isDone) { 
					if (string.IsNullOrEmpty(www.error)) { 
						Globals.items.Clear();
						// The reply is split on ';' into key=value entries. The first entry is
						// skipped, and every later one must contain '=' or pair[1] throws.
						// Example: "ok;complete=1;items=2" stores complete → "1" and items → "2".
						if (www.text.Contains(";") && www.text.Contains("=")) { 
							string[] entries = www.text.Split(";"[0]);
							for (i = 1; i < entries.Length; i++) { 
								string[] pair = entries[i].Split("="[0]);
								// The reply itself must supply "items" and the per-index fields
								// (such as "url0" and "ignore0") that the icon pass and later
								// modes read.
								Globals.items[pair[0]] = pair[1];
							}
						}
						// A reply without complete=1 is reported like a network failure, although
						// the entries it carried stay in Globals.items.
						if (!Globals.items.ContainsKey("complete") || int.Parse(Globals.items["complete"].ToString()) != 1) { 
							Globals.message = "Timed out.";
							// Every failure path here pairs its message with Globals.started =
							// 93.4f.
							Globals.started = 93.4f;
						}
					} else { 
						Globals.message = "Timed out.";
						Globals.started = 93.4f;
					}
				} else { 
					Globals.message = "Timed out.";
					Globals.started = 93.4f;
				}
			} else if (RuntimeServices.EqualityOperator(shop, "20")) { 
				Globals.items.Clear();
				// The index rises only when an entry is written, so offers skipped by the flag
				// checks leave no gaps.
				i = 0;
				// Each conditional offer appears only while its unlock flag is not 1. Because
				// Globals.items was just cleared, ContainsValue can only see entries added earlier
				// in this same build.
				if (Globals.fullmobile != 1 && !Globals.items.ContainsValue("FullGame")) { 
					Globals.items["item" + i] = "FullGame";
					Globals.items["name" + i] = "Unlock Full Game (Permanent)";
					Globals.items["price" + i] = "2.99";
					Globals.items["quality" + i] = "5";
					Globals.items["description" + i] = "This will unlock the full game and give you 20 car slots. Price: " + Globals.items["price" + i];
					// The url is the item name, so the icon pass loads shopitems/FullGame from
					// Resources for this entry.
					Globals.items["url" + i] = Globals.items["item" + i];
					Globals.items["itemid" + i] = i.ToString();
					// Every in-app entry has type "4", car model "0" and ignore "0", so none is
					// hidden by the car-model filter and all get icons.
					Globals.items["type" + i] = "4";
					Globals.items["carmodel" + i] = "0";
					Globals.items["shop" + i] = "0";
					Globals.items["ignore" + i] = "0";
					i += 1;
				}
				// unlock_everything also hides the three narrower unlock offers below, since each
				// of them tests it as well.
				if (Globals.unlock_everything != 1 && !Globals.items.ContainsValue("unlock_everything")) { 
					Globals.items["item" + i] = "unlock_everything";
					Globals.items["name" + i] = "Unlock All Items (Permanent)";
					Globals.items["price" + i] = "7.99";
					Globals.items["quality" + i] = "5";
					Globals.items["description" + i] = "You still need to wait for them to become available in the \nshop, but all items will be unlocked. Not full game. Price: " + Globals.items["price" + i];
					Globals.items["url" + i] = Globals.items["item" + i];
					Globals.items["itemid" + i] = i.ToString();
					Globals.items["type" + i] = "4";
					Globals.items["carmodel" + i] = "0";
					Globals.items["shop" + i] = "0";
					Globals.items["ignore" + i] = "0";
					i += 1;
				}
				// Shown only when neither the all-items unlock nor the performance unlock is
				// owned.
				if (Globals.unlock_everything != 1 && Globals.unlock_allperformance != 1 && !Globals.items.ContainsValue("unlock_allperformance")) { 
					Globals.items["item" + i] = "unlock_allperformance";
					Globals.items["name" + i] = "Unlock All Performance Items (Permanent)";
					Globals.items["price" + i] = "3.99";
					Globals.items["description" + i] = "You still need to wait for them to become available in the \nshop, but all performance items will be unlocked. Price: " + Globals.items["price" + i];
					Globals.items["quality" + i] = "5";
					Globals.items["url" + i] = Globals.items["item" + i];
					Globals.items["itemid" + i] = i.ToString();
					Globals.items["type" + i] = "4";
					Globals.items["carmodel" + i] = "0";
					Globals.items["shop" + i] = "0";
					Globals.items["ignore" + i] = "0";
					i += 1;
				}
				if (Globals.unlock_everything != 1 && Globals.unlock_allitems != 1 && !Globals.items.ContainsValue("unlock_allitems")) { 
					Globals.items["item" + i] = "unlock_allitems";
					Globals.items["name" + i] = "Unlock All Customizing Items (Permanent)";
					Globals.items["price" + i] = "2.99";
					Globals.items["description" + i] = "You still need to wait for them to become available in the \nshop, but all customizing items will be unlocked. Price: " + Globals.items["price" + i];
					Globals.items["quality" + i] = "5";
					Globals.items["url" + i] = Globals.items["item" + i];
					Globals.items["itemid" + i] = i.ToString();
					Globals.items["type" + i] = "4";
					Globals.items["carmodel" + i] = "0";
					Globals.items["shop" + i] = "0";
					Globals.items["ignore" + i] = "0";
					i += 1;
				}
				if (Globals.unlock_everything != 1 && Globals.unlock_cars != 1 && !Globals.items.ContainsValue("unlock_cars")) { 
					Globals.items["item" + i] = "unlock_cars";
					Globals.items["name" + i] = "Unlock All Cars (Permanent)";
					Globals.items["price" + i] = "1.99";
					Globals.items["description" + i] = "You still need to wait for them to become available in the \nshop, but all cars will be unlocked. Price: " + Globals.items["price" + i];
					Globals.items["quality" + i] = "5";
					Globals.items["url" + i] = Globals.items["item" + i];
					Globals.items["itemid" + i] = i.ToString();
					Globals.items["type" + i] = "4";
					Globals.items["carmodel" + i] = "0";
					Globals.items["shop" + i] = "0";
					Globals.items["ignore" + i] = "0";
					i += 1;
				}
				// The seven offers from here on are always added. Example: with fullmobile and
				// unlock_everything both 1, all five conditional offers are skipped, this entry
				// gets index 0 and the stored count is "7". With no flags set the count is "12".
				Globals.items["item" + i] = "buyany_performanceitem";
				Globals.items["name" + i] = "Buy Any Performance Item";
				Globals.items["price" + i] = "2.99";
				Globals.items["description" + i] = "This will allow you to buy 1 performance item that you have already unlocked. Price: " + Globals.items["price" + i];
				Globals.items["quality" + i] = "3";
				Globals.items["url" + i] = Globals.items["item" + i];
				Globals.items["itemid" + i] = i.ToString();
				Globals.items["type" + i] = "4";
				Globals.items["carmodel" + i] = "0";
				Globals.items["shop" + i] = "0";
				Globals.items["ignore" + i] = "0";
				i += 1;
				Globals.items["item" + i] = "buyany_item";
				Globals.items["name" + i] = "Buy Any Customizing Item";
				Globals.items["price" + i] = "0.99";
				Globals.items["description" + i] = "This will allow you to buy 1 customizing item that you have already unlocked. Price: " + Globals.items["price" + i];
				Globals.items["quality" + i] = "3";
				Globals.items["url" + i] = Globals.items["item" + i];
				Globals.items["itemid" + i] = i.ToString();
				Globals.items["type" + i] = "4";
				Globals.items["carmodel" + i] = "0";
				Globals.items["shop" + i] = "0";
				Globals.items["ignore" + i] = "0";
				i += 1;
				Globals.items["item" + i] = "buyany_car";
				Globals.items["name" + i] = "Buy Any Car";
				Globals.items["price" + i] = "0.99";
				Globals.items["description" + i] = "This will allow you to buy 1 car that you have already unlocked. Price: " + Globals.items["price" + i];
				Globals.items["quality" + i] = "3";
				Globals.items["url" + i] = Globals.items["item" + i];
				Globals.items["itemid" + i] = i.ToString();
				Globals.items["type" + i] = "4";
				Globals.items["carmodel" + i] = "0";
				Globals.items["shop" + i] = "0";
				Globals.items["ignore" + i] = "0";
				i += 1;
				Globals.items["item" + i] = "ingamemoney_50k";
				Globals.items["name" + i] = "$50,000 In Game Money";
				Globals.items["price" + i] = "2.99";
				Globals.items["description" + i] = "This will add $50,000 to your in game cash. Price: " + Globals.items["price" + i];
				Globals.items["quality" + i] = "2";
				Globals.items["url" + i] = Globals.items["item" + i];
				Globals.items["itemid" + i] = i.ToString();
				Globals.items["type" + i] = "4";
				Globals.items["carmodel" + i] = "0";
				Globals.items["shop" + i] = "0";
				Globals.items["ignore" + i] = "0";
				i += 1;
				Globals.items["item" + i] = "ingamemoney_10k";
				Globals.items["name" + i] = "$10,000 In Game Money";
				Globals.items["price" + i] = "1.99";
				Globals.items["description" + i] = "This will add $10,000 to your in game cash. Price: " + Globals.items["price" + i];
				Globals.items["quality" + i] = "2";
				Globals.items["url" + i] = Globals.items["item" + i];
				Globals.items["itemid" + i] = i.ToString();
				Globals.items["type" + i] = "4";
				Globals.items["carmodel" + i] = "0";
				Globals.items["shop" + i] = "0";
				Globals.items["ignore" + i] = "0";
				i += 1;
				Globals.items["item" + i] = "ingamemoney_1k";
				Globals.items["name" + i] = "$1,000 In Game Money";
				Globals.items["price" + i] = "0.99";
				Globals.items["description" + i] = "This will add $1,000 to your in game cash. Price: " + Globals.items["price" + i];
				Globals.items["quality" + i] = "2";
				Globals.items["url" + i] = Globals.items["item" + i];
				Globals.items["itemid" + i] = i.ToString();
				Globals.items["type" + i] = "4";
				Globals.items["carmodel" + i] = "0";
				Globals.items["shop" + i] = "0";
				Globals.items["ignore" + i] = "0";
				i += 1;
				Globals.items["item" + i] = "restock_shops";
				Globals.items["name" + i] = "Restock All Shops";
				Globals.items["price" + i] = "0.99";
				Globals.items["description" + i] = "This will restock all the shops. Price: " + Globals.items["price" + i];
				Globals.items["quality" + i] = "2";
				Globals.items["url" + i] = Globals.items["item" + i];
				Globals.items["itemid" + i] = i.ToString();
				Globals.items["type" + i] = "4";
				Globals.items["carmodel" + i] = "0";
				Globals.items["shop" + i] = "0";
				Globals.items["ignore" + i] = "0";
				i += 1;
				// Stored as a string, like every count in Globals.items; readers parse it with
				// int.Parse.
				Globals.items["items"] = i.ToString();
			} else { 
				// Local shops keep their stock in SaleItems<shop>.xml and rebuild it when the
				// saved day or hour differs from now, when the saved list is empty, or when the
				// file is missing.
				int reloadit = 0;
				int day = DateTime.Now.Day;
				int hour = DateTime.Now.Hour;
				if (File.Exists(Path.Combine(Globals.DataPath, "SaleItems" + shop + ".xml"))) { 
					saleItems = new SaleItems();
					SaleItems shopcheck = null;
					// This first load only serves the freshness checks; the stock shown is read
					// from the file again further down.
					shopcheck = GetComponent<SaveGame>().Loadsaleitems("SaleItems" + shop + ".xml", saleItems);
					int lastday = shopcheck.Day;
					int lasthour = shopcheck.Hour;
					// Both the hour and the day of the month are compared, so a stock lasts only
					// until the clock hour changes. A stock saved on day 5 at hour 14 is reused at
					// 14:59 and rebuilt at 15:00.
					if (lasthour != hour || lastday != day) { 
						print("Reloading shop because its old");
						reloadit = 1;
						Globals.items["items"] = null;
					}
					if (shopcheck.Items.Count <= 0) { 
						reloadit = 1;
						print("Reloading shop because its empty");
						Globals.items["items"] = null;
					}
				} else { 
					print("Reloading shop because it does not exist.");
					reloadit = 1;
				}
				if (reloadit == 1) { 
					// The unlocked list comes from the player's UnlockedItems.xml. On first use,
					// the bundled data/UnlockedItems resource is loaded and saved there, so later
					// rebuilds read the player's copy.
					UnlockedItems newUnlockedItems = new UnlockedItems();
					UnlockedItems savedUnlockedItems = null;
					if (File.Exists(Path.Combine(Globals.DataPath, "UnlockedItems.xml"))) { 
						savedUnlockedItems = GetComponent<SaveGame>().Loadunlockeditems("UnlockedItems.xml", newUnlockedItems);
					} else { 
						savedUnlockedItems = (UnlockedItems)GetComponent<SaveGame>().LoadResource("data/UnlockedItems", newUnlockedItems);
						GetComponent<SaveGame>().Save("UnlockedItems.xml", savedUnlockedItems);
					}
					// Copies by index into Globals.UnlockedItems, overwriting its first entries.
					for (i = 0; i < savedUnlockedItems.Items.Count; i++) { 
						Globals.UnlockedItems[i] = savedUnlockedItems.Items[i];
					}
					// The new stock is stamped with the current day and hour, which the next visit
					// compares against.
					saleItems = new SaleItems();
					saleItems.Day = day;
					saleItems.Hour = hour;
					// saleChance is a percentage. It is not reset per item, so an item whose rank
					// is not 1–5 or 9 (rank 0 included) reuses the chance left by the item before
					// it, starting from 10.
					int saleChance = 10;
					int added = 0;
					for (i = 0; i < Globals.UnlockedItems.Count; i++) { 
						// Unlocked ids with no quality in the catalog are skipped, so this relies
						// on mode 1 having filled Globals.allitems.
						object quality = Globals.allitems[Globals.UnlockedItems[i] + "-quality"];
						if (quality != null) { 
							int rank = int.Parse(quality.ToString());
							if (rank == 5) { 
								saleChance = 10;
							} else if (rank == 4) { 
								saleChance = 20;
							} else if (rank == 3) { 
								saleChance = 30;
							} else if (rank == 2) { 
								saleChance = 50;
							} else if (rank == 1) { 
								saleChance = 75;
							} else if (rank == 9) { 
								saleChance = 0;
							}
							// Once eight items are stocked, items of rank 1 or lower are no longer
							// considered.
							if (added >= 8 && rank <= 1) { 
								continue;
							}
							// Random.Range with integers returns 0–99, so the test passes
							// saleChance times in 100; a rank 2 item has a 50 in 100 chance.
							if (UnityEngine.Random.Range(0, 100) < saleChance && Globals.UnlockedItems[i] != null) { 
								string item = (string)Globals.UnlockedItems[i];
								// The unlocked id must parse as an integer, because the shop rules
								// below are item-number ranges.
								int itemnumber = int.Parse(item);
								// Item ranges by shop id: shop 4 takes rank 0 items except id 0;
								// shop 1 ids below 81; shop 2 ids 81–96 and 152–155; shop 3 ids
								// 158–193; shop 0 ids 97–157 except 152–155; shop 5 ids 194–199.
								// Every shop except 4 excludes rank 0. Example: id 90 of rank 3
								// has a 30% chance and can only land in shop 2.
								if (rank == 0 && int.Parse(shop.ToString()) == 4) { 
									if (itemnumber != 0) { 
										saleItems.Items.Add(item);
										added += 1;
									}
								} else if (itemnumber < 81 && int.Parse(shop.ToString()) == 1 && rank != 0) { 
									saleItems.Items.Add(item);
									added += 1;
								} else if (itemnumber >= 81 && itemnumber <= 96 && int.Parse(shop.ToString()) == 2 && rank != 0) { 
									saleItems.Items.Add(item);
									added += 1;
								} else if (itemnumber >= 152 && itemnumber <= 155 && int.Parse(shop.ToString()) == 2 && rank != 0) { 
									saleItems.Items.Add(item);
									added += 1;
								} else if (itemnumber > 157 && itemnumber < 194 && int.Parse(shop.ToString()) == 3 && rank != 0) { 
									saleItems.Items.Add(item);
									added += 1;
								} else if (itemnumber >= 97 && itemnumber <= 157 && int.Parse(shop.ToString()) == 0 && rank != 0) { 
									if (!(itemnumber >= 152 && itemnumber <= 155)) { 
										saleItems.Items.Add(item);
										added += 1;
									}
								} else if (itemnumber >= 194 && itemnumber <= 199 && int.Parse(shop.ToString()) == 5 && rank != 0) { 
									saleItems.Items.Add(item);
									added += 1;
								}
							}
						}
					}
					// When guiupdate.oneitemonly is 1 the new stock is not written, and the list
					// below is still read from the file.
					if (guiupdate.oneitemonly != 1) { 
						GetComponent<SaveGame>().Save("SaleItems" + shop + ".xml", saleItems);
					}
				}
				// Globals.items is rebuilt from the saved stock file, not from saleItems in
				// memory.
				Globals.items.Clear();
				if (!Globals.items.ContainsKey("items")) { 
					SaleItems shopItems = new SaleItems();
					shopItems = GetComponent<SaveGame>().Loadsaleitems("SaleItems" + shop + ".xml", shopItems);
					for (i = 0; i < shopItems.Items.Count; i++) { 
						int index = i;
						Globals.items["itemid" + index] = index.ToString();
						Globals.items["item" + index] = shopItems.Items[i];
						// Each stock entry copies its catalog fields from Globals.allitems into
						// per-index keys. For example, item "90" at index 0 fills "name0" from
						// "90-name".
						Globals.items["name" + index] = (string)Globals.allitems[Globals.items["item" + index] + "-name"];
						Globals.items["description" + index] = (string)Globals.allitems[Globals.items["item" + index] + "-description"];
						Globals.items["quality" + index] = (string)Globals.allitems[Globals.items["item" + index] + "-quality"];
						Globals.items["type" + index] = (string)Globals.allitems[Globals.items["item" + index] + "-type"];
						Globals.items["carmodel" + index] = (string)Globals.allitems[Globals.items["item" + index] + "-carmodel"];
						Globals.items["url" + index] = (string)Globals.allitems[Globals.items["item" + index] + "-url"];
						Globals.items["shop" + index] = (string)Globals.allitems[Globals.items["item" + index] + "-shop"];
						Globals.items["price" + index] = (string)Globals.allitems[Globals.items["item" + index] + "-price"];
						// Entries start hidden. One is shown only if any of its comma-separated
						// car models equals the current car's model or is 0, so "3,0" is shown on
						// every car. Every listed model must parse as an integer.
						Globals.items["ignore" + index] = "1";
						if (guiupdate.oneitemonly == 1) { 
							// In oneitemonly mode every item in this shop is listed with price
							// "0".
							Globals.items["price" + index] = "0";
						}
						string[] carmodels = Globals.items["carmodel" + index].Split(","[0]);
						for (l = 0; l < carmodels.Length; l++) { 
							if (int.Parse(carmodels[l]) == int.Parse(Globals.loaddata["c1_carmodel"].ToString()) || int.Parse(carmodels[l]) == 0) { 
								Globals.items["ignore" + index] = "0";
							}
						}
					}
					// The count the icon pass and mode 4 loop over.
					Globals.items["items"] = shopItems.Items.Count.ToString();
					Debug.Log("Shop has " + shop + ": " + Globals.items["items"]);
				}
			}
		} else if (RuntimeServices.EqualityOperator(mode, 4)) { 
			// Mode 4 handles every index whose buyingitem flag is 1, up to the count left by mode
			// 3. Type "1" shops confirm each item with the server in turn.
			if (Globals.shops["shoptype" + shop] == "1") { 
				for (v = 0; v < int.Parse(Globals.items["items"].ToString()); v++) { 
					if (RuntimeServices.EqualityOperator(Globals.buying["buyingitem" + v], 1)) { 
						string url = "";
						// Purchases use https, and the endpoint path again differs for iPhone
						// builds.
						if (Application.platform == RuntimePlatform.IPhonePlayer) { 
							url = "https://" + Globals.domain + "/mobile/ios/shopsale.php";
						} else { 
							url = "https://" + Globals.domain + "/mobile/ouya/shopsale.php";
						}
						WWWForm form = new WWWForm();
						form.AddField("purchaseitem", "1");
						// Field names and values both go through encryptString with argument 0;
						// only purchaseitem is sent plain.
						form.AddField(encryptString("shop", 0), encryptString(Globals.shops["name" + shop].ToString(), 0));
						form.AddField(encryptString("itemid", 0), encryptString(Globals.items["itemid" + v].ToString(), 0));
						form.AddField(encryptString("carclass", 0), encryptString(Globals.loaddata["c1_carclass"].ToString(), 0));
						form.AddField(encryptString("carclass", 0), encryptString(Globals.loaddata["c1_carclass"].ToString(), 0));
						form.AddField(encryptString("rategame", 0), encryptString(Globals.logindata["rategame"].ToString(), 0));
						form.AddField(encryptString("pirata", 0), encryptString(Globals.logindata["pirata"].ToString(), 0));
						if (Globals.usersavedata.username != null) { 
							form.AddField(encryptString("username", 0), encryptString(Globals.logindata["username"].ToString(), 0));
						}
						if (Globals.usersavedata.password != null) { 
							form.AddField(encryptString("password", 0), encryptString(Globals.logindata["password"].ToString(), 0));
						}
						form.AddField(encryptString("carmodel", 0), encryptString(Globals.loaddata["c1_carmodel"].ToString(), 0));
						form.AddField(encryptString("version", 0), encryptString(Globals.version as String, 0));
						form.AddField(encryptString("newfield", 0), encryptString("0", 0));
						Globals.message = "Purchasing Item " + v;
						WWW www = new WWW(url, form);
						yield return StartCoroutine(WaitForWWW(www, 60f));
						// sold is set by a result=1 entry. Texture entries are acted on only after
						// it, so in the reply the result must come before any cartexture entry.
						int sold = 0;
						are_we_good = 1;
						if (www.isDone) { 
							if (string.IsNullOrEmpty(www.error)) { 
								if (www.text.Contains(";") && www.text.Contains("=")) { 
									string[] entries = www.text.Split(";"[0]);
									for (i = 1; i < entries.Length; i++) { 
										string[] pair = entries[i].Split("="[0]);
										// Only complete=1 clears the failure flag. result=1 marks
										// the item as bought (status 1), result=3 records status
										// 3, and any other result leaves the status unset.
										if (pair[0] == "complete" && int.Parse(pair[1]) == 1) { 
											are_we_good = 0;
										}
										if (pair[0] == "result" && pair[1] == "1") { 
											sold = 1;
											Globals.buyingresults["itemstatus" + v] = 1;
											print("Marked as sold");
											Globals.reloadcars = 0;
										} else if (pair[0] == "result" && pair[1] == "3") { 
											Globals.buyingresults["itemstatus" + v] = 3;
											print("Marked as 3");
										}
										if (pair[0] == "cartexture1" && sold == 1) { 
											// Inside the URL, '=' arrives as "*^*" because a bare
											// '=' would be cut off by the key/value Split above.
											// It is restored and the username is appended as a
											// query parameter before downloading.
											pair[1] = pair[1].Replace("*^*", "=");
											pair[1] = pair[1] + "&username=" + Uri.EscapeUriString(Globals.logindata["username"].ToString());
											textureWww = new WWW(pair[1]);
											// Car textures use a limit argument of 120, twice that
											// of the purchase request.
											yield return StartCoroutine(WaitForWWW(textureWww, 120f));
											if (textureWww.isDone && string.IsNullOrEmpty(textureWww.error)) { 
												// The texture is re-encoded as PNG and written as
												// <carnum>-texture1.png in Globals.DataPath, and the
												// car data then points to that file name. A failed
												// download leaves the previous texture reference
												// unchanged.
												byte[] png = textureWww.texture.EncodeToPNG();
												File.WriteAllBytes(Globals.DataPath + "/" + Globals.carnum + "-texture1.png", png);
												Globals.loaddata["c1_cartexture1"] = Globals.carnum + "-texture1.png";
												Globals.carsavedata.c1_cartexture1 = Globals.loaddata["c1_cartexture1"] as String;
												print("Saved cartexture1");
											}
										}
										if (pair[0] == "cartexture2" && sold == 1) { 
											pair[1] = pair[1].Replace("*^*", "=");
											pair[1] = pair[1] + "&username=" + Uri.EscapeUriString(Globals.logindata["username"].ToString());
											textureWww = new WWW(pair[1]);
											yield return StartCoroutine(WaitForWWW(textureWww, 120f));
											if (textureWww.isDone && string.IsNullOrEmpty(textureWww.error)) { 
												byte[] png = textureWww.texture.EncodeToPNG();
												File.WriteAllBytes(Globals.DataPath + "/" + Globals.carnum + "-texture2.png", png);
												Globals.loaddata["c1_cartexture2"] = Globals.carnum + "-texture2.png";
												Globals.carsavedata.c1_cartexture2 = Globals.loaddata["c1_cartexture2"] as String;
												print("Saved cartexture2");
											}
										}
									}
									// Raised here only for replies that contain ';' and '='. A
									// reply without them also keeps are_we_good at 1 and is caught
									// as Fatal Error 8745 in the final pass.
									if (are_we_good == 1) { 
										Globals.message = "Fatal Error 1.";
										Globals.started = 93.4f;
									}
								}
							} else { 
								Globals.message = "Timed out.";
								print(www.text);
								Globals.started = 93.4f;
							}
						} else { 
							Globals.message = "Timed out.";
							print(www.text);
							Globals.started = 93.4f;
						}
					} else { 
						// Items not selected get status 0, so the results cover every index.
						Globals.buyingresults["itemstatus" + v] = 0;
					}
				}
			} else if (RuntimeServices.EqualityOperator(shop, "5")) { 
				print("Starting to send car buy data");
				for (v = 0; v < int.Parse(Globals.items["items"].ToString()); v++) { 
					// Unless Globals.lvcheck holds one of these four values, the selection is
					// cleared first, so the check below fails and status 0 is recorded.
					if (Globals.lvcheck != 66 && Globals.lvcheck != 48 && Globals.lvcheck != 56 && Globals.lvcheck != 42) { 
						Globals.buying["buyingitem" + v] = 0;
						print("NO BUYING ALLOWED PIRATE");
					}
					// A purchase also needs a target slot in buyingslot; without one the item is
					// reported as not bought.
					if (RuntimeServices.EqualityOperator(Globals.buying["buyingitem" + v], 1) && Globals.buying["buyingslot" + v] != null) { 
						Car savecardat = new Car();
						savecardat.started = "OK";
						savecardat.username = (string)Globals.username;
						int itemnumber = int.Parse(Globals.items["item" + v].ToString());
						// Items 194–203 map to models 1–10 (item number minus 193). Any other
						// number leaves c1_carmodel unassigned.
						if (itemnumber == 194) { 
							savecardat.c1_carmodel = "1";
						} else if (itemnumber == 195) { 
							savecardat.c1_carmodel = "2";
						} else if (itemnumber == 196) { 
							savecardat.c1_carmodel = "3";
						} else if (itemnumber == 197) { 
							savecardat.c1_carmodel = "4";
						} else if (itemnumber == 198) { 
							savecardat.c1_carmodel = "5";
						} else if (itemnumber == 199) { 
							savecardat.c1_carmodel = "6";
						} else if (itemnumber == 200) { 
							savecardat.c1_carmodel = "7";
						} else if (itemnumber == 201) { 
							savecardat.c1_carmodel = "8";
						} else if (itemnumber == 202) { 
							savecardat.c1_carmodel = "9";
						} else if (itemnumber == 203) { 
							savecardat.c1_carmodel = "10";
						}
						savecardat.c1_carclass = "1";
						// Random.Range with integers excludes the upper bound, so the id falls in
						// 1–499999.
						savecardat.c1_carid = UnityEngine.Random.Range(1, 500000).ToString();
						savecardat.c1_carcolors = "1222331312777766666";
						savecardat.c1_color1 = "9999990";
						savecardat.c1_color2 = "cccccc2";
						savecardat.c1_color3 = "FFFFFF0";
						savecardat.c1_color4 = "FFFFFF0";
						savecardat.c1_color5 = "0000000";
						savecardat.c1_color6 = "3737370";
						savecardat.c1_color7 = "0000000";
						savecardat.c1_cartexture1 = "http://www.placeholder.example/blank.png";
						savecardat.c1_cartexture2 = "http://www.placeholder.example/blank.png";
						savecardat.highscoresp = "000100";
						savecardat.highscoredp = "000100";
						savecardat.highscorest = "000100";
						savecardat.backbumperhits = "0";
						savecardat.c1_carupgrades = "1133000000000000";
						savecardat.c2_carmodel = "";
						savecardat.c2_carclass = "";
						savecardat.c2_carcolors = "";
						savecardat.c2_carcolor1 = "";
						savecardat.c2_carcolor2 = "";
						savecardat.c2_carcolor3 = "";
						savecardat.c2_carcolor4 = "";
						savecardat.c2_carcolor5 = "";
						savecardat.c2_carcolor6 = "";
						savecardat.c2_carcolor7 = "";
						savecardat.c2_plaque = "http://www.placeholder.example/blank.png";
						savecardat.c2_cartexture1 = "http://www.placeholder.example/blank.png";
						savecardat.c2_cartexture2 = "http://www.placeholder.example/blank.png";
						savecardat.carsp = "000100";
						savecardat.cardp = "000100";
						savecardat.carst = "000100";
						savecardat.sp = "000100";
						savecardat.dp = "000100";
						savecardat.st = "000100";
						savecardat.backbumperhits = "0";
						savecardat.dancingscore = "0";
						savecardat.dancingmultiplier = "0";
						savecardat.dancingfinalscore = "0";
						savecardat.name = "StarterChipper";
						savecardat.c1_plaque = "http://www.placeholder.example/blank.png";
						savecardat.complete = "OK";

						// Colors and upgrades are encrypted only for the save and decrypted right
						// after, so the in-memory Car keeps plain values. The final pass of mode 4
						// uses the same round trip for the current car.
						savecardat.c1_carcolors = encryptString(savecardat.c1_carcolors, 1);
						savecardat.c1_carupgrades = encryptString(savecardat.c1_carupgrades, 1);
						// The file name uses the slot number, for example Car3.xml for slot 3.
						GetComponent<SaveGame>().Save("Car" + Globals.buying["buyingslot" + v] + ".xml", savecardat);
						savecardat.c1_carcolors = decryptString(savecardat.c1_carcolors);
						savecardat.c1_carupgrades = decryptString(savecardat.c1_carupgrades);

						// When the slot being filled holds the car currently loaded, the new car
						// replaces Globals.carsavedata and every field is copied into
						// Globals.loaddata.
						if (RuntimeServices.EqualityOperator(Globals.carnum, int.Parse(Globals.buying["buyingslot" + v].ToString()))) { 
							Globals.carsavedata = savecardat;
							Globals.loaddata["started"] = Globals.carsavedata.started;
							Globals.loaddata["username"] = Globals.carsavedata.username;
							Globals.loaddata["c1_carmodel"] = Globals.carsavedata.c1_carmodel;
							Globals.loaddata["c1_carclass"] = Globals.carsavedata.c1_carclass;
							Globals.loaddata["c1_carid"] = Globals.carsavedata.c1_carid;
							Globals.loaddata["c1_carcolors"] = Globals.carsavedata.c1_carcolors;
							Globals.loaddata["c1_color1"] = Globals.carsavedata.c1_color1;
							Globals.loaddata["c1_color2"] = Globals.carsavedata.c1_color2;
							Globals.loaddata["c1_color3"] = Globals.carsavedata.c1_color3;
							Globals.loaddata["c1_color4"] = Globals.carsavedata.c1_color4;
							Globals.loaddata["c1_color5"] = Globals.carsavedata.c1_color5;
							Globals.loaddata["c1_color6"] = Globals.carsavedata.c1_color6;
							Globals.loaddata["c1_color7"] = Globals.carsavedata.c1_color7;
							Globals.loaddata["c1_cartexture1"] = Globals.carsavedata.c1_cartexture1;
							Globals.loaddata["c1_cartexture2"] = Globals.carsavedata.c1_cartexture2;
							Globals.loaddata["highscoresp"] = Globals.carsavedata.highscoresp;
							Globals.loaddata["highscoredp"] = Globals.carsavedata.highscoredp;
							Globals.loaddata["highscorest"] = Globals.carsavedata.highscorest;
							Globals.loaddata["c1_carupgrades"] = Globals.carsavedata.c1_carupgrades;
							Globals.loaddata["c2_carmodel"] = Globals.carsavedata.c2_carmodel;
							Globals.loaddata["c2_carclass"] = Globals.carsavedata.c2_carclass;
							Globals.loaddata["c2_carcolors"] = Globals.carsavedata.c2_carcolors;
							Globals.loaddata["c2_carcolor1"] = Globals.carsavedata.c2_carcolor1;
							Globals.loaddata["c2_carcolor2"] = Globals.carsavedata.c2_carcolor2;
							Globals.loaddata["c2_carcolor3"] = Globals.carsavedata.c2_carcolor3;
							Globals.loaddata["c2_carcolor4"] = Globals.carsavedata.c2_carcolor4;
							Globals.loaddata["c2_carcolor5"] = Globals.carsavedata.c2_carcolor5;
							Globals.loaddata["c2_carcolor6"] = Globals.carsavedata.c2_carcolor6;
							Globals.loaddata["c2_carcolor7"] = Globals.carsavedata.c2_carcolor7;
							Globals.loaddata["c2_plaque"] = Globals.carsavedata.c2_plaque;
							Globals.loaddata["c2_cartexture1"] = Globals.carsavedata.c2_cartexture1;
							Globals.loaddata["c2_cartexture2"] = Globals.carsavedata.c2_cartexture2;
							Globals.loaddata["carsp"] = Globals.carsavedata.carsp;
							Globals.loaddata["cardp"] = Globals.carsavedata.cardp;
							Globals.loaddata["carst"] = Globals.carsavedata.carst;
							Globals.loaddata["sp"] = Globals.carsavedata.sp;
							Globals.loaddata["dp"] = Globals.carsavedata.dp;
							Globals.loaddata["st"] = Globals.carsavedata.st;
							Globals.loaddata["backbumperhits"] = Globals.carsavedata.backbumperhits;
							Globals.loaddata["dancingscore"] = Globals.carsavedata.dancingscore;
							Globals.loaddata["dancingmultiplier"] = Globals.carsavedata.dancingmultiplier;
							Globals.loaddata["dancingfinalscore"] = Globals.carsavedata.dancingfinalscore;
							Globals.loaddata["name"] = Globals.carsavedata.name;
							Globals.loaddata["c1_plaque"] = Globals.carsavedata.c1_plaque;
							Globals.loaddata["complete"] = Globals.carsavedata.complete;
							print("Saving over current car");
						}

						// Slots 1–20 map to the numbered fields of the user save. Any other slot
						// only logs "NOTHING", while the logindata keys below are still written
						// for it.
						object slot = Globals.buying["buyingslot" + v];
						if (RuntimeServices.EqualityOperator(slot, 1)) { 
							Globals.usersavedata.carexist_1 = "1";
							Globals.usersavedata.carmodel_1 = savecardat.c1_carmodel;
							Globals.usersavedata.carname_1 = "StarterChipper";
							Globals.usersavedata.carclass_1 = "1";
						} else if (RuntimeServices.EqualityOperator(slot, 2)) { 
							Globals.usersavedata.carexist_2 = "1";
							Globals.usersavedata.carmodel_2 = savecardat.c1_carmodel;
							Globals.usersavedata.carname_2 = "StarterChipper";
							Globals.usersavedata.carclass_2 = "1";
						} else if (RuntimeServices.EqualityOperator(slot, 3)) { 
							Globals.usersavedata.carexist_3 = "1";
							Globals.usersavedata.carmodel_3 = savecardat.c1_carmodel;
							Globals.usersavedata.carname_3 = "StarterChipper";
							Globals.usersavedata.carclass_3 = "1";
						} else if (RuntimeServices.EqualityOperator(slot, 4)) { 
							Globals.usersavedata.carexist_4 = "1";
							Globals.usersavedata.carmodel_4 = savecardat.c1_carmodel;
							Globals.usersavedata.carname_4 = "StarterChipper";
							Globals.usersavedata.carclass_4 = "1";
						} else if (RuntimeServices.EqualityOperator(slot, 5)) { 
							Globals.usersavedata.carexist_5 = "1";
							Globals.usersavedata.carmodel_5 = savecardat.c1_carmodel;
							Globals.usersavedata.carname_5 = "StarterChipper";
							Globals.usersavedata.carclass_5 = "1";
						} else if (RuntimeServices.EqualityOperator(slot, 6)) { 
							Globals.usersavedata.carexist_6 = "1";
							Globals.usersavedata.carmodel_6 = savecardat.c1_carmodel;
							Globals.usersavedata.carname_6 = "StarterChipper";
							Globals.usersavedata.carclass_6 = "1";
						} else if (RuntimeServices.EqualityOperator(slot, 7)) { 
							Globals.usersavedata.carexist_7 = "1";
							Globals.usersavedata.carmodel_7 = savecardat.c1_carmodel;
							Globals.usersavedata.carname_7 = "StarterChipper";
							Globals.usersavedata.carclass_7 = "1";
						} else if (RuntimeServices.EqualityOperator(slot, 8)) { 
							Globals.usersavedata.carexist_8 = "1";
							Globals.usersavedata.carmodel_8 = savecardat.c1_carmodel;
							Globals.usersavedata.carname_8 = "StarterChipper";
							Globals.usersavedata.carclass_8 = "1";
						} else if (RuntimeServices.EqualityOperator(slot, 9)) { 
							Globals.usersavedata.carexist_9 = "1";
							Globals.usersavedata.carmodel_9 = savecardat.c1_carmodel;
							Globals.usersavedata.carname_9 = "StarterChipper";
							Globals.usersavedata.carclass_9 = "1";
						} else if (RuntimeServices.EqualityOperator(slot, 10)) { 
							Globals.usersavedata.carexist_10 = "1";
							Globals.usersavedata.carmodel_10 = savecardat.c1_carmodel;
							Globals.usersavedata.carname_10 = "StarterChipper";
							Globals.usersavedata.carclass_10 = "1";
						} else if (RuntimeServices.EqualityOperator(slot, 11)) { 
							Globals.usersavedata.carexist_11 = "1";
							Globals.usersavedata.carmodel_11 = savecardat.c1_carmodel;
							Globals.usersavedata.carname_11 = "StarterChipper";
							Globals.usersavedata.carclass_11 = "1";
						} else if (RuntimeServices.EqualityOperator(slot, 12)) { 
							Globals.usersavedata.carexist_12 = "1";
							Globals.usersavedata.carmodel_12 = savecardat.c1_carmodel;
							Globals.usersavedata.carname_12 = "StarterChipper";
							Globals.usersavedata.carclass_12 = "1";
						} else if (RuntimeServices.EqualityOperator(slot, 13)) { 
							Globals.usersavedata.carexist_13 = "1";
							Globals.usersavedata.carmodel_13 = savecardat.c1_carmodel;
							Globals.usersavedata.carname_13 = "StarterChipper";
							Globals.usersavedata.carclass_13 = "1";
						} else if (RuntimeServices.EqualityOperator(slot, 14)) { 
							Globals.usersavedata.carexist_14 = "1";
							Globals.usersavedata.carmodel_14 = savecardat.c1_carmodel;
							Globals.usersavedata.carname_14 = "StarterChipper";
							Globals.usersavedata.carclass_14 = "1";
						} else if (RuntimeServices.EqualityOperator(slot, 15)) { 
							Globals.usersavedata.carexist_15 = "1";
							Globals.usersavedata.carmodel_15 = savecardat.c1_carmodel;
							Globals.usersavedata.carname_15 = "StarterChipper";
							Globals.usersavedata.carclass_15 = "1";
						} else if (RuntimeServices.EqualityOperator(slot, 16)) { 
							Globals.usersavedata.carexist_16 = "1";
							Globals.usersavedata.carmodel_16 = savecardat.c1_carmodel;
							Globals.usersavedata.carname_16 = "StarterChipper";
							Globals.usersavedata.carclass_16 = "1";
						} else if (RuntimeServices.EqualityOperator(slot, 17)) { 
							Globals.usersavedata.carexist_17 = "1";
							Globals.usersavedata.carmodel_17 = savecardat.c1_carmodel;
							Globals.usersavedata.carname_17 = "StarterChipper";
							Globals.usersavedata.carclass_17 = "1";
						} else if (RuntimeServices.EqualityOperator(slot, 18)) { 
							Globals.usersavedata.carexist_18 = "1";
							Globals.usersavedata.carmodel_18 = savecardat.c1_carmodel;
							Globals.usersavedata.carname_18 = "StarterChipper";
							Globals.usersavedata.carclass_18 = "1";
						} else if (RuntimeServices.EqualityOperator(slot, 19)) { 
							Globals.usersavedata.carexist_19 = "1";
							Globals.usersavedata.carmodel_19 = savecardat.c1_carmodel;
							Globals.usersavedata.carname_19 = "StarterChipper";
							Globals.usersavedata.carclass_19 = "1";
						} else if (RuntimeServices.EqualityOperator(slot, 20)) { 
							Globals.usersavedata.carexist_20 = "1";
							Globals.usersavedata.carmodel_20 = savecardat.c1_carmodel;
							Globals.usersavedata.carname_20 = "StarterChipper";
							Globals.usersavedata.carclass_20 = "1";
						} else Debug.Log("NOTHING");
						// logindata mirrors the slot fields under keys such as "carmodel_3", and
						// the icon lookups below read from it.
						Globals.logindata["carexist_" + slot] = "1";
						Globals.logindata["carmodel_" + slot] = savecardat.c1_carmodel;
						Globals.logindata["carname_" + slot] = "StarterChipper";
						Globals.logindata["carclass_" + slot] = "1";
						string carmodel = Globals.logindata["carmodel_" + slot].ToString();
						// Icons are loaded from Resources unless functions.wwwtextures already has
						// an entry for this slot or model. The second icon uses the path
						// carimages/<model>r.png.
						if (!functions.wwwtextures.ContainsKey("carslot" + slot)) { 
							GetComponent<guiupdate>().caricons["car" + slot] = (Texture2D)Resources.Load("carimages/" + carmodel, typeof(Texture2D));
						}
						string shortpath = Globals.logindata["carmodel_" + slot].ToString() + "r.png";
						if (!functions.wwwtextures.ContainsKey("car" + Globals.logindata["carmodel_" + slot].ToString())) { 
							GetComponent<guiupdate>().caricons["car" + slot + "r"] = (Texture2D)Resources.Load("carimages/" + shortpath, typeof(Texture2D));
						}
						// User.xml is saved after each car, so the slot list on disk matches the
						// car files already written.
						GetComponent<SaveGame>().Save("User.xml", Globals.usersavedata);
						if (guiupdate.oneitemonly != 1) { 
							SaleItems savesaleitems = null;
							savesaleitems = GetComponent<SaveGame>().Loadsaleitems("SaleItems" + shop + ".xml", saleItems);
							// Matching entries are removed by index before the stock is written
							// back, so a bought car is not offered again until the stock is
							// rebuilt.
							for (i = 0; i < savesaleitems.Items.Count; i++) { 
								if (savesaleitems.Items[i] == Globals.items["item" + v]) { 
									savesaleitems.Items.RemoveAt(i);
								}
							}
							GetComponent<SaveGame>().Save("SaleItems" + shop + ".xml", savesaleitems);
						}
						// Cars need no server confirmation, so each selected car is reported as
						// bought.
						Globals.buyingresults["itemstatus" + v] = 1;
					} else { 
						Globals.buyingresults["itemstatus" + v] = 0;
					}
				}
			} else { 
				print("Starting to send data");
				for (v = 0; v < int.Parse(Globals.items["items"].ToString()); v++) { 
					if (RuntimeServices.EqualityOperator(Globals.buying["buyingitem" + v], 1)) { 
						// shopupgrade receives the current c1_carupgrades as a character array,
						// the upgrade slot from buying["upgrade" + index] and the item id. Its
						// result replaces the upgrade string in Globals.loaddata, and the car file
						// is saved in the final pass.
						Globals.loaddata["c1_carupgrades"] = shopupgrade((UnityScript.Lang.Array)(System.Array)Globals.loaddata["c1_carupgrades"].ToString().ToCharArray(), RuntimeServices.UnboxInt32(Globals.buying["upgrade" + v]), Globals.items["item" + v]);
						Globals.buyingresults["itemstatus" + v] = 1;
						if (guiupdate.oneitemonly != 1) { 
							SaleItems loadsaleitems = new SaleItems();
							SaleItems savesaleitems = null;
							// The bought item is removed from this shop's stock file, as for cars.
							savesaleitems = GetComponent<SaveGame>().Loadsaleitems("SaleItems" + shop + ".xml", loadsaleitems);
							for (i = 0; i < savesaleitems.Items.Count; i++) { 
								if (savesaleitems.Items[i] == Globals.items["item" + v]) { 
									savesaleitems.Items.RemoveAt(i);
								}
							}
							GetComponent<SaveGame>().Save("SaleItems" + shop + ".xml", savesaleitems);
						}
					}
				}
			}
		}

		// Second pass for mode 1: characters 4 to 7 of c1_carupgrades each give an item id through
		// TLGToInt, so the string must be at least eight characters long.
		if (RuntimeServices.EqualityOperator(mode, 1)) { 
			for (i = 4; i <= 7; i++) { 
				int itemid = TLGToInt(Globals.loaddata["c1_carupgrades"].ToString()[i]);
				Globals.mypumps["itemid" + i] = itemid;
				// Fields come from the catalog under "<id>-field" keys, so mode 1's parse must
				// have run first.
				Globals.mypumps["item" + i] = Globals.allitems[itemid + "-name"];
				Globals.mypumps["shop" + i] = Globals.allitems[itemid + "-shop"];
				Globals.mypumps["quality" + i] = Globals.allitems[itemid + "-quality"];
				Globals.mypumps["url" + i] = Globals.allitems[itemid + "-url"];
			}
		} else if (RuntimeServices.EqualityOperator(mode, 2)) { 
			// Modes 2 to 4 scroll the shop list back to the top.
			guiupdate.scrollViewVector.y = 0;
		} else if (RuntimeServices.EqualityOperator(mode, 3)) { 
			guiupdate.scrollViewVector.y = 0;
		} else if (RuntimeServices.EqualityOperator(mode, 4)) { 
			guiupdate.scrollViewVector.y = 0;
		}

		// Third pass for mode 1: each rarity swatch texture in guiupdate is filled with one solid
		// color: grey, white, green, blue, then orange for legendary.
		if (RuntimeServices.EqualityOperator(mode, 1)) { 
			y = 0;
			while (y < GetComponent<guiupdate>().poor.height) { 
				for (x = 0; x < GetComponent<guiupdate>().poor.width; x++) { 
					GetComponent<guiupdate>().poor.SetPixel(x, y, Color.grey);
				}
				y++;
			}
			y = 0;
			while (y < GetComponent<guiupdate>().common.height) { 
				for (x = 0; x < GetComponent<guiupdate>().common.width; x++) { 
					GetComponent<guiupdate>().common.SetPixel(x, y, Color.white);
				}
				y++;
			}
			y = 0;
			while (y < GetComponent<guiupdate>().uncommon.height) { 
				for (x = 0; x < GetComponent<guiupdate>().uncommon.width; x++) { 
					GetComponent<guiupdate>().uncommon.SetPixel(x, y, Color.green);
				}
				y++;
			}
			y = 0;
			while (y < GetComponent<guiupdate>().rare.height) { 
				for (x = 0; x < GetComponent<guiupdate>().rare.width; x++) { 
					GetComponent<guiupdate>().rare.SetPixel(x, y, Color.blue);
				}
				y++;
			}
			// Orange comes from HexToRGB, since Color has no predefined orange.
			Color orange = HexToRGB("ff8c00");
			y = 0;
			while (y < GetComponent<guiupdate>().legendary.height) { 
				for (x = 0; x < GetComponent<guiupdate>().legendary.width; x++) { 
					GetComponent<guiupdate>().legendary.SetPixel(x, y, orange);
				}
				y++;
			}
			// SetPixel changes stay on the CPU copy until Apply uploads them, so each swatch is
			// applied once after filling.
			GetComponent<guiupdate>().poor.Apply();
			GetComponent<guiupdate>().common.Apply();
			GetComponent<guiupdate>().uncommon.Apply();
			GetComponent<guiupdate>().rare.Apply();
			GetComponent<guiupdate>().legendary.Apply();

			for (v = 4; v <= 7; v++) { 
				// Icons for the four installed items are keyed by url and loaded from
				// Resources/shopitems unless functions.wwwtextures already holds the item.
				if (!functions.wwwtextures.ContainsKey("item" + Globals.mypumps["itemid" + v].ToString())) { 
					GetComponent<guiupdate>().itemicons[(string)Globals.mypumps["url" + v]] = (Texture2D)Resources.Load("shopitems/" + Globals.mypumps["url" + v], typeof(Texture2D));
				}
			}
			// Globals.shoploaded is set to the number of the mode that just finished.
			Globals.shoploaded = 1;
		} else if (RuntimeServices.EqualityOperator(mode, 2)) { 
			// Walks shop ids 0 up to and including the stored count, then shop 20. Type "1" shops
			// try their logo as a URL with limit argument 1 and fall back to Resources/shoplogos
			// if the request errors or is not done.
			for (v = 0; v <= int.Parse(Globals.shops["shops"].ToString()); v++) { 
				if (!functions.wwwtextures.ContainsKey("shop" + v.ToString())) { 
					if (Globals.shops["shoptype" + v] == "1") { 
						textureWww = new WWW(Globals.shops["logo" + v].ToString());
						yield return StartCoroutine(WaitForWWW(textureWww, 1f));
						if (textureWww.isDone && string.IsNullOrEmpty(textureWww.error)) { 
							GetComponent<guiupdate>().shopicons[v] = textureWww.texture;
						} else { 
							GetComponent<guiupdate>().shopicons[v] = (Texture2D)Resources.Load("shoplogos/" + Globals.shops["logo" + v], typeof(Texture2D));
						}
					} else { 
						GetComponent<guiupdate>().shopicons[v] = (Texture2D)Resources.Load("shoplogos/" + Globals.shops["logo" + v], typeof(Texture2D));
					}
				}
			}
			// Shop 20 is handled on its own because the stored count covers only the shops from
			// the file.
			if (!functions.wwwtextures.ContainsKey("shop20")) { 
				if (Globals.shops["shoptype20"] == "1") { 
					textureWww = new WWW(Globals.shops["logo20"].ToString());
					yield return StartCoroutine(WaitForWWW(textureWww, 1f));
					if (textureWww.isDone && string.IsNullOrEmpty(textureWww.error)) { 
						GetComponent<guiupdate>().shopicons[20] = textureWww.texture;
					} else { 
						GetComponent<guiupdate>().shopicons[20] = (Texture2D)Resources.Load("shoplogos/" + Globals.shops["logo20"], typeof(Texture2D));
					}
				} else { 
					GetComponent<guiupdate>().shopicons[20] = (Texture2D)Resources.Load("shoplogos/" + Globals.shops["logo20"], typeof(Texture2D));
				}
			}
			Globals.shoploaded = 2;
		} else if (RuntimeServices.EqualityOperator(mode, 3)) { 
			// Loads an icon, keyed by its url, for every item not flagged ignore "1". Type "1"
			// shops download it; the others load Resources/shopitems/<url>.
			for (v = 0; v < int.Parse(Globals.items["items"].ToString()); v++) { 
				if (Globals.items["ignore" + v] != "1") { 
					// Progress text for the UI, for example "Loading texture for item 2 out of 7".
					Globals.loaded = "Loading texture for item " + v + " out of " + Globals.items["items"];
					if (Globals.shops["shoptype" + shop] == "1") { 
						textureWww = new WWW(Globals.items["url" + v].ToString());
						yield return StartCoroutine(WaitForWWW(textureWww, 60f));
						GetComponent<guiupdate>().itemicons[Globals.items["url" + v]] = textureWww.texture;
					} else { 
						GetComponent<guiupdate>().itemicons[Globals.items["url" + v]] = (Texture2D)Resources.Load("shopitems/" + Globals.items["url" + v], typeof(Texture2D));
					}
				}
			}
			// In oneitemonly mode the shop's stock file is deleted once the icons are in, so the
			// next visit finds no file and builds a new stock.
			if (guiupdate.oneitemonly == 1) { 
				for (i = 0; i <= 5; i++) { 
					if (File.Exists(Path.Combine(Globals.DataPath, "SaleItems" + shop + ".xml"))) { 
						File.Delete(Path.Combine(Globals.DataPath, "SaleItems" + shop + ".xml"));
					}
				}
			}
			Globals.shoploaded = 3;
		} else if (RuntimeServices.EqualityOperator(mode, 4)) { 
			// Final pass of mode 4: a failed server purchase stops here, with no cash taken and
			// nothing saved.
			if (are_we_good == 1) { 
				Globals.message = "Fatal Error 8745.";
				Globals.started = 93.4f;
			} else { 
				// The whole order is charged in one step from buying["totalamount"]. The new cash
				// is then copied into logindata and the user save.
				Globals.cash -= int.Parse(Globals.buying["totalamount"].ToString());
				Globals.logindata["cash"] = Globals.cash;
				Globals.usersavedata.cash = Globals.logindata["cash"].ToString();
				GetComponent<SaveGame>().Save("User.xml", Globals.usersavedata);

				// Upgrades changed by the upgrade branch are copied into the car save and written
				// to Car<carnum>.xml with the encrypt/decrypt round trip.
				Globals.carsavedata.c1_carupgrades = Globals.loaddata["c1_carupgrades"] as String;
				Globals.carsavedata.c1_carcolors = encryptString(Globals.carsavedata.c1_carcolors, 1);
				Globals.carsavedata.c1_carupgrades = encryptString(Globals.carsavedata.c1_carupgrades, 1);
				GetComponent<SaveGame>().Save("Car" + Globals.carnum + ".xml", Globals.carsavedata);
				Globals.carsavedata.c1_carcolors = decryptString(Globals.carsavedata.c1_carcolors);
				Globals.carsavedata.c1_carupgrades = decryptString(Globals.carsavedata.c1_carupgrades);
				if (guiupdate.oneitemonly == 1) { 
					for (i = 0; i <= 5; i++) { 
						if (File.Exists(Path.Combine(Globals.DataPath, "SaleItems" + shop + ".xml"))) { 
							File.Delete(Path.Combine(Globals.DataPath, "SaleItems" + shop + ".xml"));
						}
					}
					// In oneitemonly mode the stock file is removed and the " \n(1 item limit)"
					// note is stripped from this shop's description.
					Globals.shops["description" + shop] = Globals.shops["description" + shop].Replace(" \n(1 item limit)", "");
				}
				Globals.shoploaded = 4;
				// A completed purchase sets Globals.started to 22.3f, where failures set 93.4f.
				Globals.started = 22.3f;
			}
		}
		// Frees assets that are no longer referenced, such as icons dropped from the tables,
		// before the coroutine's last frame.
		Resources.UnloadUnusedAssets();
		yield return null;
	}
}
