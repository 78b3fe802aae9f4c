/*
 * Holds static values that belong to the class rather than to an instance, so every updates
 * component reads and writes the same copies, plus a few per-instance fields. When the component
 * starts, it turns six login entries that hold text into floats in place, so later reads get
 * numbers. The statics start at zero or null, except prefix, lmpower and rmpower.
 */
using UnityEngine;

[System.Serializable]
public class updates : MonoBehaviour
{
	// Temporary variables.
	public Vector3 middle;
	public int i;
	// Static variables for temporary use
	[System.NonSerialized]
    public static int c1_butterflyleft;
	[System.NonSerialized]
    public static int c1_butterflyright;
	[System.NonSerialized]
    public static int c2_butterflyleft;
	[System.NonSerialized]
    public static int c2_butterflyright;
	[System.NonSerialized]
    public static int badscore;
	[System.NonSerialized]
    public static int aibadscore;
	[System.NonSerialized]
    public static int c1_recordmax;
	[System.NonSerialized]
    public static int c2_recordmax;
	[System.NonSerialized]
    public static int c1_pheightl;
    [System.NonSerialized]
    public static int c2_pheightl;
	[System.NonSerialized]
    public static int c1_pheightl1;
    [System.NonSerialized]
    public static int c1_pheightl2;
    [System.NonSerialized]
    public static int c2_pheightl1;
    [System.NonSerialized]
    public static int c2_pheightl2;
	[System.NonSerialized]
    public static int pumpsound;
	[System.NonSerialized]
    public static string heightld;
	[System.NonSerialized]
    public static float heightlfloat;
	[System.NonSerialized]
    public static float heightrfloat;
	[System.NonSerialized]
    public static string heightlstring;
	[System.NonSerialized]
    public static int c1_tempmaxheight;
    [System.NonSerialized]
    public static int c2_tempmaxheight;
	[System.NonSerialized]
    public static float c1_tempheight;
    [System.NonSerialized]
    public static float c2_tempheight;
	[System.NonSerialized]
	public static string prefix = "c1_";
	[System.NonSerialized]
    public static int heightl;
    [System.NonSerialized]
    public static int heightr;
	[System.NonSerialized]
    public static float heightlm;
    [System.NonSerialized]
    public static float heightrm;
	/// <summary>
	/// Both motor powers start at 40 rather than zero.
	/// </summary>
	[System.NonSerialized]
    public static int lmpower = 40;
    [System.NonSerialized]
    public static int rmpower = 40;
	[System.NonSerialized]
	public static int c1_updatescore;
	[System.NonSerialized]
	public static int c2_updatescore;
	[System.NonSerialized]
	public static int turn;
	[System.NonSerialized]
	public static int drive;
	[System.NonSerialized]
	public static int steering;
	[System.NonSerialized]
	public static int driving;
	[System.NonSerialized]
	public static int flmpower;
	[System.NonSerialized]
	public static int frmpower;
	[System.NonSerialized]
	public static int c;
	[System.NonSerialized]
	public static float c2_fdistancel;
    [System.NonSerialized]
    public static float c2_fdistancer;
	
	/// <summary>
	/// Unlike the statics, these strings belong to each component, are serialized, and start empty
	/// rather than null.
	/// </summary>
	public string originloc = "";
    public string targetloc = "";
    /// <summary>
    /// The @ lets the C# keyword object be used as the field name.
    /// </summary>
    public string @object = "";

	[System.NonSerialized]
	public static int piratanotify;
	
	// Called when the game starts.
	public virtual void Start()
    {
        // Values to be used as a float when they are string.
        Globals.logindata["cmaxsp"] = UnityScript.Lang.UnityBuiltins.parseFloat(Globals.logindata["cmaxsp"].ToString());
        // Each entry is read through ToString and written back as a float, so a text value becomes
        // numeric, and a value already converted by an earlier Start still parses.
        Globals.logindata["cmaxdp"] = UnityScript.Lang.UnityBuiltins.parseFloat(Globals.logindata["cmaxdp"].ToString());
        Globals.logindata["cmaxst"] = UnityScript.Lang.UnityBuiltins.parseFloat(Globals.logindata["cmaxst"].ToString());

        Globals.logindata["maxsp"] = UnityScript.Lang.UnityBuiltins.parseFloat(Globals.logindata["maxsp"].ToString());
        Globals.logindata["maxdp"] = UnityScript.Lang.UnityBuiltins.parseFloat(Globals.logindata["maxdp"].ToString());
        Globals.logindata["maxst"] = UnityScript.Lang.UnityBuiltins.parseFloat(Globals.logindata["maxst"].ToString());
    }

	public virtual void Main()
	{
		
	}
}
