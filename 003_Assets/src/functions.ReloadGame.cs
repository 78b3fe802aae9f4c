/*
 * Tears down the two player cars and reloads the first one, with a save step in front. updatecolor
 * copies seven colors from Globals.tempdata into the car save data and Globals.loaddata. It writes
 * the car file with colors and upgrades encrypted, commits the pending cash to the user file, then
 * starts reloadgame. reloadgame frees cached mural textures, detaches the spark and camera
 * objects, destroys c1_pcar and c2_pcar, waits a frame and starts loadcar(1). preparereloadgame
 * does the same teardown and resets load, upgrade and GUI flags, but starts no load.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang.Runtime;

public partial class functions : MonoBehaviour
{ 
    /// <summary>
    /// Unlike reloadgame, this only clears the scene and the Globals flags, leaving any new car
    /// load to other code.
    /// </summary>
    public IEnumerator preparereloadgame()
    { 
        yield return new WaitForEndOfFrame();
        GameObject Sparks1 = GameObject.Find("Sparks1");
        GameObject Sparks2 = GameObject.Find("Sparks2");
        GameObject cameratrack = GameObject.Find("cameratrack");
        // The tracker and sparks are detached first because destroying a car in Unity also
        // destroys its children, and these objects must outlive the cars.
        cameratrack.transform.parent = null;
        Sparks1.transform.parent = null;
        Sparks2.transform.parent = null;
        Destroy(GameObject.Find("c1_pcar"));
        Destroy(GameObject.Find("c2_pcar"));
        Globals.loaded = string.Empty;
        // Clearing first empties the old table for any code still holding a reference to it, and
        // the new table gives later code a fresh instance.
        Globals.upgrades.Clear();
        Globals.upgrades = new Hashtable();
        // Turns the guiupdate component on this same GameObject back on.
        GetComponent<guiupdate>().enabled = true;
        Globals.optionsbutton = 0;
        Globals.adjust = 0;
        Globals.redrawgui = 0;
        yield return new WaitForEndOfFrame();
    }

    public IEnumerator reloadgame()
    { 
        GameObject Sparks1 = null;
        GameObject Sparks2 = null;
        GameObject cameratrack = null;
        // Each cached download is destroyed to free the texture, removed from the cache, and its
        // loaddata slot is nulled. The key maps muralX_Y to cY_cartextureX, so mural2_1 clears
        // c1_cartexture2.
        if (wwwtextures.ContainsKey("mural1_1"))
        {
            Destroy(wwwtextures["mural1_1"]);
            wwwtextures.Remove("mural1_1");
            Globals.loaddata["c1_cartexture1"] = null;
        }
        if (wwwtextures.ContainsKey("mural2_1"))
        {
            Destroy(wwwtextures["mural2_1"]);
            wwwtextures.Remove("mural2_1");
            Globals.loaddata["c1_cartexture2"] = null;
        }
        if (wwwtextures.ContainsKey("mural1_2"))
        {
            Destroy(wwwtextures["mural1_2"]);
            wwwtextures.Remove("mural1_2");
            Globals.loaddata["c2_cartexture1"] = null;
        }
        if (wwwtextures.ContainsKey("mural2_2"))
        {
            Destroy(wwwtextures["mural2_2"]);
            wwwtextures.Remove("mural2_2");
            Globals.loaddata["c2_cartexture2"] = null;
        }
        // Globals.guest is compared through the Boo runtime rather than with ==. Both branches
        // currently do identical work.
        if (RuntimeServices.EqualityOperator(Globals.guest, 1))
        {
            Globals.reloadcars = 1;
            Sparks1 = GameObject.Find("Sparks1");
            Sparks2 = GameObject.Find("Sparks2");
            cameratrack = GameObject.Find("cameratrack");
            cameratrack.transform.parent = null;
            Sparks1.transform.parent = null;
            Sparks2.transform.parent = null;
            Destroy(GameObject.Find("c1_pcar"));
            Destroy(GameObject.Find("c2_pcar"));
            // started is set before and after the frame wait, so it is 4 again when loadcar begins
            // even if other code changed it during that frame.
            Globals.started = 4;
            yield return new WaitForEndOfFrame();
            Globals.started = 4;
            // loadcar runs as its own coroutine, and this method ends without waiting for it.
            StartCoroutine(loadcar(1));
        }
        else
        {
            Globals.reloadcars = 1;
            Sparks1 = GameObject.Find("Sparks1");
            Sparks2 = GameObject.Find("Sparks2");
            cameratrack = GameObject.Find("cameratrack");
            cameratrack.transform.parent = null;
            Sparks1.transform.parent = null;
            Sparks2.transform.parent = null;
            Destroy(GameObject.Find("c1_pcar"));
            Destroy(GameObject.Find("c2_pcar"));
            Globals.started = 4;
            yield return new WaitForEndOfFrame();
            Globals.started = 4;
            StartCoroutine(loadcar(1));
        }
    }

    public void updatecolor(object number)
    { 
        string prefix = "c1_";
        string colorKey = null;
        string colorValue = null;
        // i is a class member, not a local, so the loop reads and writes shared state. The index
        // picks color1 through color7 in turn.
        for (i = 1; (i <= 7); i++)
        {
            if ((i == 1))
            {
                colorKey = "color1";
            }
            else
            {
                if ((i == 2))
                {
                    colorKey = "color2";
                }
                else
                {
                    if ((i == 3))
                    {
                        colorKey = "color3";
                    }
                    else
                    {
                        if ((i == 4))
                        {
                            colorKey = "color4";
                        }
                        else
                        {
                            if ((i == 5))
                            {
                                colorKey = "color5";
                            }
                            else
                            {
                                if ((i == 6))
                                {
                                    colorKey = "color6";
                                }
                                else
                                {
                                    if ((i == 7))
                                    {
                                        colorKey = "color7";
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Keeps the first six characters of the stored color and appends its type. For
            // example, "FF8800AA" with type "m" becomes "FF8800m". Substring throws if the stored
            // text is shorter than six characters.
            colorValue = (Globals.tempdata[colorKey].ToString().Substring(0, 6) + string.Empty) + Globals.tempdata[colorKey + "_type"];
            if ((i == 1))
            {
                Globals.carsavedata.c1_color1 = colorValue;
            }
            else
            {
                if ((i == 2))
                {
                    Globals.carsavedata.c1_color2 = colorValue;
                }
                else
                {
                    if ((i == 3))
                    {
                        Globals.carsavedata.c1_color3 = colorValue;
                    }
                    else
                    {
                        if ((i == 4))
                        {
                            Globals.carsavedata.c1_color4 = colorValue;
                        }
                        else
                        {
                            if ((i == 5))
                            {
                                Globals.carsavedata.c1_color5 = colorValue;
                            }
                            else
                            {
                                if ((i == 6))
                                {
                                    Globals.carsavedata.c1_color6 = colorValue;
                                }
                                else
                                {
                                    if ((i == 7))
                                    {
                                        Globals.carsavedata.c1_color7 = colorValue;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // This always writes car-one keys such as "c1_color4", whatever number is passed in.
            Globals.loaddata[prefix + string.Empty + colorKey] = colorValue;
        }
        // The save data gets the colors coerced to a string, while loaddata keeps the raw tempdata
        // object.
        Globals.carsavedata.c1_carcolors = (string)RuntimeServices.Coerce(Globals.tempdata["carcolors"], typeof(string));
        Globals.loaddata["c1_carcolors"] = Globals.tempdata["carcolors"];
        // Colors and upgrades are encrypted only for the Save call and decrypted right after, so
        // the in-memory save data stays plain. The order of encrypt, save and decrypt must hold.
        Globals.carsavedata.c1_carcolors = encryptString(Globals.carsavedata.c1_carcolors, 1);
        Globals.carsavedata.c1_carupgrades = encryptString(Globals.carsavedata.c1_carupgrades, 1);
        GetComponent <SaveGame>().Save("Car" + Globals.carnum + ".xml", Globals.carsavedata);
        Globals.carsavedata.c1_carcolors = decryptString(Globals.carsavedata.c1_carcolors);
        Globals.carsavedata.c1_carupgrades = decryptString(Globals.carsavedata.c1_carupgrades);
        // The pending cash becomes real cash and is stored as a string in both the user save data
        // and logindata before User.xml is written.
        Globals.cash = Globals.tempcash;
        Globals.usersavedata.cash = Globals.cash.ToString();
        Globals.logindata["cash"] = Globals.usersavedata.cash;
        GetComponent <SaveGame>().Save("User.xml", Globals.usersavedata);
        // The reload starts only after both files have been written.
        StartCoroutine(reloadgame());
    }
}
