/*
 * Keeps the game's shared state as static fields on one MonoBehaviour, so any script reads and
 * writes them as Globals.name without holding an instance. Values last for the whole run, and
 * nothing in this class saves or resets them. The static initializers run once, the first time the
 * class is used. The saved records are reached through usersavedata, carsavedata and
 * tempcarsavedata, while many same-named fields here hold typed copies, for example cash as int
 * against user.cash as string. Fields typed object accept any value and must be cast before use.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityScript;
using UnityScript.Lang;

[Serializable]
public class Globals : MonoBehaviour  {
	/// <summary>
	/// Unity never serializes static fields, so none of these appear in the Inspector and each is
	/// set only from code; ints start at 0, floats at 0 and references at null unless an
	/// initializer says otherwise.
	/// </summary>
	[NonSerialized]
	public static int lvcheck;
	
	[NonSerialized]
	public static int changingcolor;
	
	[NonSerialized]
	public static Vector2 colorposition;
	
	/// <summary>
	/// Starts at 1 while hidetextures starts at 0; user carries both as strings, so moving a saved
	/// value in needs a parse.
	/// </summary>
	[NonSerialized]
	public static int hidecars = 1;
	
	[NonSerialized]
	public static int hidetextures;
	
	[NonSerialized]
	public static int ratenotify = 9;
	
	/// <summary>
	/// Copied from RenderSettings.ambientLight once, when the class is first initialized. Color is
	/// a struct, so later changes to RenderSettings do not reach this field, and it keeps whatever
	/// value was current at that moment.
	/// </summary>
	[NonSerialized]
	public static Color ambient = RenderSettings.ambientLight;
	
	[NonSerialized]
	public static string faqstring;
	
	/// <summary>
	/// A Dictionary indexer throws KeyNotFoundException for a missing key, unlike the Hashtable
	/// fields, which return null. Use TryGetValue or ContainsKey on faq, unlockedtext, unlockedtype
	/// and the other Dictionary fields.
	/// </summary>
	[NonSerialized]
	public static System.Collections.Generic.Dictionary<int, string> faq = new System.Collections.Generic.Dictionary<int, string>();
	
	[NonSerialized]
	public static int carvelocitycheck;
	
	[NonSerialized]
	public static Color col = Color.white;
	
	[NonSerialized]
	public static float paintdark = 1;
	
	/// <summary>
	/// An ArrayList stores items as object, so each item read back must be cast to its real type.
	/// </summary>
	[NonSerialized]
	public static ArrayList shaveddelete = new ArrayList();
	
	[NonSerialized]
	public static System.Collections.Generic.Dictionary<int, string> unlockedtext = new System.Collections.Generic.Dictionary<int, string>();
	
	[NonSerialized]
	public static System.Collections.Generic.Dictionary<int, int> unlockedtype = new System.Collections.Generic.Dictionary<int, int>();
	
	[NonSerialized]
	public static float maxsp;
	
	[NonSerialized]
	public static float maxdp;
	
	[NonSerialized]
	public static float maxst;
	
	[NonSerialized]
	public static float cmaxsp;
	
	[NonSerialized]
	public static float cmaxdp;
	
	[NonSerialized]
	public static float cmaxst;
	
	[NonSerialized]
	public static int colortype;
	
	[NonSerialized]
	public static string purchasableitem;
	
	/// <summary>
	/// Null until some code assigns a user. Reading a field through it before that throws
	/// NullReferenceException.
	/// </summary>
	[NonSerialized]
	public static user usersavedata;
	
	[NonSerialized]
	public static Car carsavedata;
	
	/// <summary>
	/// Car is a class, so assigning carsavedata here shares one object, and edits through either
	/// field show in both. A separate copy needs a new Car with its fields copied over.
	/// </summary>
	[NonSerialized]
	public static Car tempcarsavedata;
	
	[NonSerialized]
	public static int adjust;
	
	[NonSerialized]
	public static int screenshot;
	
	[NonSerialized]
	public static int setcustom;
	
	[NonSerialized]
	public static int gametype;
	
	[NonSerialized]
	public static int selectchallengecar;
	
	[NonSerialized]
	public static int optionsbutton;
	
	[NonSerialized]
	public static int carsingame;
	
	[NonSerialized]
	public static int redrawgui;
	
	/// <summary>
	/// Hashtable keys and values are object. A missing key reads as null, and value types come back
	/// boxed, so an int stored here must be unboxed with a cast.
	/// </summary>
	[NonSerialized]
	public static Hashtable hopdata = new Hashtable();
	
	[NonSerialized]
	public static Hashtable tempdata = new Hashtable();
	
	[NonSerialized]
	public static Hashtable upgrades = new Hashtable();
	
	[NonSerialized]
	public static System.Object reload = null;
	
	[NonSerialized]
	public static int totalitemsavailable;
	
	[NonSerialized]
	public static string bundleIdentifier;
	
	[NonSerialized]
	public static string DataPath;
	
	[NonSerialized]
	public static GameObject drawingobject;
	
	[NonSerialized]
	public static GameObject drawingcamera;
	
	[NonSerialized]
	public static object drawwidth;
	
	[NonSerialized]
	public static object drawspeed;
	
	[NonSerialized]
	public static Color drawcolor;
	
	[NonSerialized]
	public static object drawing;
	
	[NonSerialized]
	public static object drawingfunction;
	
	[NonSerialized]
	public static float c1_flpos;
	
	[NonSerialized]
	public static float c1_frpos;
	
	[NonSerialized]
	public static object debug;
	
	[NonSerialized]
	public static object domain;
	
	[NonSerialized]
	public static object gamedata;
	
	[NonSerialized]
	public static object version;
	
	[NonSerialized]
	public static object siteversion;
	
	[NonSerialized]
	public static int fullmobile;
	
	[NonSerialized]
	public static int unlock_cars;
	
	[NonSerialized]
	public static int unlock_allitems;
	
	[NonSerialized]
	public static int unlock_allperformance;
	
	[NonSerialized]
	public static int unlock_everything;
	
	/// <summary>
	/// A 256-pixel-per-face ARGB32 cubemap without mipmaps, created once for the whole run. Every
	/// script using ctexture shares this one texture; ctexture2 is a second cubemap of the same
	/// size and format.
	/// </summary>
	[NonSerialized]
	public static Cubemap ctexture = new Cubemap(256, TextureFormat.ARGB32, false);
	
	[NonSerialized]
	public static Cubemap ctexture2 = new Cubemap(256, TextureFormat.ARGB32, false);
	
	[NonSerialized]
	public static object guest;
	
	[NonSerialized]
	public static int carmax;
	
	[NonSerialized]
	public static object username;
	
	[NonSerialized]
	public static object skey;
	
	[NonSerialized]
	public static object ccheck;
	
	[NonSerialized]
	public static string message;
	
	[NonSerialized]
	public static int textures;
	
	[NonSerialized]
	public static int reflections;
	
	[NonSerialized]
	public static object carsloaded;
	
	[NonSerialized]
	public static string loaded;
	
	[NonSerialized]
	public static Hashtable logindata = new Hashtable();
	
	[NonSerialized]
	public static Hashtable loaddata = new Hashtable();
	
	[NonSerialized]
	public static Hashtable ccheckdata = new Hashtable();
	
	[NonSerialized]
	public static Hashtable cardata = new Hashtable();
	
	[NonSerialized]
	public static Hashtable carmdata = new Hashtable();
	
	[NonSerialized]
	public static System.Collections.Generic.Dictionary<string, UnityScript.Lang.Array> cararraydata = new System.Collections.Generic.Dictionary<string, UnityScript.Lang.Array>();
	
	[NonSerialized]
	public static System.Collections.Generic.Dictionary<string, string> highscores = new System.Collections.Generic.Dictionary<string, string>();
	
	[NonSerialized]
	public static System.Collections.Generic.Dictionary<string, string> userlist = new System.Collections.Generic.Dictionary<string, string>();
	
	[NonSerialized]
	public static System.Collections.Generic.Dictionary<string, string> challengelist = new System.Collections.Generic.Dictionary<string, string>();
	
	[NonSerialized]
	public static Hashtable wheeldata = new Hashtable();
	
	[NonSerialized]
	public static Hashtable allitems = new Hashtable();
	
	[NonSerialized]
	public static Hashtable UnlockedItems = new Hashtable();
	
	[NonSerialized]
	public static Hashtable mypumps = new Hashtable();
	
	[NonSerialized]
	public static System.Collections.Generic.Dictionary<string, string> shops = new System.Collections.Generic.Dictionary<string, string>();
	
	[NonSerialized]
	public static System.Collections.Generic.Dictionary<string, string> items = new System.Collections.Generic.Dictionary<string, string>();
	
	[NonSerialized]
	public static Hashtable buying = new Hashtable();
	
	[NonSerialized]
	public static Hashtable buyingresults = new Hashtable();
	
	[NonSerialized]
	public static Hashtable saveresults = new Hashtable();
	
	[NonSerialized]
	public static Hashtable results = new Hashtable();
	
	[NonSerialized]
	public static object hopdebug;
	
	[NonSerialized]
	public static object fps;
	
	[NonSerialized]
	public static object carnum;
	
	[NonSerialized]
	public static object carmodel;
	
	[NonSerialized]
	public static object aicarmodel;
	
	[NonSerialized]
	public static object saveslot;
	
	[NonSerialized]
	public static object splitbumper;
	
	[NonSerialized]
	public static object flwheelj;
	
	[NonSerialized]
	public static object frwheelj;
	
	[NonSerialized]
	public static int cash;
	
	[NonSerialized]
	public static int tempcash;
	
	[NonSerialized]
	public static object bucket;
	
	[NonSerialized]
	public static object shot1;
	
	[NonSerialized]
	public static object screenshotstatus;
	
	[NonSerialized]
	public static object screenshotheight;
	
	[NonSerialized]
	public static object width;
	
	[NonSerialized]
	public static object height;
	
	[NonSerialized]
	public static object shoploaded;
	
	[NonSerialized]
	public static object colorchange;
	
	/// <summary>
	/// The temp-prefixed power and pump fields mirror batterypower, p1power to p4power, mp1power to
	/// mp4power and the four pumps, but nothing here copies between the two sets. tempflpump to
	/// tempbrpump are object while flpump to brpump are int, so copying back needs a cast, and
	/// unboxing a null into int throws.
	/// </summary>
	[NonSerialized]
	public static float tempbatterypower;
	
	[NonSerialized]
	public static float tempp1power;
	
	[NonSerialized]
	public static float tempp2power;
	
	[NonSerialized]
	public static float tempp3power;
	
	[NonSerialized]
	public static float tempp4power;
	
	[NonSerialized]
	public static float tempmp1power;
	
	[NonSerialized]
	public static float tempmp2power;
	
	[NonSerialized]
	public static float tempmp3power;
	
	[NonSerialized]
	public static float tempmp4power;
	
	[NonSerialized]
	public static object tempflpump;
	
	[NonSerialized]
	public static object tempfrpump;
	
	[NonSerialized]
	public static object tempblpump;
	
	[NonSerialized]
	public static object tempbrpump;
	
	[NonSerialized]
	public static float batterypower;
	
	[NonSerialized]
	public static float p1power;
	
	[NonSerialized]
	public static float p2power;
	
	[NonSerialized]
	public static float p3power;
	
	[NonSerialized]
	public static float p4power;
	
	[NonSerialized]
	public static float active_flpower;
	
	[NonSerialized]
	public static float active_frpower;
	
	[NonSerialized]
	public static float active_blpower;
	
	[NonSerialized]
	public static float active_brpower;
	
	[NonSerialized]
	public static float mp1power;
	
	[NonSerialized]
	public static float mp2power;
	
	[NonSerialized]
	public static float mp3power;
	
	[NonSerialized]
	public static float mp4power;
	
	[NonSerialized]
	public static int flpump;
	
	[NonSerialized]
	public static int frpump;
	
	[NonSerialized]
	public static int blpump;
	
	[NonSerialized]
	public static int brpump;
	
	[NonSerialized]
	public static float suspension;
	
	[NonSerialized]
	public static int onwall;
	
	/// <summary>
	/// Missing keys throw on the indexer. TryGetValue returns false and leaves the out value 0, so
	/// a caller can treat an absent key as 0.
	/// </summary>
	[NonSerialized]
	public static System.Collections.Generic.Dictionary<string, int> onground = new System.Collections.Generic.Dictionary<string, int>();
	
	[NonSerialized]
	public static int gamecancelled;
	
	[NonSerialized]
	public static object underground;
	
	[NonSerialized]
	public static object reloadcars;
	
	[NonSerialized]
	public static object bdamping;
	
	[NonSerialized]
	public static object bstrength;
	
	[NonSerialized]
	public static object fdamping;
	
	[NonSerialized]
	public static object fstrength;
	
	[NonSerialized]
	public static object blimit;
	
	[NonSerialized]
	public static object flimit;
	
	[NonSerialized]
	public static object flipped;
	
	[NonSerialized]
	public static object flipping;
	
	[NonSerialized]
	public static int pushback;
	
	/// <summary>
	/// A float here, while Car.started is a string, so values move between them only through
	/// parsing or formatting.
	/// </summary>
	[NonSerialized]
	public static float started;
	
	[NonSerialized]
	public static float laststarted;
	
	[NonSerialized]
	public static object adjusting;
	
	[NonSerialized]
	public static object c1_maxheight;
	
	[NonSerialized]
	public static object c2_maxheight;
	
	[NonSerialized]
	public static object c1_tempmaxheightd;
	
	/// <summary>
	/// Starts as the text "0", not null, so string use before the first assignment works; the float
	/// c1_maxheightc is a separate value, and nothing here keeps the two in step.
	/// </summary>
	[NonSerialized]
	public static string c1_maxheightd = "0";
	
	[NonSerialized]
	public static string c2_maxheightd = "0";
	
	[NonSerialized]
	public static float c1_maxheightc;
	
	[NonSerialized]
	public static float c1_tempmaxheightc;
	
	[NonSerialized]
	public static float c1_heightlm;
	
	[NonSerialized]
	public static float c1_heightrm;
	
	[NonSerialized]
	public static float c2_maxheightc;
	
	[NonSerialized]
	public static int c1_maxbbhits;
	
	[NonSerialized]
	public static int c2_maxbbhits;
	
	[NonSerialized]
	public static object c1_bumpercount;
	
	[NonSerialized]
	public static object c2_bumpercount;
	
	[NonSerialized]
	public static object aiheight;
	
	[NonSerialized]
	public static int brokelastrecord;
	
	[NonSerialized]
	public static int brokesitescore;
	
	[NonSerialized]
	public static object sus;
	
	[NonSerialized]
	public static float susl;
	
	[NonSerialized]
	public static float susr;
	
	[NonSerialized]
	public static float aisusl;
	
	[NonSerialized]
	public static float aisusr;
	
	[NonSerialized]
	public static float susfl;
	
	[NonSerialized]
	public static float susfr;
	
	[NonSerialized]
	public static float aisusfl;
	
	[NonSerialized]
	public static float aisusfr;
	
	[NonSerialized]
	public static float adjustmentl;
	
	[NonSerialized]
	public static float adjustmentr;
	
	[NonSerialized]
	public static float aiadjustmentl;
	
	[NonSerialized]
	public static float aiadjustmentr;
	
	[NonSerialized]
	public static Vector3 wadjustmentl;
	
	[NonSerialized]
	public static Vector3 wadjustmentr;
	
	[NonSerialized]
	public static Vector3 cwadjustmentl;
	
	[NonSerialized]
	public static Vector3 cwadjustmentr;
	
	[NonSerialized]
	public static object scrape;
	
	[NonSerialized]
	public static string betamount;
	
	[NonSerialized]
	public static int aiwins;
	
	[NonSerialized]
	public static int wins;
	
	[NonSerialized]
	public static int winsr;
	
	[NonSerialized]
	public static int aiwinsr;
	
	[NonSerialized]
	public static int aicheat;
	
	[NonSerialized]
	public static float aicheatscore;
	
	[NonSerialized]
	public static int dancingmultiplier;
	
	[NonSerialized]
	public static float fldancingpoints;
	
	[NonSerialized]
	public static float frdancingpoints;
	
	[NonSerialized]
	public static float bldancingpoints;
	
	[NonSerialized]
	public static float brdancingpoints;
	
	/// <summary>
	/// Thirteen numbered sets follow, each made of countdownN as int, timercN as object and timerN
	/// as float, plus one set named for dancingmultiplier. Nothing ties a set together, so code
	/// using set N must update all three names itself.
	/// </summary>
	[NonSerialized]
	public static int countdown1;
	
	[NonSerialized]
	public static object timerc1;
	
	[NonSerialized]
	public static float timer1;
	
	[NonSerialized]
	public static int countdown2;
	
	[NonSerialized]
	public static object timerc2;
	
	[NonSerialized]
	public static float timer2;
	
	[NonSerialized]
	public static int countdown3;
	
	[NonSerialized]
	public static object timerc3;
	
	[NonSerialized]
	public static float timer3;
	
	[NonSerialized]
	public static int countdown4;
	
	[NonSerialized]
	public static object timerc4;
	
	[NonSerialized]
	public static float timer4;
	
	[NonSerialized]
	public static int countdown5;
	
	[NonSerialized]
	public static object timerc5;
	
	[NonSerialized]
	public static float timer5;
	
	[NonSerialized]
	public static int countdown6;
	
	[NonSerialized]
	public static object timerc6;
	
	[NonSerialized]
	public static float timer6;
	
	[NonSerialized]
	public static int countdown7;
	
	[NonSerialized]
	public static object timerc7;
	
	[NonSerialized]
	public static float timer7;
	
	[NonSerialized]
	public static int countdown8;
	
	[NonSerialized]
	public static object timerc8;
	
	[NonSerialized]
	public static float timer8;
	
	[NonSerialized]
	public static int countdown9;
	
	[NonSerialized]
	public static object timerc9;
	
	[NonSerialized]
	public static float timer9;
	
	[NonSerialized]
	public static int countdown10;
	
	[NonSerialized]
	public static object timerc10;
	
	[NonSerialized]
	public static float timer10;
	
	[NonSerialized]
	public static int countdown11;
	
	[NonSerialized]
	public static object timerc11;
	
	[NonSerialized]
	public static float timer11;
	
	[NonSerialized]
	public static int countdown12;
	
	[NonSerialized]
	public static object timerc12;
	
	[NonSerialized]
	public static float timer12;
	
	[NonSerialized]
	public static int countdown13;
	
	[NonSerialized]
	public static object timerc13;
	
	[NonSerialized]
	public static float timer13;
	
	[NonSerialized]
	public static int countdowndancingmultiplier;
	
	[NonSerialized]
	public static object timercdancingmultiplier;
	
	[NonSerialized]
	public static float timerdancingmultiplier;
	
	[NonSerialized]
	public static float timeoutcountdown;
	
	/// <summary>
	/// One countdown and timer pair per wheel corner, fl, fr, bl and br, kept apart from the
	/// numbered sets above.
	/// </summary>
	[NonSerialized]
	public static int flcountdown;
	
	[NonSerialized]
	public static float fltimer;
	
	[NonSerialized]
	public static int frcountdown;
	
	[NonSerialized]
	public static float frtimer;
	
	[NonSerialized]
	public static int blcountdown;
	
	[NonSerialized]
	public static float bltimer;
	
	[NonSerialized]
	public static int brcountdown;
	
	[NonSerialized]
	public static float brtimer;
	
	/// <summary>
	/// The @ only affects the C# spelling; the field is named extension. user has a string field of
	/// the same name, so loading a saved value needs float.Parse, and this field otherwise starts
	/// at 0.09.
	/// </summary>
	[NonSerialized]
	public static float @extension = 0.09f;
	
	[NonSerialized]
	public static string lastbutton;
	
	[NonSerialized]
	public static string url;
	
	[NonSerialized]
	public static string usecarkit;
	
	[NonSerialized]
	public static string carkit;
	
	/// <summary>
	/// Created once for the whole run, so every script reading Globals.carselector sees the same
	/// tuner value.
	/// </summary>
	[NonSerialized]
	public static CarSelector carselector = new CarSelector();
	
	[NonSerialized]
	public static string steal;
	
	[NonSerialized]
	public static int pirata;
	
	/// <summary>
	/// One shared panel instance. Calling Globals.panel.loadmetadata(car) runs MetadataPanel's
	/// method, or a subclass's override if a subclass instance is assigned here instead.
	/// </summary>
	[NonSerialized]
	public static MetadataPanel panel = new MetadataPanel();
	
	// The car selector of the menu; its tuner is the car kit a won challenge car comes with.
	public class CarSelector {
		/// <summary>
		/// Starts as an empty string rather than null, so comparisons and string calls on it work
		/// before anything sets it.
		/// </summary>
		public string tuner = string.Empty;
	}
	
	// The menu panel of the two cars' details; loadmetadata(car) has it read that car's details again.
	public class MetadataPanel {
		/// <summary>
		/// The method is virtual with an empty body, so a call on a plain MetadataPanel returns at
		/// once with no effect.
		/// </summary>
		public virtual void loadmetadata(int car)
		{
			// The panel is the missing menu's: nothing here to read again.
		}
	}
	
	/// <summary>
	/// The body is empty, so calling it does nothing.
	/// </summary>
	public virtual void Main()
	{
	}
	
}
