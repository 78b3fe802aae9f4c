/*
 * Holds the state and setup for an immediate-mode GUI component: inspector fields, option label
 * arrays, icon caches, skins and static values that every instance shares. Start sizes the
 * button-state arrays from ButtonNames, loads any textures not already assigned from Resources,
 * always loads three skins, and derives screen margins. PasswordField is a helper for drawing a
 * masked text box inside an OnGUI pass.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Collections.Generic;

[System.Serializable]
public partial class guiupdate : MonoBehaviour
{
	public int scoresaved;
	public GameObject Lowrider;
	public GameObject c1_pcar;
	public GameObject c2_pcar;
	public GameObject c1_material1;
	public GameObject boxm;
	public GameObject camera1;
	public GameObject cameratrack;
	public GameObject Sparks1;
	public GameObject Sparks2;
	public GameObject tempcam;
	public int amazon;
	public int pickingslot;
	
	//colors
	[System.NonSerialized]
	public static int c1_top;//color 1
	[System.NonSerialized]
	public static int c1_moldedgrill;//color 2
	[System.NonSerialized]
	public static int c1_splitbumper;//color 3
	[System.NonSerialized]
	public static int c1_moldedbumper;//color 4
	[System.NonSerialized]
	public static int c1_shavedbumper;//color 5
	[System.NonSerialized]
	public static int c1_shavedbackwindow;//color 6
	[System.NonSerialized]
	public static int c1_bumperkit;//color 7
	
	
	//what is installed?
	[System.NonSerialized]
	public static int c1_shaved;//car1 shaved
	[System.NonSerialized]
	public static int c1_shavedmouldings;//car1 shaved mouldings
	[System.NonSerialized]
	public static int c1_frontlights;
	[System.NonSerialized]
	public static int c1_backlights;
	[System.NonSerialized]
	public static int c1_wheels;
	[System.NonSerialized]
	public static int c1_ko;
	[System.NonSerialized]
	public static int c1_thickwhites;
	[System.NonSerialized]
	public static int c1_fatwhites;
	[System.NonSerialized]
	public static int c1_vougue;
	[System.NonSerialized]
	public static int c1_skirts;
	[System.NonSerialized]
	public static int c1_suspension;
	[System.NonSerialized]
	public static int c1_interior;
	
	[System.NonSerialized]
	public static int cheats;
	[System.NonSerialized]
	public static int guidisabled;
	[System.NonSerialized]
	public static int i;
	[System.NonSerialized]
	public static int v;
	[System.NonSerialized]
	public static int s;
	[System.NonSerialized]
	public static int x;
	[System.NonSerialized]
	public static int y;
	[System.NonSerialized]
	public static int t;
	[System.NonSerialized]
	public static int num;
	[System.NonSerialized]
	public static int temp;
	public string prefix;
	public string colorname;
	[System.NonSerialized]
	public static int scrollspeed;
	[System.NonSerialized]
	public static int scrollamount;
	[System.NonSerialized]
	public static int oneitemonly;
	[System.NonSerialized]
	public static object weightadded;

    public virtual void EnableAds()
    {
    }

    public virtual void DisableAds()
    {
        if (Application.platform== RuntimePlatform.Android) return;
    }
    public int tempwidth1;
	
	public int start;
	public int end;
//GUI CODE
	public int bwidth=Screen.width/5;
	public int bheight=Screen.height/10;
	public int lwidth;
	public int lheight;
	public int safezonewidth;
	public int safezoneheight;
	public Color myColor; //A color we can assign.
	
	
	public string userColor="000000";
	public string user=string.Empty;
	public string pass=string.Empty;
	public string carname=string.Empty;
	public string password=string.Empty;
	public string resetcode=string.Empty;
	public string email=string.Empty;
	/// <summary>
	/// Each of these string arrays is created at construction; its order sets which index means
	/// which label.
	/// </summary>
	public string[] perfoptions=new string[]{"Auto","Both Cars","My Car","None"};
	public int clearmurals1;
	public int clearmurals2;
	public int clearpaint;
	public int clearupgrades;
	public int clearname;
	public string[] yesnooptions=new string[]{"Yes","No"};
	public string[] scrapeoptions=new string[]{"Off","On"};
	public string[] texturesoptions=new string[]{"None","AI Car","My Car","Both"};
	/// <summary>
	/// Starts at 1, which is the index of "1 1/4" in extensions.
	/// </summary>
	public int extension=1;
	public string[] extensions=new string[]{"3/4","1 1/4","2"};
	public int changetype;
	public int challengetype;
	public string[] challengetypes=new string[]{"User List","Champions"};
	public string[] changetypes=new string[]{"Single Pump","Double Pump"};
	public string[] gametypes=new string[]{"Car Hop","Back Bumper","Car Dancing"};
	public string[] gametypespirate=new string[]{"Car Hop","Back Bumper","Car Dancing"};
	public int sustype;
	public string[] sustypes=new string[]{"0","1","2","3","4"};
	public int colortypepicker;
	public object setcustomcolor;
	public string colorchangetext=string.Empty;
	public int cameralocked;
	public string[] colortypestring1=new string[]{"Dull","Reflective"};
	public string[] colortypestring2=new string[]{"Dull","Reflective","Specular"};
	public object debugcarmodel;
	public int flw;
	public string[] flws=new string[]{"1","2"};
	public int frw;
	public string[] frws=new string[]{"1","2"};
	public int blw;
	public string[] blws=new string[]{"3","4"};
	public int brw;
	public string[] brws=new string[]{"3","4"};
	public int login;
	public string message="Please login to begin";
	public string reportissue="Please delete this text and describe your issue here.";
	/// <summary>
	/// The icon caches start empty; whatever fills them must add each key once, since
	/// Dictionary.Add throws on a duplicate key.
	/// </summary>
	public Dictionary<string,Texture2D> caricons=new Dictionary<string,Texture2D>();
	public Dictionary<string,Texture2D> wicons=new Dictionary<string,Texture2D>();
	public Dictionary<string,Texture2D> itemicons=new Dictionary<string,Texture2D>();
	public Dictionary<int,Texture2D> shopicons=new Dictionary<int,Texture2D>();
	public Dictionary<string,Texture2D> usericons=new Dictionary<string,Texture2D>();
	public object wheeldisplay;
	public object cwheeldisplay;
	public int fdisplay=100;
	public int width=Screen.width;
	public int height=Screen.height;
	public int carpage=1;
	public int paintpage=1;
	public int helppage;
	public GUIStyle centeredStyle;
	
	[System.NonSerialized]
	public static int c1_toptype = 1;
	[System.NonSerialized]
	public static int c1_moulding = 1;
	[System.NonSerialized]
	public static int c1_grill = 1;
	
	//CounterMeasures
	public float ve_display=1.123456f;
	
	//skel
	[System.NonSerialized]
	public static int maxbet = 5000;
	[System.NonSerialized]
	public static int currentpurchase = 99999999;
	[System.NonSerialized]
	public static int gotoshop = 99999999;

	[System.NonSerialized]
	public static Vector2 scrollViewVector = Vector2.zero;
	
	
	public int shopid;
	public int shopview;
	public string[] selectpump=new string[]{"1","2","3","4","X"};
	public string[] selectcylinder=new string[]{"FL","FR","BL","BR","X"};
	public string[] selectanswer=new string[]{"Y","N"};

	
	public object drawcolor;
	public object color1;
	public object color2;
	public object color3;
	public object color4;
	public object color5;
	public object color6;
	public object color7;
	
	public int carcolor;
	
	public int topcolor1;
	public int topcolor2;
	public int moulding;
	public int trim1;
	public int trim2;
	public int bumperkit1;
	public int bumperkit2;
	public int glass;
	public int interior;
	public int underbody;
	public int carframe;
	public int suspension1;
	public int suspension2;
	public int rim;
	public int nipples;
	public int spokes;
	public int hub;
	public int knockoff;
	public string[] colorStrings=new string[]{"Select","Select","Select","Select","Select","Select","Select"};
	
	
//countermeasures stuff
	public object tempcolor;
	
	//Texture Browser

	public Texture2D poor;
	public Texture2D common;
	public Texture2D uncommon;
	public Texture2D rare;
	public Texture2D legendary;
	
	public Texture2D shot1;
	public Texture2D shot2;
	public Texture2D spcar;
	public Texture2D dpcar;
	public Texture2D splash;
	public Texture2D background;
	public Texture2D logo;
	public Texture2D controls;
	public Texture2D champ;
	public Texture2D ExitScreen;
	/// <summary>
	/// Starts at 10 per instance.
	/// </summary>
	public float splashcountdown=10;
	public Texture2D mtexture;
	
	
	
	//These variables store whether or not we have clicked the button.
	public bool Submited;
	/// <summary>
	/// Both arrays are allocated in Start with length ButtonNames.Count, so indexes must stay below
	/// that count.
	/// </summary>
	public bool[] SubmitedButton;
	public bool[] ActiveButton;
	
	
	
	
	public object verticalScrollbar;

	public object verticalScrollbarThumb;

	public object verticalScrollbarUpButton;

	public object verticalScrollbarDownButton;

	public object horizontalSlider;

	public object horizontalScrollbar;

	
	public int MyCount;
	public int vSelected=50000;
	public int vType;

	
	/// <summary>
	/// Unity does not serialize Dictionary, so this starts empty on every load. Start reads its
	/// Count to size ActiveButton and SubmitedButton, so names added after Start have no matching
	/// slots.
	/// </summary>
	public Dictionary<int,string> ButtonNames=new Dictionary<int,string>();

	
	public GUISkin NormalSkin;
	public GUISkin ButtonSkin;
	public GUISkin ClickedSkin;
	public GUISkin SelectedSkin;
	public GUISkin HighlightSkin;

	public object myFont; //Font we want to assign

	/// <summary>
	/// Draws a fixed 100x20 box centred on the screen and returns the possibly edited text.
	/// Example: on 800x600 the box is at (350, 280).
	/// </summary>
	public static string PasswordField(string password, string maskChar)
	{
		string shown;
		// During Repaint and MouseDown the box shows one maskChar per character, so "abc" with "*"
		// is drawn as "***". During keyboard events it holds the real text, so typed keys edit the
		// password rather than the mask.
		if (Event.current.type == EventType.Repaint || Event.current.type == EventType.MouseDown)
		{
			shown = string.Empty;
			for (int index = 0; index < password.Length; index++)
				shown += maskChar;
		}
		else
			shown = password;
		// GUI.changed is cleared first so that after the call it reflects only this text field.
		// The caller's own changed state is therefore lost at this point.
		GUI.changed = false;
		shown = GUI.TextField(new Rect(Screen.width/2-50, Screen.height/2-20, 100, 20), shown);
		// Only a real edit replaces the password. A masked string that was shown but not changed
		// is never copied back.
		if (GUI.changed) password = shown;
		return password;
	}

	/// <summary>
	/// Unity calls Start once, before the first Update. Anything that reads ActiveButton,
	/// SubmitedButton or the skins before then sees nulls.
	/// </summary>
	public virtual void Start()
	{
		ActiveButton = new bool[ButtonNames.Count];
		SubmitedButton = new bool[ButtonNames.Count];
		// Each texture is loaded only when it is null, so an asset assigned in the inspector takes
		// precedence. Resources.Load returns null for a missing asset, and that null passes
		// through the cast unchanged.
		if (myFont == null) myFont = Resources.Load("LucidaGrande");
		if (splash == null) splash = (Texture2D)Resources.Load("splash");
		if (background == null) background = (Texture2D)Resources.Load("background");
		if (logo == null) logo = (Texture2D)Resources.Load("logo");
		if (controls == null) controls = (Texture2D)Resources.Load("controls");
		if (champ == null) champ = (Texture2D)Resources.Load("champ");
		if (ExitScreen == null) ExitScreen = (Texture2D)Resources.Load("ExitScreen");
		// Unlike the textures, the skins are always reloaded, replacing any inspector assignment.
		// A missing asset leaves the skin null.
		SelectedSkin = (GUISkin)Resources.Load("ToolBarSkin");
		ButtonSkin = (GUISkin)Resources.Load("ButtonSkin");
		HighlightSkin = (GUISkin)Resources.Load("ToolBarSkinHighlight");
		// On 1920x1080 this gives a margin of 56 pixels vertically and 96 horizontally, truncated
		// by integer division.
		safezoneheight = Screen.height/19;
		safezonewidth = Screen.width/20;
	}
}
