/*
 * Profile and support helpers for a MonoBehaviour: they choose the save folder, keep the FAQ text
 * in sync, reset parts of a saved car or the user profile, and upload save files with an issue
 * report. The car edits load Car{n}.xml for the slot in Globals.carnum through the SaveGame
 * component on the same GameObject. They decode the colour and upgrade strings, change fields,
 * re-encode both with mode 1 and save the file again. Several of them then mirror the change into
 * Globals.usersavedata and save User.xml. Every file path here is built from Globals.DataPath,
 * which startup sets. The FAQ methods and reportissue work through coroutines, so their results
 * reach Globals only after the awaited loads finish.
 */
using UnityEngine;
using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Collections;

using System.Collections.Generic;

public partial class functions : MonoBehaviour {
	
	public Dictionary<string, Material> carcolors = new Dictionary<string, Material> ();
	public int loadinglights;
	/// <summary>
	/// Static, so these download and texture caches are shared by every functions instance rather
	/// than held per component; NonSerialized marks them as runtime-only state.
	/// </summary>
	[System.NonSerialized] public static Dictionary<string, WWW> wwwdownloads = new Dictionary<string, WWW> ();
	[System.NonSerialized] public static Dictionary<string, Texture2D> wwwtextures = new Dictionary<string, Texture2D> ();
	
    public object tlgdownload;

    public object tladownload;
	
    public object tlddownload;
	
    public object tlmdownload;
	
	public String tlg;
	
	public String tla;
	
	public String tld;
	
	public String tlm;
	
	public int maxcash;
	
	public object textAsset;
	
	public object meshFilter;
	
	public GameObject flwd;
	
	public GameObject frwd;
	
	public GameObject blwd;
	
	public GameObject brwd;
	
	public GameObject bkwd;
	
	public GameObject copy;
	
	public object wmeshFilter;
	
	public object material4;
	
	public object material5;
	
	public object deleteobject;
	
	public int carlines;
	
	public int A;
	
	public int a;
	
	public int i;
	
	public int g;
	
	public int v;
	
	public int x;
	
	public int y;
	
	public int t;
	
	public int l;
	
	public int m;
	
	public int s;
	
	public int num;
	
	public String carprefix = System.String.Empty;
	
	public int debug;
	
	public GameObject oparent;
	
	public Transform oparentt;
	
	public GameObject @object;
	
	public Transform objectt;

    public GameObject seatparenta;

    public GameObject seatparentb;

    public Mesh oldMesh;

    public Mesh newMesh;

    public ArrayList triangles;
	
	public String shavedsidewindowid1 = "459";
	
	public String shavedsidewindowid2 = "475";
	
	public String shavedsidewindowid3 = "491";
	
	public String shavedsidewindowid4 = "507";
	
	public object nsubmesh;

    public string letter = System.String.Empty;
    
    public object loadtype;

    public GameObject objectparent;

    public GameObject bkitparent;

    public Transform objectparentt;
	
	/// <summary>
	/// Sets Globals.DataPath, the folder that every save, car and FAQ path in this class is joined
	/// onto.
	/// </summary>
	public virtual void  startup (){
        if (Application.platform == RuntimePlatform.Android) {
            // On Android the path is the app's private files folder under /data/data/ plus the
            // bundle identifier, with a trailing slash. When the check fails the folder is created
            // first, and CreateDirectory does nothing if the folder already exists, so both
            // branches end with the same path.
            if (File.Exists(new StringBuilder().Append("/data/data/").Append(Globals.bundleIdentifier).Append("/files").ToString())) {
                Globals.DataPath = new StringBuilder().Append("/data/data/").Append(Globals.bundleIdentifier).Append("/files/").ToString();
            }
            else {
                Directory.CreateDirectory(new StringBuilder().Append("/data/data/").Append(Globals.bundleIdentifier).Append("/files/").ToString());
                Globals.DataPath = new StringBuilder().Append("/data/data/").Append(Globals.bundleIdentifier).Append("/files/").ToString();
            }
        }
        else {
            // Other platforms use Unity's persistentDataPath, which has no trailing slash, so
            // callers add "/" themselves when joining file names.
            Globals.DataPath = Application.persistentDataPath;
        }
    }
	
