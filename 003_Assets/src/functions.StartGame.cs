/*
 * Keeps the game flow in the shared static Globals state: it saves display options to User.xml,
 * fills the guiupdate car icon table for twenty slots, and starts a race. A race start either
 * posts a shuffled, encrypted form to a challenge endpoint and sets Globals.started from the
 * reply, or takes any cash bet, saves it and starts locally. Both race paths zero the per-car
 * height and hit counters and ask for a GUI redraw. cheatunlock loads the unlocked list and the
 * item catalogue, then adds random items and saves after each one. classcheck compares the first
 * two upgrade codes by the character set each belongs to. ccheck and gameend return enumerators
 * from nested generator classes.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using UnityScript.Lang;

public partial class functions : UnityEngine.MonoBehaviour
{
    public virtual void saveoptions()
    {
        // Each option is stored as a string, and brightness comes from the red channel of
        // Globals.ambient only.
        Globals.usersavedata.extension = this.GetComponent<guiupdate>().extension.ToString();
        Globals.usersavedata.hidecars = Globals.hidecars.ToString();
        Globals.usersavedata.hidetextures = Globals.hidetextures.ToString();
        Globals.usersavedata.brightness = Globals.ambient.r.ToString();
        // logindata gets the same strings as the save object, so later reads of logindata match
        // the file without reloading it.
        Globals.logindata["extension"] = Globals.usersavedata.extension;
        Globals.logindata["hidecars"] = Globals.usersavedata.hidecars;
        Globals.logindata["hidetextures"] = Globals.usersavedata.hidetextures;
        Globals.logindata["brightness"] = Globals.usersavedata.brightness;
        // Save is given the whole usersavedata object, so any other pending changes in it are
        // written at the same time.
        this.GetComponent<SaveGame>().Save("User.xml", Globals.usersavedata);
    }

    //load local car photos
    public virtual IEnumerator preloadoptioncars()
    {
        // Slots run from 1 to 20 inclusive. Every slot needs string entries carmodel_N and
        // carexist_N in logindata, and carexist_N must parse as an integer.
        int v = 1;
        while (v <= 20)
        {
            string carmodel;
            carmodel = ((string)(Globals.logindata["carmodel_" + v])).ToString();
            // A slot that already has a carslotN entry in wwwtextures is left alone. Otherwise
            // carexist 1 gives the model's icon and any other number gives the blank image.
            if (!(wwwtextures.ContainsKey("carslot" + v)) && int.Parse(((string)(Globals.logindata["carexist_" + v])).ToString()) == 1)
            {
                {
                    carmodel = ((string)(Globals.logindata["carmodel_" + v])).ToString();
                    if (File.Exists(Path.Combine(Globals.DataPath, v + ".png")))
                    {
                        var www = new WWW("file://" + Globals.DataPath + "/" + v + ".png");
                        // The yield waits for the file load, so the slots load one after another
                        // and the coroutine can span several frames.
                        yield return www;
                        this.GetComponent<guiupdate>().caricons["car" + v] = www.texture;
                    }
                    else
                    {
                        // Resources.Load returns null when carimages has no entry with this model
                        // name, and that null is stored as the icon.
                        this.GetComponent<guiupdate>().caricons["car" + v] = (Texture2D)Resources.Load("carimages/" + carmodel, typeof(Texture2D));
                    }
                }
            }
            else if (!(wwwtextures.ContainsKey("carslot" + v)) && int.Parse(((string)(Globals.logindata["carexist_" + v])).ToString()) != 1)
            {
                {
                    this.GetComponent<guiupdate>().caricons["car" + v] = (Texture2D)Resources.Load("carimages/" + "blank", typeof(Texture2D));
                }
            }

            ++v;
        }

        // This second pass fills the "r" variants under keys such as car5r, from
        // carimages/<model>r. It never checks for a local PNG.
        v = 1;
        while (v <= 20)
        {
            string carmodelr;
            carmodelr = ((string)(Globals.logindata["carmodel_" + v])).ToString() + "r";
            if (!(wwwtextures.ContainsKey("carslot" + v + "r")) && int.Parse(((string)(Globals.logindata["carexist_" + v])).ToString()) == 1)
            {
                {
                    carmodelr = ((string)(Globals.logindata["carmodel_" + v])).ToString() + "r";
                    this.GetComponent<guiupdate>().caricons["car" + v + "r"] = (Texture2D)Resources.Load("carimages/" + carmodelr, typeof(Texture2D));
                }
            }
            else if (!(wwwtextures.ContainsKey("carslot" + v + "r")) && int.Parse(((string)(Globals.logindata["carexist_" + v])).ToString()) != 1)
            {
                {
                    this.GetComponent<guiupdate>().caricons["car" + v + "r"] = (Texture2D)Resources.Load("carimages/" + "blank", typeof(Texture2D));
                }
            }

            ++v;
        }
    }

    //startgame stuff
    public virtual IEnumerator ccheck()
    {
        // The work is done by the nested ChallengeCheckGenerator, which is given this instance.
        // The enumerator only runs that work when it is advanced, for example by StartCoroutine.
        return new functions.ChallengeCheckGenerator(this).GetEnumerator();
    }

    /// <summary>
    /// Branches on logindata challenge being "1". Challenge mode reports the start to the server,
    /// while other races start locally after any bet is taken. All paths end by setting redrawgui
    /// to 2.
    /// </summary>
    public virtual IEnumerator startgame(object oktogo)
    {
        //current race session
        if (((string)(Globals.logindata["challenge"])).ToString() == "1")
        {
            var url = string.Empty;
            // iPhone players post to the ios path, and every other platform posts to the ouya
            // path.
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                url = "https://" + Globals.domain + "/mobile/ios/startedchallenge.php";
            }
            else
            {
                url = "https://" + Globals.domain + "/mobile/ouya/startedchallenge.php";
            }

            WWWForm form;
            form = new WWWForm();
            // The startedchallenge field is sent as plain text. The other five names and values
            // each pass through encryptString with 0.
            form.AddField("startedchallenge", "1");
            // An integer Range(0, 100) returns 0 to 99, so each of the four field orders below has
            // a 25 percent chance: 0-24, 25-49, 50-74 and 75-99. Every branch sends the same five
            // fields.
            int fieldOrder = UnityEngine.Random.Range(0, 100);
            if (fieldOrder < 25)
            {
                form.AddField(this.encryptString("username", 0), this.encryptString(((string)(Globals.logindata["username"])).ToString(), 0));
                form.AddField(this.encryptString("password", 0), this.encryptString(((string)(Globals.logindata["password"])).ToString(), 0));
                form.AddField(this.encryptString("rategame", 0), this.encryptString(((string)(Globals.logindata["rategame"])).ToString(), 0));
                form.AddField(this.encryptString("pirata", 0), this.encryptString(((string)(Globals.logindata["pirata"])).ToString(), 0));
                form.AddField(this.encryptString("cid", 0), this.encryptString(((string)(Globals.logindata["cid"])).ToString(), 0));
            }
            else if (fieldOrder < 50)
            {
                form.AddField(this.encryptString("password", 0), this.encryptString(((string)(Globals.logindata["password"])).ToString(), 0));
                form.AddField(this.encryptString("rategame", 0), this.encryptString(((string)(Globals.logindata["rategame"])).ToString(), 0));
                form.AddField(this.encryptString("pirata", 0), this.encryptString(((string)(Globals.logindata["pirata"])).ToString(), 0));
                form.AddField(this.encryptString("cid", 0), this.encryptString(((string)(Globals.logindata["cid"])).ToString(), 0));
                form.AddField(this.encryptString("username", 0), this.encryptString(((string)(Globals.logindata["username"])).ToString(), 0));
            }
            else if (fieldOrder < 75)
            {
                form.AddField(this.encryptString("cid", 0), this.encryptString(((string)(Globals.logindata["cid"])).ToString(), 0));
                form.AddField(this.encryptString("username", 0), this.encryptString(((string)(Globals.logindata["username"])).ToString(), 0));
                form.AddField(this.encryptString("password", 0), this.encryptString(((string)(Globals.logindata["password"])).ToString(), 0));
                form.AddField(this.encryptString("rategame", 0), this.encryptString(((string)(Globals.logindata["rategame"])).ToString(), 0));
                form.AddField(this.encryptString("pirata", 0), this.encryptString(((string)(Globals.logindata["pirata"])).ToString(), 0));
            }
            else
            {
                form.AddField(this.encryptString("password", 0), this.encryptString(((string)(Globals.logindata["password"])).ToString(), 0));
                form.AddField(this.encryptString("cid", 0), this.encryptString(((string)(Globals.logindata["cid"])).ToString(), 0));
                form.AddField(this.encryptString("username", 0), this.encryptString(((string)(Globals.logindata["username"])).ToString(), 0));
                form.AddField(this.encryptString("rategame", 0), this.encryptString(((string)(Globals.logindata["rategame"])).ToString(), 0));
                form.AddField(this.encryptString("pirata", 0), this.encryptString(((string)(Globals.logindata["pirata"])).ToString(), 0));
            }

            var download = new WWW(url, form);
            // Waits through WaitForWWW with a 60 second argument. The code does not assume the
            // download finished, which is why isDone is checked below.
            yield return StartCoroutine(WaitForWWW(download, 60.0f));
            print(download.text);
            // An error, an unfinished request and a reply without "Saved" are handled alike: the
            // same timeout message and started 93.4.
            if (string.IsNullOrEmpty(download.error))
            {
                if (download.isDone)
                {
                    if (!(download.text.Contains("Saved")))
                    {
                        Globals.message = "Connection timed out.";
                        Globals.started = 93.4f;
                    }
                }
                else
                {
                    Globals.message = "Connection timed out.";
                    Globals.started = 93.4f;
                }
            }
            else
            {
                Globals.message = "Connection timed out.";
                Globals.started = 93.4f;
            }

            // The per-race counters for both cars are reset whatever the server answered. The
            // fields ending in d hold strings and the rest hold numbers.
            Globals.c1_maxheight = 0;
            Globals.c2_maxheight = 0;
            Globals.c1_maxheightc = 0;
            Globals.c1_tempmaxheightc = 0;
            Globals.c2_maxheightc = 0;
            Globals.c1_maxheightd = "0";
            Globals.c1_tempmaxheightd = 0;
            Globals.c2_maxheightd = "0";
            Globals.c1_maxbbhits = 0;
            Globals.c2_maxbbhits = 0;
            // The success test is repeated here, so started becomes 31 only when there is no
            // error, the request is done and the reply contains "Saved". After a failure it stays
            // at 93.4.
            if (string.IsNullOrEmpty(download.error) && download.isDone && download.text.Contains("Saved"))
            {
                Globals.started = 31;
            }
        }
        else
        {

            //current bet
            var maxcash = Globals.cash + int.Parse(Globals.betamount);

            //cash bets, submit bet and start!
            if (Globals.betamount != "0" && maxcash < 300000)
            {
                // The new balance is worked out from logindata["cash"], not from Globals.cash. It
                // is saved to User.xml and written back to logindata so all three agree.
                Globals.cash = int.Parse(((string)(Globals.logindata["cash"])).ToString()) - int.Parse(Globals.betamount);
                Globals.usersavedata.cash = Globals.cash.ToString();
                this.GetComponent<SaveGame>().Save("User.xml", Globals.usersavedata);
                Globals.logindata["cash"] = Globals.usersavedata.cash;
                Globals.c1_maxheight = 0;
                Globals.c2_maxheight = 0;
                Globals.c1_maxheightc = 0;
                Globals.c1_tempmaxheightc = 0;
                Globals.c2_maxheightc = 0;
                Globals.c1_maxheightd = "0";
                Globals.c1_tempmaxheightd = 0;
                Globals.c2_maxheightd = "0";
                Globals.c1_maxbbhits = 0;
                Globals.c2_maxbbhits = 0;

                Globals.started = 31;
            }
            else
            {
                // With no bet, or when the 300000 limit is reached, the counters are reset and the
                // race starts without touching cash.
                Globals.c1_maxheight = 0;
                Globals.c2_maxheight = 0;
                Globals.c1_maxheightc = 0;
                Globals.c1_tempmaxheightc = 0;
                Globals.c2_maxheightc = 0;
                Globals.c1_maxheightd = "0";
                Globals.c1_tempmaxheightd = 0;
                Globals.c2_maxheightd = "0";
                Globals.c1_maxbbhits = 0;
                Globals.c2_maxbbhits = 0;

                Globals.started = 31;
            }

        }

        // The redraw is requested on every path, after the challenge reply or the bet handling.
        Globals.redrawgui = 2;
    }

    /// <summary>
    /// Adds up to amount random catalogue items to the unlocked list. Range(1, 5) returns 1 to 4,
    /// so rarity is 2 one time in four, and that value makes only quality 5 items eligible.
    /// </summary>
    public virtual void cheatunlock(int amount)
    {
        int rarity;
        rarity = UnityEngine.Random.Range(1, 5);
        if (rarity != 0)
        {
            UnlockedItems unlockeditems;
            unlockeditems = new UnlockedItems();
            UnlockedItems items = null;
            // A saved list in DataPath is used first. Otherwise the bundled data/UnlockedItems is
            // loaded and saved out, so later calls find the file.
            if (File.Exists(Path.Combine(Globals.DataPath, "UnlockedItems.xml")))
            {
                items = this.GetComponent<SaveGame>().Loadunlockeditems("UnlockedItems.xml", unlockeditems);
            }
            else
            {
                items = ((UnlockedItems)this.GetComponent<SaveGame>().LoadResource("data/UnlockedItems", unlockeditems));
                this.GetComponent<SaveGame>().Save("UnlockedItems.xml", items);
            }

            // i is a member of the class rather than a local, and classcheck's loops use it too.
            i = 0;
            while (i < items.Items.Count)
            {
                // Globals.UnlockedItems is keyed by position, mirroring the list's indices.
                Globals.UnlockedItems[i] = items.Items[i];
                ++i;
            }

            // The catalogue is parsed only once. The "items" key holds the item count after
            // parsing, so null means it has not been loaded yet.
            if (Globals.allitems["items"] == null)
            {
                {
                    var itemsAsset = ((TextAsset)(Resources.Load("data/Items", typeof(TextAsset))));
                    XmlReader reader;
                    reader = XmlReader.Create(new StringReader(itemsAsset.text));
                    int first = 0;
                    int itemCount = 0;
                    // The parser expects an Items root whose item elements have children in this
                    // fixed order: itemid, name, description, quality, type, carmodel, url, shop,
                    // price. XmlReader throws if an element is out of order.
                    while (reader.Read())
                    {
                        if (first == 0)
                        {
                            reader.ReadStartElement("Items");
                            first = 1;
                        }

                        if (reader.IsStartElement("item"))
                        {
                            {
                                reader.ReadStartElement("item");
                                reader.ReadStartElement("itemid");
                                var itemid = reader.ReadString();
                                // Each item is indexed twice: by position, and by its id plus a
                                // suffix for each field. For example, a third item with id 42
                                // gives allitems[2] = "42" and allitems["42-name"].
                                Globals.allitems[itemCount] = itemid;
                                reader.ReadEndElement();
                                reader.ReadStartElement("name");
                                Globals.allitems[itemid + "-name"] = reader.ReadString();
                                reader.ReadEndElement();
                                reader.ReadStartElement("description");
                                Globals.allitems[itemid + "-description"] = reader.ReadString();
                                reader.ReadEndElement();
                                reader.ReadStartElement("quality");
                                Globals.allitems[itemid + "-quality"] = reader.ReadString();
                                reader.ReadEndElement();
                                reader.ReadStartElement("type");
                                Globals.allitems[itemid + "-type"] = reader.ReadString();
                                reader.ReadEndElement();
                                reader.ReadStartElement("carmodel");
                                Globals.allitems[itemid + "-carmodel"] = reader.ReadString();
                                reader.ReadEndElement();
                                reader.ReadStartElement("url");
                                // ".jpg" is stripped from the url before it is stored.
                                Globals.allitems[itemid + "-url"] = reader.ReadString().Replace(".jpg", string.Empty);
                                reader.ReadEndElement();
                                reader.ReadStartElement("shop");
                                Globals.allitems[itemid + "-shop"] = reader.ReadString();
                                reader.ReadEndElement();
                                reader.ReadStartElement("price");
                                Globals.allitems[itemid + "-price"] = reader.ReadString();
                                reader.ReadEndElement();
                                reader.ReadEndElement();
                                ++itemCount;
                            }
                        }
                    }

                    // The count is stored as a boxed int, so the loop below can both parse it
                    // through ToString and cast it directly.
                    Globals.allitems["items"] = itemCount;
                    reader.Close();
                }
            }

            print(amount + " " + rarity);
            i = 0;
            // Makes as many random picks as the catalogue has items. Picks can repeat, so some
            // items may never be tried. Setting i to 4000 ends the loop for any catalogue of up to
            // 4000 items.
            while (i < int.Parse(Globals.allitems["items"].ToString()))
            {
                int randitem;
                randitem = UnityEngine.Random.Range(0, (int)Globals.allitems["items"]);
                // An index with no name entry is skipped.
                if (Globals.allitems[Globals.allitems[randitem] + "-name"] != null)
                {
                    // Outside unique mode, rarity is reset on each pick from the item's quality
                    // and used as a percent chance: 5 gives 10, 4 gives 20, 3 gives 30, 2 gives
                    // 50, 1 gives 75, 9 gives 0 and anything else gives 10. Because the result is
                    // never 2, a call that does not start in unique mode never enters it.
                    if (rarity != 2)
                    {
                        if (int.Parse(Globals.allitems[Globals.allitems[randitem] + "-quality"].ToString()) == 5)
                        {
                            {
                                rarity = 10;
                            }
                        }
                        else if (int.Parse(Globals.allitems[Globals.allitems[randitem] + "-quality"].ToString()) == 4)
                        {
                            {
                                rarity = 20;
                            }
                        }
                        else if (int.Parse(Globals.allitems[Globals.allitems[randitem] + "-quality"].ToString()) == 3)
                        {
                            {
                                rarity = 30;
                            }
                        }
                        else if (int.Parse(Globals.allitems[Globals.allitems[randitem] + "-quality"].ToString()) == 2)
                        {
                            {
                                rarity = 50;
                            }
                        }
                        else if (int.Parse(Globals.allitems[Globals.allitems[randitem] + "-quality"].ToString()) == 1)
                        {
                            {
                                rarity = 75;
                            }
                        }
                        else if (int.Parse(Globals.allitems[Globals.allitems[randitem] + "-quality"].ToString()) == 9)
                        {
                            {
                                rarity = 0;
                            }
                        }
                        else
                        {
                            rarity = 10;
                        }
                    }

                    // Items already unlocked are skipped; ContainsValue compares item ids.
                    if (!(Globals.UnlockedItems.ContainsValue(Globals.allitems[randitem])))
                    {
                        // Unique mode accepts every quality 5 item it draws, with no random roll.
                        if (rarity == 2)
                        {
                            if (int.Parse(Globals.allitems[Globals.allitems[randitem] + "-quality"].ToString()) == 5)
                            {
                                // amount counts the unlocks still owed. Once it reaches 0, the
                                // loop ends only when the next item passes the checks, not
                                // straight away.
                                if (amount > 0)
                                {
                                    items.Items.Add((string)Globals.allitems[randitem]);
                                    print("Added Unique " + Globals.allitems[Globals.allitems[randitem] + "-name"] + " Which is " + Globals.allitems[randitem]);
                                    --amount;
                                    // Each addition is saved, and the Globals map is rebuilt, so
                                    // the next ContainsValue check sees the new item and the same
                                    // call cannot add it twice.
                                    this.GetComponent<SaveGame>().Save("UnlockedItems.xml", items);
                                    Globals.UnlockedItems.Clear();
                                    int n = 0;
                                    while (n < items.Items.Count)
                                    {
                                        Globals.UnlockedItems[n] = items.Items[n];
                                        ++n;
                                    }
                                }
                                else
                                {
                                    i = 4000;
                                    print("Done with unlocks");
                                }
                            }
                        }
                        else if (UnityEngine.Random.Range(0, 100) < rarity)
                        {
                            // This is the same addition path as unique mode, reached when Range(0,
                            // 100) falls below the quality's percentage. For example, a quality 2
                            // item is added about half the time.
                            if (amount > 0)
                            {
                                items.Items.Add((string)Globals.allitems[randitem]);
                                print("Added " + Globals.allitems[Globals.allitems[randitem] + "-name"] + " Which is " + Globals.allitems[randitem]);
                                --amount;
                                this.GetComponent<SaveGame>().Save("UnlockedItems.xml", items);
                                Globals.UnlockedItems.Clear();
                                int n = 0;
                                while (n < items.Items.Count)
                                {
                                    Globals.UnlockedItems[n] = items.Items[n];
                                    ++n;
                                }
                            }
                            else
                            {
                                i = 4000;
                                print("Done with unlocks");
                            }
                        }
                    }
                }

                ++i;
            }
        }
    }

    public virtual IEnumerator gameend()
    {
        // The work is done by the nested GameEndGenerator, with the same pattern as ccheck.
        return new functions.GameEndGenerator(this).GetEnumerator();
    }

    /// <summary>
    /// Returns 1 when the first two upgrade codes come from the same character set and 2 when they
    /// differ. For example, "1" and "3" give 1, while "1" and "2" give 2. A code in neither set
    /// counts as class 0, so two unknown codes also give 1. carupgrades needs at least two
    /// elements.
    /// </summary>
    public virtual int classcheck(UnityScript.Lang.Array carupgrades)
    {
        var Acarnames = new UnityScript.Lang.Array(new object[] { "1", "3", "5", "7", "9", "b", "d", "f", "h", "j", "l", "n", "p", "r", "t", "v", "x", "z", "B", "D", "F", "H", "J", "L" });
        var Ccarnames = new UnityScript.Lang.Array(new object[] { "2", "4", "6", "8", "a", "c", "e", "g", "i", "k", "m", "o", "q", "s", "u", "w", "y", "A", "C", "E", "G", "I", "K", "M" });
        int firstClass = 0;
        int secondClass = 0;
        i = 0;
        // The loops run to the end without breaking. The two 24-character sets share no
        // characters, so each code matches at most one set.
        while (i < Acarnames.length)
        {
            if (carupgrades[0].ToString() == ((string)(Acarnames[i])).ToString())
            {
                {
                    firstClass = 1;
                }
            }

            ++i;
        }

        i = 0;
        while (i < Ccarnames.length)
        {
            if (carupgrades[0].ToString() == ((string)(Ccarnames[i])).ToString())
            {
                {
                    firstClass = 2;
                }
            }

            ++i;
        }

        i = 0;
        while (i < Acarnames.length)
        {
            if (carupgrades[1].ToString() == ((string)(Acarnames[i])).ToString())
            {
                {
                    secondClass = 1;
                }
            }

            ++i;
        }

        i = 0;
        while (i < Ccarnames.length)
        {
            if (carupgrades[1].ToString() == ((string)(Ccarnames[i])).ToString())
            {
                {
                    secondClass = 2;
                }
            }

            ++i;
        }

        int carcheck = 0;
        if (firstClass != secondClass)
        {
            carcheck = 2;
        }
        else
        {
            carcheck = 1;
        }

        return carcheck;
    }
}
