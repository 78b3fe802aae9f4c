/*
 * Applies the effect of an in-app purchase, named by a product string, after making sure the item
 * catalogue from the bundled data/Items XML has been parsed into Globals.allitems. The unlock
 * purchases load the unlocked-item list, either from the saved UnlockedItems.xml or from the
 * bundled resource (which is then saved). They append catalogue ids in the ranges tied to that
 * product, mirror the list into Globals.UnlockedItems and save it again. The buyany purchases
 * rebuild one shop's SaleItems file from unlocked ids, mark it one-item-only and open that shop,
 * while the money purchases add cash, persist User.xml and reset the shop view. State is shared
 * through static fields of Globals and guiupdate and through files under Globals.DataPath.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Security.Cryptography;
using System;
using System.Xml;
using System.IO;

public partial class functions : MonoBehaviour
{
	/// <summary>
	/// purchaseditem is compared with each product string through object.Equals, so only a string
	/// with identical content selects a branch; an unrecognised value still triggers the catalogue
	/// load below but changes nothing else and leaves reloadshop at 0.
	/// </summary>
	public virtual void InAppPurchase( object purchaseditem)
	{
		Globals.loaded = "Loading...";

		print ("InAppPurchase: " + purchaseditem);

		// Set to 1 by the full-game and unlock branches (only while Globals.started is above 9)
		// and by restock_shops; it is checked once at the end to wipe and reload every shop.
		int reloadshop = 0;
		string shoptocheck = "222";
		int i;
		// The catalogue is parsed only once: a null entry under "items" is taken to mean it has
		// not been loaded, and the item count stored there after parsing keeps later calls from
		// reading the XML again.
		if(Globals.allitems["items"] == null)
		{
			TextAsset itemtextAsset = (TextAsset)Resources.Load( "data/Items", typeof(TextAsset));
					
			XmlReader xmlReader = XmlReader.Create(new StringReader(itemtextAsset.text));
					
			int data = 0;
					
			int count = 0;
		// The first pass through the loop consumes the Items root start tag, then each item
		// element is read field by field; ReadStartElement throws an XmlException unless the
		// fields appear in exactly this order: itemid, name, description, quality, type, carmodel,
		// url, shop, price.
		while(xmlReader.Read()){
		
			if(data == 0){
				xmlReader.ReadStartElement("Items");
						
				data = 1;
			}
			if(xmlReader.IsStartElement("item")){
				xmlReader.ReadStartElement ("item");
				xmlReader.ReadStartElement("itemid");
				string loadcheck = xmlReader.ReadString();
				// The total grows only for an id not already stored as a value in allitems, so an
				// id repeated in the XML is counted once even though it still gets its own
				// position entry below.
				if(!(Globals.allitems.ContainsValue(loadcheck)))
				Globals.totalitemsavailable += 1;
				// Integer keys map catalogue position to item id (0 to the first id read, 1 to the
				// second, and so on), while string keys made of the id plus a suffix hold that
				// item's fields; the unlock loops walk positions 0 to count-1 through this
				// mapping.
				Globals.allitems[count] = loadcheck;
				xmlReader.ReadEndElement();
				xmlReader.ReadStartElement ("name");
				Globals.allitems[loadcheck+"-name"] = xmlReader.ReadString();
				xmlReader.ReadEndElement ();		
				xmlReader.ReadStartElement ("description");
				Globals.allitems[loadcheck+"-description"] = xmlReader.ReadString();
				xmlReader.ReadEndElement ();	
				xmlReader.ReadStartElement ("quality");
				Globals.allitems[loadcheck+"-quality"] = xmlReader.ReadString();
				xmlReader.ReadEndElement ();		
				xmlReader.ReadStartElement ("type");
				Globals.allitems[loadcheck+"-type"] = xmlReader.ReadString();
				xmlReader.ReadEndElement ();	
				xmlReader.ReadStartElement ("carmodel");
				Globals.allitems[loadcheck+"-carmodel"] = xmlReader.ReadString();
				xmlReader.ReadEndElement ();		
				xmlReader.ReadStartElement ("url");
				// The .jpg extension is removed from the stored url, so a value such as
				// pics/12.jpg is kept as pics/12.
				Globals.allitems[loadcheck+"-url"] = xmlReader.ReadString().Replace(".jpg",string.Empty);
				xmlReader.ReadEndElement ();		
				xmlReader.ReadStartElement ("shop");
				Globals.allitems[loadcheck+"-shop"] = xmlReader.ReadString();
				xmlReader.ReadEndElement ();								
				xmlReader.ReadStartElement ("price");
				Globals.allitems[loadcheck+"-price"] = xmlReader.ReadString();
				xmlReader.ReadEndElement ();
				// Closes the item element so the next Read moves on to the following item.
				xmlReader.ReadEndElement ();	
				count+=1;
			}
        }
		// Stores how many items were parsed; the unlock loops read it back through
		// int.Parse(ToString()) as their upper bound.
		Globals.allitems["items"] = count;
		xmlReader.Close();
		}
			if(object.Equals(purchaseditem, "FullGame"))
			{
				Globals.fullmobile = 1;

				// The slot count is kept as a string in the save data and mirrored into logindata
				// before User.xml is written.
				Globals.usersavedata.slots = "20";
		
				Globals.logindata["slots"] = Globals.usersavedata.slots;
				
				GetComponent<SaveGame>().Save("User.xml", Globals.usersavedata);
				// The shop reload is requested only when Globals.started is above 9; otherwise the
				// purchase is saved without touching the sale files.
				if(Globals.started > 9)
				reloadshop = 1;
			}
			else if(object.Equals(purchaseditem, "unlock_cars"))
			{
				Globals.unlock_cars = 1;
				UnlockedItems saveditems = new UnlockedItems();
				UnlockedItems new_list = null;
				// A saved UnlockedItems.xml takes priority; otherwise the bundled
				// data/UnlockedItems resource is loaded and written out at once, so the next
				// purchase finds the file.
				if(File.Exists(Path.Combine(Globals.DataPath, "UnlockedItems.xml")))
					new_list = GetComponent<SaveGame>().Loadunlockeditems("UnlockedItems.xml", saveditems);
				else{
					new_list = ((UnlockedItems)(GetComponent<SaveGame>().LoadResource( "data/UnlockedItems", saveditems) as UnlockedItems));
					GetComponent<SaveGame>().Save("UnlockedItems.xml", new_list);
				}
				// Copies the loaded list into Globals.UnlockedItems by index so that ContainsValue
				// can tell which catalogue ids are already unlocked.
				for(i = 0; i < new_list.Items.Count; i++)
				{
						Globals.UnlockedItems[i] = new_list.Items[i];
				}
				// Replaces both dictionaries with new empty ones, discarding whatever they held.
				Globals.unlockedtext = new Dictionary<int,string>();
				Globals.unlockedtype = new Dictionary<int, int>();
				for(i = 0; i < int.Parse(Globals.allitems["items"].ToString()); i++){
				// Catalogue ids that are already unlocked are skipped, so no id is appended twice.
				if(!(Globals.UnlockedItems.ContainsValue(Globals.allitems[i])))
				{
					// This product adds only ids from 194 through 199; for example, "196" is
					// appended and "120" is not.
					if(	int.Parse(Globals.allitems[i].ToString()) >= 194 && 
						int.Parse(Globals.allitems[i].ToString()) <= 199)
					new_list.Items.Add((string)Globals.allitems[i]);
					// Globals.UnlockedItems is rebuilt from new_list after each id that was not
					// yet unlocked, so the ContainsValue check on later positions sees every id
					// appended so far, including a catalogue id that appears twice.
					Globals.UnlockedItems.Clear();					
					for(var v = 0; v < new_list.Items.Count; v++)
					{
						Globals.UnlockedItems[v] = new_list.Items[v];
					}
				}
				}
				// The merged list is written back to UnlockedItems.xml, replacing the copy loaded
				// or created above.
				GetComponent<SaveGame>().Save("UnlockedItems.xml", new_list);	
				if(Globals.started > 9)
				reloadshop = 1;
			}
			else if(object.Equals(purchaseditem, "unlock_allitems"))
			{
			Globals.unlock_allitems = 1;
				UnlockedItems saveditems = new UnlockedItems();
				UnlockedItems new_list = new UnlockedItems();
				if(File.Exists(Path.Combine(Globals.DataPath, "UnlockedItems.xml")))
					new_list = GetComponent<SaveGame>().Loadunlockeditems("UnlockedItems.xml", saveditems);
				else{
					new_list = ((UnlockedItems)(GetComponent<SaveGame>().LoadResource( "data/UnlockedItems", saveditems) as UnlockedItems));
					GetComponent<SaveGame>().Save("UnlockedItems.xml", new_list);
				}
				for(i = 0; i < new_list.Items.Count; i++)
				{
						Globals.UnlockedItems[i] = new_list.Items[i];
				}
				Globals.unlockedtext = new Dictionary<int,string>();
				Globals.unlockedtype = new Dictionary<int, int>();
				for(i = 0; i < int.Parse(Globals.allitems["items"].ToString()); i++){
				if(!(Globals.UnlockedItems.ContainsValue(Globals.allitems[i])))
				{
					// Taken together, the branches below add every id from 81 through 193: 81 to
					// 96 here, then 152 to 155 and 158 to 193, and the rest of 97 to 157 last; for
					// example, 153 matches the second branch and 156 the last one.
					if(	int.Parse(Globals.allitems[i].ToString()) >= 81 && 
						int.Parse(Globals.allitems[i].ToString()) <= 96){
						if(int.Parse(Globals.allitems[i].ToString()) != 75 &&
							int.Parse(Globals.allitems[i].ToString()) != 62)
					new_list.Items.Add((string)Globals.allitems[i]);
					}
					else if(	int.Parse(Globals.allitems[i].ToString()) >= 152 && 
						int.Parse(Globals.allitems[i].ToString()) <= 155)
					new_list.Items.Add((string)Globals.allitems[i]);
					else if(	int.Parse(Globals.allitems[i].ToString()) > 157 && 
						int.Parse(Globals.allitems[i].ToString()) < 194)
					new_list.Items.Add((string)Globals.allitems[i]);
					else if(int.Parse(Globals.allitems[i].ToString()) >= 97 && 
						int.Parse(Globals.allitems[i].ToString()) <= 157){
						if(	int.Parse(Globals.allitems[i].ToString()) < 152 || 
						int.Parse(Globals.allitems[i].ToString()) > 155)
					new_list.Items.Add((string)Globals.allitems[i]);}
					Globals.UnlockedItems.Clear();
					for(var v = 0; v < new_list.Items.Count; v++)
					{
						Globals.UnlockedItems[v] = new_list.Items[v];
					}
					
				}
				}
				GetComponent<SaveGame>().Save("UnlockedItems.xml", new_list);	
				if(Globals.started > 9)
				reloadshop = 1;
			}
			else if(object.Equals(purchaseditem, "unlock_allperformance"))
			{
				Globals.unlock_allperformance = 1;
				UnlockedItems saveditems = new UnlockedItems();
				UnlockedItems new_list = new UnlockedItems();
				if(File.Exists(Path.Combine(Globals.DataPath, "UnlockedItems.xml")))
					new_list = GetComponent<SaveGame>().Loadunlockeditems("UnlockedItems.xml", saveditems);
				else{
					new_list = ((UnlockedItems)(GetComponent<SaveGame>().LoadResource( "data/UnlockedItems", saveditems) as UnlockedItems));
					GetComponent<SaveGame>().Save("UnlockedItems.xml", new_list);
				}
				for(i = 0; i < new_list.Items.Count; i++)
				{
						Globals.UnlockedItems[i] = new_list.Items[i];
				}
				Globals.unlockedtext = new Dictionary<int,string>();
				Globals.unlockedtype = new Dictionary<int, int>();
				for(i = 0; i < int.Parse(Globals.allitems["items"].ToString()); i++){
				if(!(Globals.UnlockedItems.ContainsValue(Globals.allitems[i])))
				{
					if(	int.Parse(Globals.allitems[i].ToString()) == 75 && 
						int.Parse(Globals.allitems[i].ToString()) == 62)
					new_list.Items.Add((string)Globals.allitems[i]);
					// Ids below 81 are appended; for example, "40" is added and "81" is not.
					if(	int.Parse(Globals.allitems[i].ToString()) < 81)
					new_list.Items.Add((string)Globals.allitems[i]);
					Globals.UnlockedItems.Clear();
					for(var v = 0; v < new_list.Items.Count; v++)
					{
						Globals.UnlockedItems[v] = new_list.Items[v];
					}
					
				}
				}
				GetComponent<SaveGame>().Save("UnlockedItems.xml", new_list);	
				if(Globals.started > 9)
				reloadshop = 1;
			}
			else if(object.Equals(purchaseditem, "unlock_everything"))
			{
				Globals.unlock_everything = 1;
				UnlockedItems new_list = new UnlockedItems();
				if(File.Exists(Path.Combine(Globals.DataPath, "UnlockedItems.xml")))
					new_list = GetComponent<SaveGame>().Loadunlockeditems("UnlockedItems.xml", new_list);
				else{
					new_list = ((UnlockedItems)(GetComponent<SaveGame>().LoadResource( "data/UnlockedItems", new_list) as UnlockedItems));
					GetComponent<SaveGame>().Save("UnlockedItems.xml", new_list);
				}
				// Unlike the other unlock branches, this one clears the dictionary before copying,
				// so it holds exactly the loaded list.
				Globals.UnlockedItems.Clear();
				for(i = 0; i < new_list.Items.Count; i++)
				{
						Globals.UnlockedItems[i] = new_list.Items[i];
				}
				// Every catalogue id not yet present is appended, so after this loop the saved
				// list covers the whole catalogue.
				for(i = 0; i < int.Parse(Globals.allitems["items"].ToString()); i++){
				if(!(Globals.UnlockedItems.ContainsValue(Globals.allitems[i])))
				{
					new_list.Items.Add((string)Globals.allitems[i]);
					Globals.UnlockedItems.Clear();
					for(var v = 0; v < new_list.Items.Count; v++)
					{
						Globals.UnlockedItems[v] = new_list.Items[v];
					}
					
				}
				}
				GetComponent<SaveGame>().Save("UnlockedItems.xml", new_list);	
				if(Globals.started > 9)
				reloadshop = 1;
			}
			else if(object.Equals(purchaseditem, "buyany_car"))
			{
				// Shop 5 is rebuilt; its sale file is deleted first so that the list saved below
				// replaces it.
				shoptocheck = "5";
				
				if(File.Exists(Path.Combine(Globals.DataPath, "SaleItems"+shoptocheck+".xml"))){
					File.Delete(Path.Combine(Globals.DataPath, "SaleItems"+shoptocheck+".xml"));
				}
				SaleItems new_list = new SaleItems();
				
				
				UnlockedItems saveditems = new UnlockedItems();
				UnlockedItems new_list2 = new UnlockedItems();
				// This is the same load-or-create step as in the unlock branches, but here the
				// list is only read, not extended.
				if(File.Exists(Path.Combine(Globals.DataPath, "UnlockedItems.xml")))
					new_list2 = GetComponent<SaveGame>().Loadunlockeditems("UnlockedItems.xml", saveditems);
				else{
					new_list2 = ((UnlockedItems)(GetComponent<SaveGame>().LoadResource( "data/UnlockedItems", saveditems) as UnlockedItems));
					GetComponent<SaveGame>().Save("UnlockedItems.xml", new_list2);
				}
				for(i = 0; i < new_list2.Items.Count; i++)
				{
						Globals.UnlockedItems[i] = new_list2.Items[i];
				}
				new_list = new SaleItems();
				
				// The sale list is stamped with the current day of the month and hour before it is
				// filled.
				int day = System.DateTime.Now.Day;
				int time = System.DateTime.Now.Hour;
				new_list.Day = day;
				new_list.Hour = time;
				// A candidate must have a catalogue quality entry, an id from 194 through 199 and
				// a quality other than 0; for example, id 195 with quality 2 is offered and with
				// quality 0 it is not. int.Parse throws if an id or quality is not a whole number.
				for(i = 0; i < Globals.UnlockedItems.Count; i++){
					if(!(Globals.allitems[Globals.UnlockedItems[i]+"-quality"]==null))
					{
						if(!(Globals.UnlockedItems[i] == null)){
						if(int.Parse((string)Globals.UnlockedItems[i]) >= 194)
							{
								if(int.Parse((string)Globals.UnlockedItems[i]) <= 199)
								{
									if(int.Parse(shoptocheck) == 5)
									{
										if(int.Parse(Globals.allitems[Globals.UnlockedItems[i]+"-quality"].ToString()) != 0)
										{
											new_list.Items.Add((string)Globals.UnlockedItems[i]);	
										}
									}
								}
							}
						}
					}	
				}
						// After the list is saved, the shop is flagged as one-item-only and its
						// description gains the " \n(1 item limit)" suffix, appended again on each
						// such purchase. The shopload coroutine is then started for the shop, and
						// guiupdate is pointed at it.
						guiupdate.oneitemonly = 1;
            			GetComponent<SaveGame>().Save("SaleItems"+shoptocheck+".xml", new_list);	
						Globals.shops["description"+shoptocheck] = Globals.shops["description"+shoptocheck]+" \n(1 item limit)";
						StartCoroutine(shopload(3, shoptocheck));
						// The buyany branches set started to 22.2, while the money branches and
						// the reload block set 22.1.
						Globals.started = 22.2f;
						GetComponent<guiupdate>().shopid = int.Parse(shoptocheck);
						GetComponent<guiupdate>().shopview = int.Parse(shoptocheck);
			}
			else if(object.Equals(purchaseditem, "buyany_item"))
			{
				// Shop 0 is rebuilt from unlocked ids; the old sale file is removed first.
				shoptocheck = "0";
				
				if(File.Exists(Path.Combine(Globals.DataPath, "SaleItems"+shoptocheck+".xml"))){
					File.Delete(Path.Combine(Globals.DataPath, "SaleItems"+shoptocheck+".xml"));
				}
				SaleItems new_list = new SaleItems();
				
				
				UnlockedItems saveditems = new UnlockedItems();
				UnlockedItems new_list2 = new UnlockedItems();
				if(File.Exists(Path.Combine(Globals.DataPath, "UnlockedItems.xml")))
					new_list2 = GetComponent<SaveGame>().Loadunlockeditems("UnlockedItems.xml", saveditems);
				else{
					new_list2 = ((UnlockedItems)(GetComponent<SaveGame>().LoadResource( "data/UnlockedItems", saveditems) as UnlockedItems));
					GetComponent<SaveGame>().Save("UnlockedItems.xml", new_list2);
				}
				for(i = 0; i < new_list2.Items.Count; i++)
				{
						Globals.UnlockedItems[i] = new_list2.Items[i];
				}
				new_list = new SaleItems();
				
				int day = System.DateTime.Now.Day;
				int time = System.DateTime.Now.Hour;
				new_list.Day = day;
				new_list.Hour = time;
				// The loop walks the unlocked ids rather than the catalogue, so only items that
				// are already unlocked can go on sale.
				for(i = 0; i < Globals.UnlockedItems.Count; i++){
					if(!(Globals.allitems[Globals.UnlockedItems[i]+"-quality"]==null))
					{
						if(!(Globals.UnlockedItems[i] == null)){
							// Items with quality 0 are offered unless their id is 0, 75 or 62; the
							// range checks below all require a nonzero quality, so such an item is
							// never added twice.
							if(int.Parse(Globals.allitems[Globals.UnlockedItems[i]+"-quality"].ToString()) == 0  && int.Parse(shoptocheck) == 0)
							{
								if(int.Parse((string)Globals.UnlockedItems[i]) != 0 )
								{
									if(int.Parse((string)Globals.UnlockedItems[i]) != 75)
									{
										if(int.Parse((string)Globals.UnlockedItems[i]) != 62)
										{
									 		new_list.Items.Add((string)Globals.UnlockedItems[i]);
										}
									}
								}
							}
							else if(int.Parse((string)Globals.UnlockedItems[i]) >= 81)
                				{
								// This point is reached only for items whose quality is not 0; ids
								// 81 through 96 are offered, and continue moves on to the next
								// unlocked id once one is added.
								if(int.Parse((string)Globals.UnlockedItems[i]) <= 96)
                	   			{
									if(int.Parse(shoptocheck) == 0)
									{
										if(int.Parse(Globals.allitems[Globals.UnlockedItems[i]+"-quality"].ToString()) != 0)
										{
											new_list.Items.Add((string)Globals.UnlockedItems[i]);
                                    		continue;
										}
									}
								}
						}
						// The following checks cover 152 to 155, 158 to 193, and 97 to 157 outside
						// 152 to 155, so together with the branch above every id from 81 through
						// 193 with a nonzero quality is offered; for example, id 100 with quality
						// 1 passes the last check and id 50 with quality 1 passes none.
						if(int.Parse((string)Globals.UnlockedItems[i]) >= 152)
                				{
								if(int.Parse((string)Globals.UnlockedItems[i]) <= 155)
                	   			{
									if(int.Parse(shoptocheck) == 0)
									{
										if(int.Parse(Globals.allitems[Globals.UnlockedItems[i]+"-quality"].ToString()) != 0)
										{
											new_list.Items.Add((string)Globals.UnlockedItems[i]);
                                    		continue;
										}
									}
								}
						}
						if(int.Parse((string)Globals.UnlockedItems[i]) > 157)
                				{
								if(int.Parse((string)Globals.UnlockedItems[i]) < 194)
                	   			{
									if(int.Parse(shoptocheck) == 0)
									{
										if(int.Parse(Globals.allitems[Globals.UnlockedItems[i]+"-quality"].ToString()) != 0)
										{
											new_list.Items.Add((string)Globals.UnlockedItems[i]);
                                    		continue;
										}
									}
								}
						}
						if(int.Parse((string)Globals.UnlockedItems[i]) >= 97)
                				{
								if(int.Parse((string)Globals.UnlockedItems[i]) <= 157)
                	   			{
									if(int.Parse((string)Globals.UnlockedItems[i]) < 152 || 
									int.Parse((string)Globals.UnlockedItems[i]) > 155)
									{
									if(int.Parse(shoptocheck) == 0)
									{
										if(int.Parse(Globals.allitems[Globals.UnlockedItems[i]+"-quality"].ToString()) != 0)
										{
											new_list.Items.Add((string)Globals.UnlockedItems[i]);
                                    		continue;
										}
									}
									}
								}
						}
					}	
					}
				}
					
						guiupdate.oneitemonly = 1;
            			GetComponent<SaveGame>().Save("SaleItems"+shoptocheck+".xml", new_list);	
						Globals.shops["description"+shoptocheck] = Globals.shops["description"+shoptocheck]+" \n(1 item limit)";
						StartCoroutine(shopload(3, shoptocheck));
						Globals.started = 22.2f;
						GetComponent<guiupdate>().shopid = int.Parse(shoptocheck);
						GetComponent<guiupdate>().shopview = int.Parse(shoptocheck);
			}
			else if(object.Equals(purchaseditem, "buyany_performanceitem"))
			{
				// Shop 1 is rebuilt in the same way as the other buyany shops, with its old sale
				// file deleted first.
				shoptocheck = "1";
				
				if(File.Exists(Path.Combine(Globals.DataPath, "SaleItems"+shoptocheck+".xml"))){
					File.Delete(Path.Combine(Globals.DataPath, "SaleItems"+shoptocheck+".xml"));
				}
				SaleItems new_list = new SaleItems();
				
				
				UnlockedItems saveditems = new UnlockedItems();
				UnlockedItems new_list2 = new UnlockedItems();
				if(File.Exists(Path.Combine(Globals.DataPath, "UnlockedItems.xml")))
					new_list2 = GetComponent<SaveGame>().Loadunlockeditems("UnlockedItems.xml", saveditems);
				else{
					new_list2 = ((UnlockedItems)(GetComponent<SaveGame>().LoadResource( "data/UnlockedItems", saveditems) as UnlockedItems));
					GetComponent<SaveGame>().Save("UnlockedItems.xml", new_list2);
				}
				for(i = 0; i < new_list2.Items.Count; i++)
				{
						Globals.UnlockedItems[i] = new_list2.Items[i];
				}
				new_list = new SaleItems();
				
				int day = System.DateTime.Now.Day;
				int time = System.DateTime.Now.Hour;
				new_list.Day = day;
				new_list.Hour = time;
				for(i = 0; i < Globals.UnlockedItems.Count; i++){
					if(!(Globals.allitems[Globals.UnlockedItems[i]+"-quality"]==null))
					{
						if(!(Globals.UnlockedItems[i] == null)){
							if(int.Parse((string)Globals.UnlockedItems[i]) == 75)
								{
									if(int.Parse((string)Globals.UnlockedItems[i]) == 62)
									{
										new_list.Items.Add((string)Globals.UnlockedItems[i]);
                                    	continue;
									}
								}
							// Ids below 81 with a nonzero quality are offered; for example, id 30
							// with quality 2 is added and id 90 is not.
							if(int.Parse((string)Globals.UnlockedItems[i]) < 81)
							{
							if(int.Parse(shoptocheck) == 1)
							{
								if(int.Parse(Globals.allitems[Globals.UnlockedItems[i]+"-quality"].ToString()) != 0)
								{
									new_list.Items.Add((string)Globals.UnlockedItems[i]);
								}
							}
							}
						}	
					}
					}
					
						guiupdate.oneitemonly = 1;
            			GetComponent<SaveGame>().Save("SaleItems"+shoptocheck+".xml", new_list);	
						Globals.shops["description"+shoptocheck] = Globals.shops["description"+shoptocheck]+" \n(1 item limit)";
						StartCoroutine(shopload(3, shoptocheck));
						Globals.started = 22.2f;
						GetComponent<guiupdate>().shopid = int.Parse(shoptocheck);
						GetComponent<guiupdate>().shopview = int.Parse(shoptocheck);
			}
			else if(object.Equals(purchaseditem, "restock_shops"))
			{
				// This only sets the flag, so the shared block at the end deletes all shop sale
				// files.
				reloadshop = 1;
			}
			else if(object.Equals(purchaseditem, "ingamemoney_1k"))
			{
				// Cash is added to Globals.cash, mirrored into logindata, converted to a string
				// for the save data and then persisted to User.xml, in that order so that the
				// saved value includes the new amount.
				Globals.cash = Globals.cash + 1000;
		
				Globals.logindata["cash"] = Globals.cash;
				Globals.usersavedata.cash = Globals.logindata["cash"].ToString();
				GetComponent<SaveGame>().Save("User.xml", Globals.usersavedata);
				
				// Resets the view to shop 0 at the top of its scroll, with the items and buying
				// lists emptied and currentpurchase set to 99999999; the reload block performs the
				// same reset.
				guiupdate.oneitemonly = 0;
				Globals.started = 22.1f;
				Globals.shoploaded = 2;
				Globals.items.Clear();
				Globals.buying.Clear();
				guiupdate.currentpurchase = 99999999;
				GetComponent<guiupdate>().shopview = 0;
				GetComponent<guiupdate>().shopid = 0;
				guiupdate.scrollViewVector = Vector2.zero;
				guiupdate.scrollamount = 0;
									
			}
			else if(object.Equals(purchaseditem, "ingamemoney_10k"))
			{
				// Same steps as the 1k branch, with 10000 added.
				Globals.cash = Globals.cash + 10000;
		
				Globals.logindata["cash"] = Globals.cash;
				Globals.usersavedata.cash = Globals.logindata["cash"].ToString();
				GetComponent<SaveGame>().Save("User.xml", Globals.usersavedata);
			
				guiupdate.oneitemonly = 0;
				Globals.started = 22.1f;
				Globals.shoploaded = 2;
				Globals.items.Clear();
				Globals.buying.Clear();
				guiupdate.currentpurchase = 99999999;
				GetComponent<guiupdate>().shopview = 0;
				GetComponent<guiupdate>().shopid = 0;
				guiupdate.scrollViewVector = Vector2.zero;
				guiupdate.scrollamount = 0;
				
			}
			else if(object.Equals(purchaseditem, "ingamemoney_50k"))
			{
				// Same steps as the 1k branch, with 50000 added.
				Globals.cash = Globals.cash + 50000;
		
				Globals.logindata["cash"] = Globals.cash;
				Globals.usersavedata.cash = Globals.logindata["cash"].ToString();
				GetComponent<SaveGame>().Save("User.xml", Globals.usersavedata);
			
				guiupdate.oneitemonly = 0;
				Globals.started = 22.1f;
				Globals.shoploaded = 2;
				Globals.items.Clear();
				Globals.buying.Clear();
				guiupdate.currentpurchase = 99999999;
				GetComponent<guiupdate>().shopview = 0;
				GetComponent<guiupdate>().shopid = 0;
				guiupdate.scrollViewVector = Vector2.zero;
				guiupdate.scrollamount = 0;
				
			}
		// The sale files for shops 0 through 5 are deleted so they are built again; restock_shops
		// reaches this even when started is 9 or less, but the view reset below runs only above 9.
		if(reloadshop == 1){
			print ("Refreshing All Shops");
		for(i = 0; i <= 5; i++)
			{
				if(File.Exists(Path.Combine(Globals.DataPath, "SaleItems"+i+".xml"))){
					File.Delete(Path.Combine(Globals.DataPath, "SaleItems"+i+".xml"));
				}
			}
				if(Globals.started > 9)
				{
				guiupdate.oneitemonly = 0;
				Globals.started = 22.1f;
				Globals.shoploaded = 2;
				Globals.items.Clear();
				Globals.buying.Clear();
				guiupdate.currentpurchase = 99999999;
				GetComponent<guiupdate>().shopview = 0;
				GetComponent<guiupdate>().shopid = 0;
				guiupdate.scrollViewVector = Vector2.zero;
				guiupdate.scrollamount = 0;
				}
				
				
			}
	}
}