	/// <summary>
	/// Only starts the FAQ coroutine and returns at once; Globals.faq is filled later, after the
	/// load has finished.
	/// </summary>
	public virtual void  maintenance (){
        StartCoroutine(pullfaq());
    }
	
	/// <summary>
	/// Saves the user profile. When the login data holds the string "1" under rategame, 50000 cash
	/// is granted first.
	/// </summary>
	public virtual void  SaveUser (){
        if(object.Equals(Globals.logindata["rategame"], "1"))
        {
            // The grant is clamped to 300000. With 280000 cash the sum 330000 is cut to 300000,
            // and with 300000 already held the call adds nothing.
            Globals.cash = Globals.cash + 50000;
            if(Globals.cash > 300000) { Globals.cash = 300000; }
            // The new total is written as a string to both the save object and the login
            // dictionary, so the two stay equal.
            Globals.usersavedata.cash = Globals.cash.ToString();
            Globals.logindata["cash"] = Globals.usersavedata.cash;
        }
        // Needs a SaveGame component on this same GameObject, as does every save and load in this
        // class.
        this.GetComponent<SaveGame>().Save("User.xml", Globals.usersavedata);
    }
	
	/// <summary>
	/// Runs the LoadFaqGenerator enumerator to completion before touching Globals.faqstring, so the
	/// processing below sees the freshly loaded text.
	/// </summary>
	public virtual IEnumerator  pullfaq (){
        yield return StartCoroutine_Auto(new LoadFaqGenerator(this).GetEnumerator());
        {
            String fName = "faq.txt";
            // The {NEW} marker is stripped once. The cleaned text is written to faq.txt and also
            // kept in memory, so the next read no longer finds the marker. For example,
            // "Q1;Q2{NEW}" is saved and kept as "Q1;Q2".
            if (Globals.faqstring.Contains("{NEW}")) {
                StreamWriter sw = System.IO.File.CreateText((Globals.DataPath + "/") + fName);
                sw.WriteLine(Globals.faqstring.Replace("{NEW}", System.String.Empty));
                sw.Close();
                Globals.faqstring = Globals.faqstring.Replace("{NEW}", System.String.Empty);
                print("Cleared New FAQ");
            }
            // Splits on ';' and copies the entries into Globals.faq by index, so "Q1;Q2" fills
            // faq[0] and faq[1]. An empty string still yields one empty entry in slot 0, and slots
            // beyond the entry count keep whatever they held before.
            string[] entries = Globals.faqstring.Split(";"[0]);
            for (var i = 0; i < entries.Length; i++) {
                Globals.faq[i] = entries[i];
            }
        }
        yield break;
    }
	
	/// <summary>
	/// Does the same marker clearing and splitting as pullfaq, but synchronously, on whatever
	/// Globals.faqstring holds now, with no load first.
	/// </summary>
	public virtual void  clearnewfaq (){
        String fName = "faq.txt";
        if (Globals.faqstring.Contains("{NEW}")) {
            StreamWriter sw = System.IO.File.CreateText((Globals.DataPath + "/") + fName);
            sw.WriteLine(Globals.faqstring.Replace("{NEW}", System.String.Empty));
            sw.Close();
            Globals.faqstring = Globals.faqstring.Replace("{NEW}", System.String.Empty);
            print("Cleared New FAQ");
        }
        string[] entries = Globals.faqstring.Split(";"[0]);
        // Counts with the class field i instead of a local, so the field is left equal to the
        // entry count afterwards.
        for (i = 0;i < entries.Length;i++) {
            Globals.faq[i] = entries[i];
        }
    }
	
	/// <summary>
	/// Resets the current car slot to class "1" with the fixed default upgrade string, while
	/// keeping its colours.
	/// </summary>
	public virtual void  clearupgrades (){
        Globals.carsavedata = this.GetComponent<SaveGame>().Loadcar(new StringBuilder().Append("Car").Append(Globals.carnum).Append(".xml").ToString(), Globals.carsavedata);
        // Both encoded fields are decoded after loading and re-encoded with mode 1 before saving,
        // even though only the upgrades change, so the file keeps them in the same encoded form.
        Globals.carsavedata.c1_carcolors = decryptString(Globals.carsavedata.c1_carcolors);
        Globals.carsavedata.c1_carupgrades = decryptString(Globals.carsavedata.c1_carupgrades);
        Globals.carsavedata.c1_carclass = "1";
        Globals.carsavedata.c1_carupgrades = "1111000000000000";
        Globals.carsavedata.c1_carcolors = encryptString(Globals.carsavedata.c1_carcolors, 1);
        Globals.carsavedata.c1_carupgrades = encryptString(Globals.carsavedata.c1_carupgrades, 1);
        this.GetComponent<SaveGame>().Save(new StringBuilder().Append("Car").Append(Globals.carnum).Append(".xml").ToString(), Globals.carsavedata);
        // Mirrors the class into the matching carclass_n field for slots 1 to 20. Any other carnum
        // leaves the user data unchanged, yet User.xml is still saved below.
        if(object.Equals(Globals.carnum, 1))
        { Globals.usersavedata.carclass_1 = "1"; }
        else if(object.Equals(Globals.carnum, 2))
        { Globals.usersavedata.carclass_2 = "1"; }
        else if(object.Equals(Globals.carnum, 3))
        { Globals.usersavedata.carclass_3 = "1"; }
        else if(object.Equals(Globals.carnum, 4))
        { Globals.usersavedata.carclass_4 = "1"; }
        else if(object.Equals(Globals.carnum, 5))
        { Globals.usersavedata.carclass_5 = "1"; }
        else if(object.Equals(Globals.carnum, 6))
        { Globals.usersavedata.carclass_6 = "1"; }
        else if(object.Equals(Globals.carnum, 7))
        { Globals.usersavedata.carclass_7 = "1"; }
        else if(object.Equals(Globals.carnum, 8))
        { Globals.usersavedata.carclass_8 = "1"; }
        else if(object.Equals(Globals.carnum, 9))
        { Globals.usersavedata.carclass_9 = "1"; }
        else if(object.Equals(Globals.carnum, 10))
        { Globals.usersavedata.carclass_10 = "1"; }
        else if(object.Equals(Globals.carnum, 11))
        { Globals.usersavedata.carclass_11 = "1"; }
        else if(object.Equals(Globals.carnum, 12))
        { Globals.usersavedata.carclass_12 = "1"; }
        else if(object.Equals(Globals.carnum, 13))
        { Globals.usersavedata.carclass_13 = "1"; }
        else if(object.Equals(Globals.carnum, 14))
        { Globals.usersavedata.carclass_14 = "1"; }
        else if(object.Equals(Globals.carnum, 15))
        { Globals.usersavedata.carclass_15 = "1"; }
        else if(object.Equals(Globals.carnum, 16))
        { Globals.usersavedata.carclass_16 = "1"; }
        else if(object.Equals(Globals.carnum, 17))
        { Globals.usersavedata.carclass_17 = "1"; }
        else if(object.Equals(Globals.carnum, 18))
        { Globals.usersavedata.carclass_18 = "1"; }
        else if(object.Equals(Globals.carnum, 19))
        { Globals.usersavedata.carclass_19 = "1"; }
        else if(object.Equals(Globals.carnum, 20))
        { Globals.usersavedata.carclass_20 = "1"; }
        this.GetComponent<SaveGame>().Save("User.xml", Globals.usersavedata);
    }
	
	/// <summary>
	/// Each argument is compared with a boxed int 0 through object.Equals, so only an int 0
	/// triggers that reset. A 1, a long 0 or the string "0" leave that part untouched.
	/// </summary>
	public virtual void  clearpaint ( object clearpaint ,   object clearmurals1 ,   object clearmurals2 ){
        Globals.carsavedata = this.GetComponent<SaveGame>().Loadcar(new StringBuilder().Append("Car").Append(Globals.carnum).Append(".xml").ToString(), Globals.carsavedata);
        Globals.carsavedata.c1_carcolors = decryptString(Globals.carsavedata.c1_carcolors);
        Globals.carsavedata.c1_carupgrades = decryptString(Globals.carsavedata.c1_carupgrades);
        // The paint reset writes the fixed default colour layout and all seven colour slots
        // together, so they stay consistent with each other.
        if(object.Equals(clearpaint, 0))
        { Globals.carsavedata.c1_carcolors = "1222331312777766666";
        Globals.carsavedata.c1_color1 = "9999990";
        Globals.carsavedata.c1_color2 = "cccccc2";
        Globals.carsavedata.c1_color3 = "FFFFFF0";
        Globals.carsavedata.c1_color4 = "FFFFFF0";
        Globals.carsavedata.c1_color5 = "0000000";
        Globals.carsavedata.c1_color6 = "3737370";
        Globals.carsavedata.c1_color7 = "0000000"; }
        // Each mural reset points its texture field at the shared blank image, and the two murals
        // are cleared independently of each other and of the paint.
        if(object.Equals(clearmurals1, 0))
        { Globals.carsavedata.c1_cartexture1 = "http://www.game.example/blank.png"; }
        if(object.Equals(clearmurals2, 0))
        { Globals.carsavedata.c1_cartexture2 = "http://www.game.example/blank.png"; }
        // The upgrades are unchanged here but still make the decode and encode round trip together
        // with the colours before the save.
        Globals.carsavedata.c1_carcolors = encryptString(Globals.carsavedata.c1_carcolors, 1);
        Globals.carsavedata.c1_carupgrades = encryptString(Globals.carsavedata.c1_carupgrades, 1);
        this.GetComponent<SaveGame>().Save(new StringBuilder().Append("Car").Append(Globals.carnum).Append(".xml").ToString(), Globals.carsavedata);
    }
	
	/// <summary>
	/// Renames the current car to StarterChipper and gives it a fresh id, in the car file and in
	/// the user data.
	/// </summary>
	public virtual void  clearcarname (){
        Globals.carsavedata = this.GetComponent<SaveGame>().Loadcar(new StringBuilder().Append("Car").Append(Globals.carnum).Append(".xml").ToString(), Globals.carsavedata);
        Globals.carsavedata.c1_carcolors = decryptString(Globals.carsavedata.c1_carcolors);
        Globals.carsavedata.c1_carupgrades = decryptString(Globals.carsavedata.c1_carupgrades);
        Globals.carsavedata.name = "StarterChipper";
        // Random.Range with int arguments excludes its upper bound, so the new id runs from 1 to
        // 499999 and is stored as text.
        Globals.carsavedata.c1_carid = UnityEngine.Random.Range(1, 500000).ToString();
        Globals.carsavedata.c1_carcolors = encryptString(Globals.carsavedata.c1_carcolors, 1);
        Globals.carsavedata.c1_carupgrades = encryptString(Globals.carsavedata.c1_carupgrades, 1);
        this.GetComponent<SaveGame>().Save(new StringBuilder().Append("Car").Append(Globals.carnum).Append(".xml").ToString(), Globals.carsavedata);
        // The name is mirrored into carname_n on the save object for slots 1 to 20 only.
        if(object.Equals(Globals.carnum, 1))
        { Globals.usersavedata.carname_1 = "StarterChipper"; }
        else if(object.Equals(Globals.carnum, 2))
        { Globals.usersavedata.carname_2 = "StarterChipper"; }
        else if(object.Equals(Globals.carnum, 3))
        { Globals.usersavedata.carname_3 = "StarterChipper"; }
        else if(object.Equals(Globals.carnum, 4))
        { Globals.usersavedata.carname_4 = "StarterChipper"; }
        else if(object.Equals(Globals.carnum, 5))
        { Globals.usersavedata.carname_5 = "StarterChipper"; }
        else if(object.Equals(Globals.carnum, 6))
        { Globals.usersavedata.carname_6 = "StarterChipper"; }
        else if(object.Equals(Globals.carnum, 7))
        { Globals.usersavedata.carname_7 = "StarterChipper"; }
        else if(object.Equals(Globals.carnum, 8))
        { Globals.usersavedata.carname_8 = "StarterChipper"; }
        else if(object.Equals(Globals.carnum, 9))
        { Globals.usersavedata.carname_9 = "StarterChipper"; }
        else if(object.Equals(Globals.carnum, 10))
        { Globals.usersavedata.carname_10 = "StarterChipper"; }
        else if(object.Equals(Globals.carnum, 11))
        { Globals.usersavedata.carname_11 = "StarterChipper"; }
        else if(object.Equals(Globals.carnum, 12))
        { Globals.usersavedata.carname_12 = "StarterChipper"; }
        else if(object.Equals(Globals.carnum, 13))
        { Globals.usersavedata.carname_13 = "StarterChipper"; }
        else if(object.Equals(Globals.carnum, 14))
        { Globals.usersavedata.carname_14 = "StarterChipper"; }
        else if(object.Equals(Globals.carnum, 15))
        { Globals.usersavedata.carname_15 = "StarterChipper"; }
        else if(object.Equals(Globals.carnum, 16))
        { Globals.usersavedata.carname_16 = "StarterChipper"; }
        else if(object.Equals(Globals.carnum, 17))
        { Globals.usersavedata.carname_17 = "StarterChipper"; }
        else if(object.Equals(Globals.carnum, 18))
        { Globals.usersavedata.carname_18 = "StarterChipper"; }
        else if(object.Equals(Globals.carnum, 19))
        { Globals.usersavedata.carname_19 = "StarterChipper"; }
        else if(object.Equals(Globals.carnum, 20))
        { Globals.usersavedata.carname_20 = "StarterChipper"; }
        // The login key is built by concatenation, so carnum 3 gives "carname_3". Unlike the chain
        // above, this key is written for any carnum.
        Globals.logindata["carname_" + Globals.carnum] = "StarterChipper";
        this.GetComponent<SaveGame>().Save("User.xml", Globals.usersavedata);
    }
	
	/// <summary>
	/// Coroutine that collects the local save files into a form and posts them with the issue text
	/// and email. Globals.message gains one dot at each stage so the player can see progress.
	/// </summary>
	public virtual IEnumerator  reportissue ( object reportissue ,   object email ){
        Globals.message = "Sending Issue.";
        string url = String.Empty;
        // iPhone builds post to the ios endpoint and every other platform posts to the ouya one,
        // both on Globals.domain over https.
        if (Application.platform == RuntimePlatform.IPhonePlayer) {
            url = new StringBuilder().Append("https://").Append(Globals.domain).Append("/mobile/ios/reportissue.php").ToString();
        }
        else {
            url = new StringBuilder().Append("https://").Append(Globals.domain).Append("/mobile/ouya/reportissue.php").ToString();
        }
        WWWForm form = new WWWForm();
        // This reportissue field is the only one sent with a plain name. Every other field name
        // goes through encryptString mode 0, and so do the metadata values, but file contents
        // below are sent exactly as read.
        form.AddField("reportissue", "1");
        form.AddField(encryptString("bundleIdentifier", 0), encryptString(Globals.bundleIdentifier, 0));
        form.AddField(encryptString("version", 0), encryptString(Convert.ToString(Globals.version), 0));
        form.AddField(encryptString("email", 0), encryptString(Convert.ToString(email), 0));
        form.AddField(encryptString("reportissue", 0), encryptString(Convert.ToString(reportissue), 0));
        WWW localdownload = null;
        if (File.Exists(Path.Combine(Globals.DataPath, "User.xml"))) {
            localdownload = new WWW(new StringBuilder().Append("file://").Append(Globals.DataPath).Append("/User.xml").ToString());
            yield return StartCoroutine(WaitForWWW(localdownload, 60.0f));
            if (String.IsNullOrEmpty(localdownload.error)) {
                if (localdownload.isDone) {
                    form.AddField(encryptString("userxml", 0), localdownload.text);
                }
                else {
                    form.AddField(encryptString("userxml", 0), "Error1");
                }
            }
            else {
                form.AddField(encryptString("userxml", 0), "Error2");
            }
        }
        else {
            form.AddField(encryptString("userxml", 0), "Error3");
        }
        Globals.message = "Sending Issue..";
        // Car slots 1 to 20 are each sent, as carxml1 to carxml20, whether or not the file exists;
        // a missing slot simply carries "Error3".
        for (i = 1;i <= 20;i += 1) {
            if (File.Exists(Path.Combine(Globals.DataPath, new StringBuilder().Append("Car").Append(i).Append(".xml").ToString()))) {
                localdownload = new WWW(new StringBuilder().Append("file://").Append(Globals.DataPath).Append("/Car").Append(i).Append(".xml").ToString());
                yield return StartCoroutine(WaitForWWW(localdownload, 60.0f));
                if (String.IsNullOrEmpty(localdownload.error)) {
                    if (localdownload.isDone) {
                        form.AddField(encryptString(new StringBuilder().Append("carxml").Append(i).ToString(), 0), localdownload.text);
                    }
                    else {
                        form.AddField(encryptString(new StringBuilder().Append("carxml").Append(i).ToString(), 0), "Error1");
                    }
                }
                else {
                    form.AddField(encryptString(new StringBuilder().Append("carxml").Append(i).ToString(), 0), "Error2");
                }
            }
            else {
                form.AddField(encryptString(new StringBuilder().Append("carxml").Append(i).ToString(), 0), "Error3");
            }
        }
        Globals.message = "Sending Issue...";
        // The same per-slot handling applies to SaleItems1 to SaleItems20, under the names
        // SaleItemsxml1 to SaleItemsxml20.
        for (i = 1;i <= 20;i += 1) {
            if (File.Exists(Path.Combine(Globals.DataPath, new StringBuilder().Append("SaleItems").Append(i).Append(".xml").ToString()))) {
                localdownload = new WWW(new StringBuilder().Append("file://").Append(Globals.DataPath).Append("/SaleItems").Append(i).Append(".xml").ToString());
                yield return StartCoroutine(WaitForWWW(localdownload, 60.0f));
                if (String.IsNullOrEmpty(localdownload.error)) {
                    if (localdownload.isDone) {
                        form.AddField(encryptString(new StringBuilder().Append("SaleItemsxml").Append(i).ToString(), 0), localdownload.text);
                    }
                    else {
                        form.AddField(encryptString(new StringBuilder().Append("SaleItemsxml").Append(i).ToString(), 0), "Error1");
                    }
                }
                else {
                    form.AddField(encryptString(new StringBuilder().Append("SaleItemsxml").Append(i).ToString(), 0), "Error2");
                }
            }
            else {
                form.AddField(encryptString(new StringBuilder().Append("SaleItemsxml").Append(i).ToString(), 0), "Error3");
            }
        }
        Globals.message = "Sending Issue....";
        // UnlockedItems.xml and then AndroidPurchases.PUR are single files, read and reported with
        // the same three error codes.
        if (File.Exists(Path.Combine(Globals.DataPath, "UnlockedItems.xml"))) {
            localdownload = new WWW(new StringBuilder().Append("file://").Append(Globals.DataPath).Append("/UnlockedItems.xml").ToString());
            yield return StartCoroutine(WaitForWWW(localdownload, 60.0f));
            if (String.IsNullOrEmpty(localdownload.error)) {
                if (localdownload.isDone) {
                    form.AddField(encryptString(new StringBuilder().Append("UnlockedItemsxml").Append(i).ToString(), 0), localdownload.text);
                }
                else {
                    form.AddField(encryptString(new StringBuilder().Append("UnlockedItemsxml").Append(i).ToString(), 0), "Error1");
                }
            }
            else {
                form.AddField(encryptString(new StringBuilder().Append("UnlockedItemsxml").Append(i).ToString(), 0), "Error2");
            }
        }
        else {
            form.AddField(encryptString(new StringBuilder().Append("UnlockedItemsxml").Append(i).ToString(), 0), "Error3");
        }
        if (File.Exists(Path.Combine(Globals.DataPath, "AndroidPurchases.PUR"))) {
            localdownload = new WWW(new StringBuilder().Append("file://").Append(Globals.DataPath).Append("/AndroidPurchases.PUR").ToString());
            yield return StartCoroutine(WaitForWWW(localdownload, 60.0f));
            if (String.IsNullOrEmpty(localdownload.error)) {
                if (localdownload.isDone) {
                    form.AddField(encryptString(new StringBuilder().Append("AndroidPurchasesxml").Append(i).ToString(), 0), localdownload.text);
                }
                else {
                    form.AddField(encryptString(new StringBuilder().Append("AndroidPurchasesxml").Append(i).ToString(), 0), "Error1");
                }
            }
            else {
                form.AddField(encryptString(new StringBuilder().Append("AndroidPurchasesxml").Append(i).ToString(), 0), "Error2");
            }
        }
        else {
            form.AddField(encryptString(new StringBuilder().Append("AndroidPurchasesxml").Append(i).ToString(), 0), "Error3");
        }
        Globals.message = "Sending Issue.....";
        // Passing the form makes this a POST. The report counts as sent only if there is no WWW
        // error, the request finished within the wait and the reply contains {Complete}; every
        // other outcome shows the same connection message.
        var download = new WWW(url, form);
        yield return StartCoroutine(WaitForWWW(download, 60.0f));
        if (String.IsNullOrEmpty(download.error)) {
            if (download.isDone) {
                if (download.text.Contains("{Complete}")) {
                    Globals.message = "Your issue has been reported. You will receive an email response after we review it.";
                }
                else {
                    Globals.message = "There was a problem submitting your issue. Please make sure you have a good internet connection.";
                }
            }
            else {
                Globals.message = "There was a problem submitting your issue. Please make sure you have a good internet connection.";
            }
        }
        else {
            Globals.message = "There was a problem submitting your issue. Please make sure you have a good internet connection.";
        }
        // Reached after every outcome, success or failure, since nothing above leaves the
        // coroutine early.
        Globals.started = 0.44f;
    }
	
	/// <summary>
	/// Resets the account to the default name User1 with an empty password and email, in both the
	/// save object and the login dictionary, then gives every existing car a new random id.
	/// </summary>
	public virtual void  clearusername (){
        Globals.usersavedata.username = "User1";
        Globals.logindata["username"] = Globals.usersavedata.username;
        Globals.usersavedata.password = System.String.Empty;
        Globals.logindata["password"] = Globals.usersavedata.password;
        Globals.usersavedata.email = System.String.Empty;
        Globals.logindata["email"] = Globals.usersavedata.email;
        // Walks slots 1 to 20 through Globals.carnum itself, so after the call carnum is left at
        // 20 whatever slot was current before. Only slots whose carexist_n login value prints as
        // "1" are loaded and saved again.
        for (i = 1;i <= 20;i++) {
            Globals.carnum = i;
            if (Globals.logindata["carexist_" + Globals.carnum].ToString() == "1") {
                Globals.carsavedata = this.GetComponent<SaveGame>().Loadcar(new StringBuilder().Append("Car").Append(Globals.carnum).Append(".xml").ToString(), Globals.carsavedata);
                Globals.carsavedata.c1_carcolors = decryptString(Globals.carsavedata.c1_carcolors);
                Globals.carsavedata.c1_carupgrades = decryptString(Globals.carsavedata.c1_carupgrades);
                // Only the id changes; the colours and upgrades make the usual decode and encode
                // round trip around it.
                Globals.carsavedata.c1_carid = UnityEngine.Random.Range(1, 500000).ToString();
                Globals.carsavedata.c1_carcolors = encryptString(Globals.carsavedata.c1_carcolors, 1);
                Globals.carsavedata.c1_carupgrades = encryptString(Globals.carsavedata.c1_carupgrades, 1);
                this.GetComponent<SaveGame>().Save(new StringBuilder().Append("Car").Append(Globals.carnum).Append(".xml").ToString(), Globals.carsavedata);
            }
        }
        // User.xml is saved once, after all the car files have been written.
        this.GetComponent<SaveGame>().Save("User.xml", Globals.usersavedata);
    }
	
	
}
