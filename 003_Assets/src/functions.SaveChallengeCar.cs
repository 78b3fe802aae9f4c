/*
 * Uploads the player's current challenge car to a server script as a multipart form, in two forms:
 * a smaller upload with a thumbnail, and a larger one that also carries a full image and
 * PNG-encoded mural textures. Both coroutines choose the script URL by platform, read car data
 * from Globals.loaddata and credentials from Globals.logindata, and pass every field name and
 * value through encryptString before adding it. A random number picks one of four field orders;
 * within each method every order adds the same set of fields. Only savechallengecar reads the
 * server reply: on success it records the car, saves User.xml and starts getchallenges, and on
 * failure it sets a message in Globals.
 */
using Boo.Lang.Runtime;
using Boo.Lang;
using System.Xml.Serialization;
using UnityEngine;
using System;
using System.Collections.Generic;

public partial class functions : MonoBehaviour
{
    /// <summary>
    /// Coroutine that sends one car to savechallengecar.php and updates the saved player data when
    /// the reply contains "Saved". The car argument is only used through car.ToString(), so a null
    /// car throws a NullReferenceException at the first carnum field. The thumb argument becomes
    /// the binary "thumb" field. It must be started with StartCoroutine, because the upload and the
    /// wait happen across frames at the yield below.
    /// </summary>
    public virtual System.Collections.IEnumerator savechallengecar(object car, object thumb, object image)
    {
        // Releases assets that are no longer referenced before the form and its byte arrays are
        // built; the same call runs again once the reply has been handled.
        Resources.UnloadUnusedAssets();
        // Starts empty and is always replaced by one of the two branches below, so the WWW request
        // never sees an empty URL.
        string url = string.Empty;
        // Only the iPhone player uses the ios script path; every other platform, including the
        // editor, falls through to the second path.
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            url = RuntimeServices.op_Addition(RuntimeServices.op_Addition("https://", Globals.domain), "/mobile/ios/savechallengecar.php");
        }
        else
        {
            // Same host from Globals.domain, with the other script folder.
            url = RuntimeServices.op_Addition(RuntimeServices.op_Addition("https://", Globals.domain), "/mobile/ouya/savechallengecar.php");
        }
        // A single form collects every field. Each branch below must add all of them, because the
        // server receives only this form.
        WWWForm form = new WWWForm();
        // This is the only field added with a plain name and value; every other key and value goes
        // through encryptString first.
        form.AddField("savechallengecar", "1");
        // Random.Range with int bounds excludes the upper bound, so fieldOrder is 0 to 99, and the
        // four branches below each cover 25 values. For example, 37 fails the first test (< 25)
        // and passes the second (< 50), so the second field order is used.
        int fieldOrder = UnityEngine.Random.Range(0, 100);
        // Upgrades and colours get a first pass through encryptString with argument 1 here. Every
        // branch then passes the result through encryptString again with argument 0, like all
        // other values, so these two fields go through it twice.
        string carupgrades = encryptString(Globals.loaddata["c1_carupgrades"].ToString(), 1);
        string carcolors = encryptString(Globals.loaddata["c1_carcolors"].ToString(), 1);
        // First of four field orders. In each order the form gets the same 23 fields after the
        // plain flag; only the order in which they are added differs.
        if (fieldOrder < 25)
        {
            // Even the field name goes through encryptString, so the server sees an encoded key,
            // not the literal word "thumb".
            string thumbKey = encryptString("thumb", 0);
            object thumbData = thumb;
            // thumb arrives typed as object, so the Boo runtime's Coerce converts it only when it
            // is not already a byte array. A byte[] passes straight through to the cast below.
            if (!(thumbData is byte[]))
            {
                thumbData = RuntimeServices.Coerce(thumbData, typeof(byte[]));
            }
            // The thumbnail is sent as binary data, not as a text field, so it skips encryptString
            // entirely; only its key is encoded.
            form.AddBinaryData(thumbKey, (byte[])thumbData);
            // Credentials come from Globals.logindata, while car details below come from
            // Globals.loaddata under keys prefixed c1_.
            form.AddField(encryptString("username", 0), encryptString(Globals.logindata["username"].ToString(), 0));
            form.AddField(encryptString("password", 0), encryptString(Globals.logindata["password"].ToString(), 0));
            string versionKey = encryptString("version", 0);
            // Globals.version is read as an object and coerced to string only if needed, so the
            // cast on the next lines does not fail on a non-string value.
            object versionValue = Globals.version;
            if (!(versionValue is string))
            {
                versionValue = RuntimeServices.Coerce(versionValue, typeof(string));
            }
            form.AddField(versionKey, encryptString((string)versionValue, 0));
            // The car number comes from the method argument, not from loaddata, so the caller
            // decides which slot is saved.
            form.AddField(encryptString("carnum", 0), encryptString(car.ToString(), 0));
            // The car name is the one value read from loaddata with the unprefixed key "name";
            // every other car value uses a c1_ key.
            form.AddField(encryptString("carname", 0), encryptString(Globals.loaddata["name"].ToString(), 0));
            form.AddField(encryptString("carmodel", 0), encryptString(Globals.loaddata["c1_carmodel"].ToString(), 0));
            form.AddField(encryptString("carid", 0), encryptString(Globals.loaddata["c1_carid"].ToString(), 0));
            form.AddField(encryptString("carclass", 0), encryptString(Globals.loaddata["c1_carclass"].ToString(), 0));
            // carupgrades already holds the argument-1 result from above; ToString on a string
            // returns the same text, so the only added step is the second encryptString pass.
            form.AddField(encryptString("carupgrades", 0), encryptString(carupgrades.ToString(), 0));
            // rategame and pirata are read from logindata, not loaddata, and are sent with every
            // car upload in all four orders.
            form.AddField(encryptString("rategame", 0), encryptString(Globals.logindata["rategame"].ToString(), 0));
            form.AddField(encryptString("pirata", 0), encryptString(Globals.logindata["pirata"].ToString(), 0));
            form.AddField(encryptString("carcolors", 0), encryptString(carcolors.ToString(), 0));
            // The seven colour slots are sent one field each, color1 to color7, alongside the
            // combined carcolors value.
            form.AddField(encryptString("color1", 0), encryptString(Globals.loaddata["c1_color1"].ToString(), 0));
            form.AddField(encryptString("color2", 0), encryptString(Globals.loaddata["c1_color2"].ToString(), 0));
            form.AddField(encryptString("color3", 0), encryptString(Globals.loaddata["c1_color3"].ToString(), 0));
            form.AddField(encryptString("color4", 0), encryptString(Globals.loaddata["c1_color4"].ToString(), 0));
            form.AddField(encryptString("color5", 0), encryptString(Globals.loaddata["c1_color5"].ToString(), 0));
            form.AddField(encryptString("color6", 0), encryptString(Globals.loaddata["c1_color6"].ToString(), 0));
            form.AddField(encryptString("color7", 0), encryptString(Globals.loaddata["c1_color7"].ToString(), 0));
            // In this smaller upload both car textures are text values taken from loaddata. The
            // BIG variant sends them as PNG bytes instead.
            form.AddField(encryptString("cartexture1", 0), encryptString(Globals.loaddata["c1_cartexture1"].ToString(), 0));
            form.AddField(encryptString("cartexture2", 0), encryptString(Globals.loaddata["c1_cartexture2"].ToString(), 0));
            form.AddField(encryptString("plaque", 0), encryptString(Globals.loaddata["c1_plaque"].ToString(), 0));
        }
        else if (fieldOrder < 50)
        {
            // Second order, for fieldOrder 25 to 49. It starts with the username, and the
            // thumbnail comes near the middle of the form.
            form.AddField(encryptString("username", 0), encryptString(Globals.logindata["username"].ToString(), 0));
            form.AddField(encryptString("color1", 0), encryptString(Globals.loaddata["c1_color1"].ToString(), 0));
            form.AddField(encryptString("color2", 0), encryptString(Globals.loaddata["c1_color2"].ToString(), 0));
            string versionKey = encryptString("version", 0);
            object versionValue = Globals.version;
            if (!(versionValue is string))
            {
                versionValue = RuntimeServices.Coerce(versionValue, typeof(string));
            }
            form.AddField(versionKey, encryptString((string)versionValue, 0));
            form.AddField(encryptString("rategame", 0), encryptString(Globals.logindata["rategame"].ToString(), 0));
            form.AddField(encryptString("pirata", 0), encryptString(Globals.logindata["pirata"].ToString(), 0));
            form.AddField(encryptString("color3", 0), encryptString(Globals.loaddata["c1_color3"].ToString(), 0));
            form.AddField(encryptString("color4", 0), encryptString(Globals.loaddata["c1_color4"].ToString(), 0));
            form.AddField(encryptString("cartexture1", 0), encryptString(Globals.loaddata["c1_cartexture1"].ToString(), 0));
            // carnum again comes from the car argument, so every order sends the same slot number.
            form.AddField(encryptString("carnum", 0), encryptString(car.ToString(), 0));
            string thumbKey = encryptString("thumb", 0);
            object thumbData = thumb;
            if (!(thumbData is byte[]))
            {
                thumbData = RuntimeServices.Coerce(thumbData, typeof(byte[]));
            }
            // The binary thumbnail sits between text fields here. WWWForm keeps the order of the
            // Add calls, so only the position changes, not the content.
            form.AddBinaryData(thumbKey, (byte[])thumbData);
            form.AddField(encryptString("carname", 0), encryptString(Globals.loaddata["name"].ToString(), 0));
            form.AddField(encryptString("color6", 0), encryptString(Globals.loaddata["c1_color6"].ToString(), 0));
            form.AddField(encryptString("carid", 0), encryptString(Globals.loaddata["c1_carid"].ToString(), 0));
            form.AddField(encryptString("carmodel", 0), encryptString(Globals.loaddata["c1_carmodel"].ToString(), 0));
            form.AddField(encryptString("carclass", 0), encryptString(Globals.loaddata["c1_carclass"].ToString(), 0));
            // The password comes late in this order, after the car identity fields, while the
            // first order adds it second.
            form.AddField(encryptString("password", 0), encryptString(Globals.logindata["password"].ToString(), 0));
            form.AddField(encryptString("color5", 0), encryptString(Globals.loaddata["c1_color5"].ToString(), 0));
            form.AddField(encryptString("carupgrades", 0), encryptString(carupgrades.ToString(), 0));
            form.AddField(encryptString("carcolors", 0), encryptString(carcolors.ToString(), 0));
            form.AddField(encryptString("color7", 0), encryptString(Globals.loaddata["c1_color7"].ToString(), 0));
            form.AddField(encryptString("cartexture2", 0), encryptString(Globals.loaddata["c1_cartexture2"].ToString(), 0));
            form.AddField(encryptString("plaque", 0), encryptString(Globals.loaddata["c1_plaque"].ToString(), 0));
        }
        else if (fieldOrder < 75)
        {
            // Third order, for fieldOrder 50 to 74. It starts with the twice-processed carcolors
            // value and ends with the credentials.
            form.AddField(encryptString("carcolors", 0), encryptString(carcolors.ToString(), 0));
            form.AddField(encryptString("color1", 0), encryptString(Globals.loaddata["c1_color1"].ToString(), 0));
            form.AddField(encryptString("color5", 0), encryptString(Globals.loaddata["c1_color5"].ToString(), 0));
            form.AddField(encryptString("cartexture1", 0), encryptString(Globals.loaddata["c1_cartexture1"].ToString(), 0));
            form.AddField(encryptString("carupgrades", 0), encryptString(carupgrades.ToString(), 0));
            form.AddField(encryptString("cartexture2", 0), encryptString(Globals.loaddata["c1_cartexture2"].ToString(), 0));
            form.AddField(encryptString("plaque", 0), encryptString(Globals.loaddata["c1_plaque"].ToString(), 0));
            form.AddField(encryptString("color2", 0), encryptString(Globals.loaddata["c1_color2"].ToString(), 0));
            form.AddField(encryptString("rategame", 0), encryptString(Globals.logindata["rategame"].ToString(), 0));
            form.AddField(encryptString("pirata", 0), encryptString(Globals.logindata["pirata"].ToString(), 0));
            form.AddField(encryptString("color3", 0), encryptString(Globals.loaddata["c1_color3"].ToString(), 0));
            form.AddField(encryptString("color7", 0), encryptString(Globals.loaddata["c1_color7"].ToString(), 0));
            form.AddField(encryptString("carid", 0), encryptString(Globals.loaddata["c1_carid"].ToString(), 0));
            form.AddField(encryptString("color4", 0), encryptString(Globals.loaddata["c1_color4"].ToString(), 0));
            // The thumbnail key and data are built the same way as in the other orders; only their
            // position in the form changes.
            string thumbKey = encryptString("thumb", 0);
            object thumbData = thumb;
            if (!(thumbData is byte[]))
            {
                thumbData = RuntimeServices.Coerce(thumbData, typeof(byte[]));
            }
            form.AddBinaryData(thumbKey, (byte[])thumbData);
            form.AddField(encryptString("carmodel", 0), encryptString(Globals.loaddata["c1_carmodel"].ToString(), 0));
            form.AddField(encryptString("color6", 0), encryptString(Globals.loaddata["c1_color6"].ToString(), 0));
            form.AddField(encryptString("carclass", 0), encryptString(Globals.loaddata["c1_carclass"].ToString(), 0));
            string versionKey = encryptString("version", 0);
            object versionValue = Globals.version;
            if (!(versionValue is string))
            {
                versionValue = RuntimeServices.Coerce(versionValue, typeof(string));
            }
            form.AddField(versionKey, encryptString((string)versionValue, 0));
            form.AddField(encryptString("carname", 0), encryptString(Globals.loaddata["name"].ToString(), 0));
            form.AddField(encryptString("carnum", 0), encryptString(car.ToString(), 0));
            // Password and username are the last two fields in this order, so a reply that rejects
            // the credentials comes only after the whole form has been sent.
            form.AddField(encryptString("password", 0), encryptString(Globals.logindata["password"].ToString(), 0));
            form.AddField(encryptString("username", 0), encryptString(Globals.logindata["username"].ToString(), 0));
        }
        else
        {
            // Fourth order, for fieldOrder 75 to 99, the fall-through case. It opens with the
            // password and ends with the second texture.
            form.AddField(encryptString("password", 0), encryptString(Globals.logindata["password"].ToString(), 0));
            form.AddField(encryptString("color2", 0), encryptString(Globals.loaddata["c1_color2"].ToString(), 0));
            form.AddField(encryptString("color3", 0), encryptString(Globals.loaddata["c1_color3"].ToString(), 0));
            form.AddField(encryptString("color4", 0), encryptString(Globals.loaddata["c1_color4"].ToString(), 0));
            string versionKey = encryptString("version", 0);
            object versionValue = Globals.version;
            if (!(versionValue is string))
            {
                versionValue = RuntimeServices.Coerce(versionValue, typeof(string));
            }
            form.AddField(versionKey, encryptString((string)versionValue, 0));
            form.AddField(encryptString("rategame", 0), encryptString(Globals.logindata["rategame"].ToString(), 0));
            form.AddField(encryptString("pirata", 0), encryptString(Globals.logindata["pirata"].ToString(), 0));
            form.AddField(encryptString("cartexture1", 0), encryptString(Globals.loaddata["c1_cartexture1"].ToString(), 0));
            form.AddField(encryptString("carnum", 0), encryptString(car.ToString(), 0));
            form.AddField(encryptString("color1", 0), encryptString(Globals.loaddata["c1_color1"].ToString(), 0));
            form.AddField(encryptString("color5", 0), encryptString(Globals.loaddata["c1_color5"].ToString(), 0));
            // As in every order, a non-byte[] thumb is coerced before the cast. The thumbnail is
            // always added, with no check for an empty array.
            string thumbKey = encryptString("thumb", 0);
            object thumbData = thumb;
            if (!(thumbData is byte[]))
            {
                thumbData = RuntimeServices.Coerce(thumbData, typeof(byte[]));
            }
            form.AddBinaryData(thumbKey, (byte[])thumbData);
            form.AddField(encryptString("plaque", 0), encryptString(Globals.loaddata["c1_plaque"].ToString(), 0));
            form.AddField(encryptString("color6", 0), encryptString(Globals.loaddata["c1_color6"].ToString(), 0));
            form.AddField(encryptString("carname", 0), encryptString(Globals.loaddata["name"].ToString(), 0));
            form.AddField(encryptString("carmodel", 0), encryptString(Globals.loaddata["c1_carmodel"].ToString(), 0));
            form.AddField(encryptString("carclass", 0), encryptString(Globals.loaddata["c1_carclass"].ToString(), 0));
            form.AddField(encryptString("carupgrades", 0), encryptString(carupgrades.ToString(), 0));
            form.AddField(encryptString("carcolors", 0), encryptString(carcolors.ToString(), 0));
            form.AddField(encryptString("carid", 0), encryptString(Globals.loaddata["c1_carid"].ToString(), 0));
            form.AddField(encryptString("color7", 0), encryptString(Globals.loaddata["c1_color7"].ToString(), 0));
            // The username is added near the end here, so a maintainer adding a field must add it
            // to all four orders to keep the forms equal.
            form.AddField(encryptString("username", 0), encryptString(Globals.logindata["username"].ToString(), 0));
            form.AddField(encryptString("cartexture2", 0), encryptString(Globals.loaddata["c1_cartexture2"].ToString(), 0));
        }
        // Passing a form to WWW sends a POST with the collected fields to the chosen script URL.
        WWW download = new WWW(url, form);
        // Runs WaitForWWW as a nested coroutine and resumes only once it finishes. This method
        // passes 60f, while the BIG upload passes 300f.
        yield return StartCoroutine(WaitForWWW(download, 60f)); 
        // An empty or null error string is the first of three checks before the reply counts as
        // success.
        if (string.IsNullOrEmpty(download.error))
        {
            // The request must also report completion. If WaitForWWW returns before the download
            // finishes, this check sends control to the failure branch.
            if (download.isDone)
            {
                // Success is a substring match, so any reply text that contains "Saved" anywhere
                // is accepted.
                if (download.text.ToString().Contains("Saved"))
                {
                    // The class is compared as text, so only the exact string "1" selects the
                    // spcar slot. Any other value, including "01", stores the car as dpcar.
                    if (Globals.loaddata["c1_carclass"].ToString() == "1")
                    {
                        // The slot is written to both the persistent save object and the in-memory
                        // login table so both stay in step before the save below.
                        Globals.usersavedata.spcar = car.ToString();
                        Globals.logindata["spcar"] = car.ToString();
                    }
                    else
                    {
                        // Any non-"1" class updates the dpcar slot in the same two places.
                        Globals.usersavedata.dpcar = car.ToString();
                        Globals.logindata["dpcar"] = car.ToString();
                    }
                    // Writes the updated user data to User.xml through the SaveGame component on
                    // this GameObject, so that component must be attached.
                    GetComponent<SaveGame>().Save("User.xml", Globals.usersavedata);
                    // Refreshes the challenge list with the stored credentials, the current car
                    // save name and 0. It is started but not yielded on, so this method continues
                    // to the final unload without waiting for it.
                    StartCoroutine(getchallenges(Globals.logindata["username"], Globals.carsavedata.name, Globals.logindata["password"], Globals.logindata["email"], 0));
                }
                else
                {
                    // The server replied but without "Saved". The raw reply is printed for
                    // debugging, but the player still sees the same "Timed out." message as on a
                    // network failure.
                    print(download.text.ToString());
                    Globals.message = "Timed out.";
                    // Globals.started is set to the same value in all three failure branches;
                    // success leaves it unchanged.
                    Globals.started = 93.4f;
                }
            }
            else
            {
                // Reached when there was no error but the request did not report completion after
                // the wait.
                print(download.text.ToString());
                Globals.message = "Timed out.";
                Globals.started = 93.4f;
            }
        }
        else
        {
            // Reached when WWW reported an error. The reply text is still printed before the
            // failure message is set.
            print(download.text.ToString());
            Globals.message = "Timed out.";
            Globals.started = 93.4f;
        }
        // Runs on both success and failure paths, once the reply has been handled.
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// Larger variant of the upload. It adds the image argument as a binary "image" field and sends
    /// mural textures as PNG bytes instead of loaddata text. It posts to savechallengecarBIG.php
    /// and only waits for the request: it reads no reply, changes no Globals and saves nothing, so
    /// callers get no success or failure from it.
    /// </summary>
    public virtual System.Collections.IEnumerator savechallengecarBIG(object car, object thumb, object image)
    {
        // URL selection matches the smaller upload: the iPhone player uses the ios path, every
        // other platform the second path.
        string url = string.Empty;
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            url = RuntimeServices.op_Addition(RuntimeServices.op_Addition("https://", Globals.domain), "/mobile/ios/savechallengecarBIG.php");
        }
        else
        {
            url = RuntimeServices.op_Addition(RuntimeServices.op_Addition("https://", Globals.domain), "/mobile/ouya/savechallengecarBIG.php");
        }
        WWWForm form = new WWWForm();
        // The plain flag keeps the same name and value as the smaller upload, although the script
        // path differs.
        form.AddField("savechallengecar", "1");
        // Same 0 to 99 draw with four bands of 25 as above. For example, 80 fails the first three
        // tests and uses the fourth order.
        int fieldOrder = UnityEngine.Random.Range(0, 100);
        // As in the smaller upload, upgrades and colours get an argument-1 pass here and an
        // argument-0 pass when added to the form.
        string carupgrades = encryptString(Globals.loaddata["c1_carupgrades"].ToString(), 1);
        string carcolors = encryptString(Globals.loaddata["c1_carcolors"].ToString(), 1);
        // First order for the large upload: thumbnail and full image come first, then credentials
        // and car data.
        if (fieldOrder < 25)
        {
            string thumbKey = encryptString("thumb", 0);
            object thumbData = thumb;
            if (!(thumbData is byte[]))
            {
                thumbData = RuntimeServices.Coerce(thumbData, typeof(byte[]));
            }
            form.AddBinaryData(thumbKey, (byte[])thumbData);
            // The image goes through the same check as thumb: it is coerced only when it is not
            // already a byte array, then cast.
            string imageKey = encryptString("image", 0);
            object imageData = image;
            if (!(imageData is byte[]))
            {
                imageData = RuntimeServices.Coerce(imageData, typeof(byte[]));
            }
            form.AddBinaryData(imageKey, (byte[])imageData);
            form.AddField(encryptString("username", 0), encryptString(Globals.logindata["username"].ToString(), 0));
            form.AddField(encryptString("password", 0), encryptString(Globals.logindata["password"].ToString(), 0));
            string versionKey = encryptString("version", 0);
            object versionValue = Globals.version;
            if (!(versionValue is string))
            {
                versionValue = RuntimeServices.Coerce(versionValue, typeof(string));
            }
            form.AddField(versionKey, encryptString((string)versionValue, 0));
            form.AddField(encryptString("carnum", 0), encryptString(car.ToString(), 0));
            form.AddField(encryptString("carname", 0), encryptString(Globals.loaddata["name"].ToString(), 0));
            form.AddField(encryptString("carmodel", 0), encryptString(Globals.loaddata["c1_carmodel"].ToString(), 0));
            form.AddField(encryptString("carid", 0), encryptString(Globals.loaddata["c1_carid"].ToString(), 0));
            form.AddField(encryptString("carclass", 0), encryptString(Globals.loaddata["c1_carclass"].ToString(), 0));
            form.AddField(encryptString("carupgrades", 0), encryptString(carupgrades.ToString(), 0));
            form.AddField(encryptString("carcolors", 0), encryptString(carcolors.ToString(), 0));
            form.AddField(encryptString("color1", 0), encryptString(Globals.loaddata["c1_color1"].ToString(), 0));
            form.AddField(encryptString("color2", 0), encryptString(Globals.loaddata["c1_color2"].ToString(), 0));
            form.AddField(encryptString("color3", 0), encryptString(Globals.loaddata["c1_color3"].ToString(), 0));
            form.AddField(encryptString("rategame", 0), encryptString(Globals.logindata["rategame"].ToString(), 0));
            form.AddField(encryptString("pirata", 0), encryptString(Globals.logindata["pirata"].ToString(), 0));
            form.AddField(encryptString("color4", 0), encryptString(Globals.loaddata["c1_color4"].ToString(), 0));
            form.AddField(encryptString("color5", 0), encryptString(Globals.loaddata["c1_color5"].ToString(), 0));
            form.AddField(encryptString("color6", 0), encryptString(Globals.loaddata["c1_color6"].ToString(), 0));
            form.AddField(encryptString("color7", 0), encryptString(Globals.loaddata["c1_color7"].ToString(), 0));
            // Mural textures are taken from wwwtextures only if the key is present. A missing key
            // leaves out the cartexture1 field entirely, so the form can have fewer fields than
            // usual.
            if (wwwtextures.ContainsKey("mural1_1")) {
                // EncodeToPNG turns the texture into PNG bytes at send time, so the texture's
                // current pixels are what gets uploaded.
                form.AddBinaryData(encryptString("cartexture1", 0), wwwtextures["mural1_1"].EncodeToPNG());
            }
            if (wwwtextures.ContainsKey("mural2_1")) {
                // The second mural uses key mural2_1 and is sent as cartexture2, under the same
                // presence rule as the first.
                form.AddBinaryData(encryptString("cartexture2", 0), wwwtextures["mural2_1"].EncodeToPNG());
            }
            // The plaque stays a text value from loaddata in every order of both methods.
            form.AddField(encryptString("plaque", 0), encryptString(Globals.loaddata["c1_plaque"].ToString(), 0));
        }
        else if (fieldOrder < 50)
        {
            // Second order, fieldOrder 25 to 49. The full image comes early and the thumbnail near
            // the middle.
            form.AddField(encryptString("username", 0), encryptString(Globals.logindata["username"].ToString(), 0));
            form.AddField(encryptString("color1", 0), encryptString(Globals.loaddata["c1_color1"].ToString(), 0));
            form.AddField(encryptString("color2", 0), encryptString(Globals.loaddata["c1_color2"].ToString(), 0));
            string imageKey = encryptString("image", 0);
            object imageData = image;
            if (!(imageData is byte[]))
            {
                imageData = RuntimeServices.Coerce(imageData, typeof(byte[]));
            }
            form.AddBinaryData(imageKey, (byte[])imageData);
            string versionKey = encryptString("version", 0);
            object versionValue = Globals.version;
            if (!(versionValue is string))
            {
                versionValue = RuntimeServices.Coerce(versionValue, typeof(string));
            }
            form.AddField(versionKey, encryptString((string)versionValue, 0));
            form.AddField(encryptString("color3", 0), encryptString(Globals.loaddata["c1_color3"].ToString(), 0));
            form.AddField(encryptString("color4", 0), encryptString(Globals.loaddata["c1_color4"].ToString(), 0));
            form.AddField(encryptString("rategame", 0), encryptString(Globals.logindata["rategame"].ToString(), 0));
            form.AddField(encryptString("pirata", 0), encryptString(Globals.logindata["pirata"].ToString(), 0));
            // The same presence check as in the first order; the two mural fields sit apart in
            // this order.
            if (wwwtextures.ContainsKey("mural1_1")) {
                form.AddBinaryData(encryptString("cartexture1", 0), wwwtextures["mural1_1"].EncodeToPNG());
            }
            form.AddField(encryptString("carnum", 0), encryptString(car.ToString(), 0));
            string thumbKey = encryptString("thumb", 0);
            object thumbData = thumb;
            if (!(thumbData is byte[]))
            {
                thumbData = RuntimeServices.Coerce(thumbData, typeof(byte[]));
            }
            form.AddBinaryData(thumbKey, (byte[])thumbData);
            form.AddField(encryptString("carname", 0), encryptString(Globals.loaddata["name"].ToString(), 0));
            form.AddField(encryptString("color6", 0), encryptString(Globals.loaddata["c1_color6"].ToString(), 0));
            form.AddField(encryptString("carid", 0), encryptString(Globals.loaddata["c1_carid"].ToString(), 0));
            form.AddField(encryptString("carmodel", 0), encryptString(Globals.loaddata["c1_carmodel"].ToString(), 0));
            form.AddField(encryptString("carclass", 0), encryptString(Globals.loaddata["c1_carclass"].ToString(), 0));
            form.AddField(encryptString("password", 0), encryptString(Globals.logindata["password"].ToString(), 0));
            form.AddField(encryptString("color5", 0), encryptString(Globals.loaddata["c1_color5"].ToString(), 0));
            form.AddField(encryptString("carupgrades", 0), encryptString(carupgrades.ToString(), 0));
            form.AddField(encryptString("carcolors", 0), encryptString(carcolors.ToString(), 0));
            form.AddField(encryptString("color7", 0), encryptString(Globals.loaddata["c1_color7"].ToString(), 0));
            // The second mural comes near the end here, just before the plaque.
            if (wwwtextures.ContainsKey("mural2_1")) {
                form.AddBinaryData(encryptString("cartexture2", 0), wwwtextures["mural2_1"].EncodeToPNG());
            }
            form.AddField(encryptString("plaque", 0), encryptString(Globals.loaddata["c1_plaque"].ToString(), 0));
        }
        else if (fieldOrder < 75)
        {
            // Third order, fieldOrder 50 to 74. Both mural textures come near the start, and the
            // full image is the last field.
            form.AddField(encryptString("carcolors", 0), encryptString(carcolors.ToString(), 0));
            form.AddField(encryptString("color1", 0), encryptString(Globals.loaddata["c1_color1"].ToString(), 0));
            form.AddField(encryptString("color5", 0), encryptString(Globals.loaddata["c1_color5"].ToString(), 0));
            if (wwwtextures.ContainsKey("mural1_1")) {
                form.AddBinaryData(encryptString("cartexture1", 0), wwwtextures["mural1_1"].EncodeToPNG());
            }
            form.AddField(encryptString("carupgrades", 0), encryptString(carupgrades.ToString(), 0));
            if (wwwtextures.ContainsKey("mural2_1")) {
                form.AddBinaryData(encryptString("cartexture2", 0), wwwtextures["mural2_1"].EncodeToPNG());
            }
            form.AddField(encryptString("plaque", 0), encryptString(Globals.loaddata["c1_plaque"].ToString(), 0));
            form.AddField(encryptString("color2", 0), encryptString(Globals.loaddata["c1_color2"].ToString(), 0));
            form.AddField(encryptString("color3", 0), encryptString(Globals.loaddata["c1_color3"].ToString(), 0));
            form.AddField(encryptString("rategame", 0), encryptString(Globals.logindata["rategame"].ToString(), 0));
            form.AddField(encryptString("pirata", 0), encryptString(Globals.logindata["pirata"].ToString(), 0));
            form.AddField(encryptString("color7", 0), encryptString(Globals.loaddata["c1_color7"].ToString(), 0));
            form.AddField(encryptString("carid", 0), encryptString(Globals.loaddata["c1_carid"].ToString(), 0));
            form.AddField(encryptString("color4", 0), encryptString(Globals.loaddata["c1_color4"].ToString(), 0));
            string thumbKey = encryptString("thumb", 0);
            object thumbData = thumb;
            if (!(thumbData is byte[]))
            {
                thumbData = RuntimeServices.Coerce(thumbData, typeof(byte[]));
            }
            form.AddBinaryData(thumbKey, (byte[])thumbData);
            form.AddField(encryptString("carmodel", 0), encryptString(Globals.loaddata["c1_carmodel"].ToString(), 0));
            form.AddField(encryptString("color6", 0), encryptString(Globals.loaddata["c1_color6"].ToString(), 0));
            form.AddField(encryptString("carclass", 0), encryptString(Globals.loaddata["c1_carclass"].ToString(), 0));
            string versionKey = encryptString("version", 0);
            object versionValue = Globals.version;
            if (!(versionValue is string))
            {
                versionValue = RuntimeServices.Coerce(versionValue, typeof(string));
            }
            form.AddField(versionKey, encryptString((string)versionValue, 0));
            form.AddField(encryptString("carname", 0), encryptString(Globals.loaddata["name"].ToString(), 0));
            form.AddField(encryptString("carnum", 0), encryptString(car.ToString(), 0));
            form.AddField(encryptString("password", 0), encryptString(Globals.logindata["password"].ToString(), 0));
            form.AddField(encryptString("username", 0), encryptString(Globals.logindata["username"].ToString(), 0));
            // The full image is added after the credentials, making it the final part of this
            // form.
            string imageKey = encryptString("image", 0);
            object imageData = image;
            if (!(imageData is byte[]))
            {
                imageData = RuntimeServices.Coerce(imageData, typeof(byte[]));
            }
            form.AddBinaryData(imageKey, (byte[])imageData);
        }
        else
        {
            // Fourth order, fieldOrder 75 to 99. The image follows right after the password.
            form.AddField(encryptString("password", 0), encryptString(Globals.logindata["password"].ToString(), 0));
            string imageKey = encryptString("image", 0);
            object imageData = image;
            if (!(imageData is byte[]))
            {
                imageData = RuntimeServices.Coerce(imageData, typeof(byte[]));
            }
            form.AddBinaryData(imageKey, (byte[])imageData);
            form.AddField(encryptString("color2", 0), encryptString(Globals.loaddata["c1_color2"].ToString(), 0));
            form.AddField(encryptString("color3", 0), encryptString(Globals.loaddata["c1_color3"].ToString(), 0));
            form.AddField(encryptString("color4", 0), encryptString(Globals.loaddata["c1_color4"].ToString(), 0));
            form.AddField(encryptString("rategame", 0), encryptString(Globals.logindata["rategame"].ToString(), 0));
            form.AddField(encryptString("pirata", 0), encryptString(Globals.logindata["pirata"].ToString(), 0));
            string versionKey = encryptString("version", 0);
            object versionValue = Globals.version;
            if (!(versionValue is string))
            {
                versionValue = RuntimeServices.Coerce(versionValue, typeof(string));
            }
            form.AddField(versionKey, encryptString((string)versionValue, 0));
            // As elsewhere, cartexture1 is sent only when mural1_1 is present in wwwtextures.
            if (wwwtextures.ContainsKey("mural1_1")) {
                form.AddBinaryData(encryptString("cartexture1", 0), wwwtextures["mural1_1"].EncodeToPNG());
            }
            form.AddField(encryptString("carnum", 0), encryptString(car.ToString(), 0));
            form.AddField(encryptString("color1", 0), encryptString(Globals.loaddata["c1_color1"].ToString(), 0));
            form.AddField(encryptString("color5", 0), encryptString(Globals.loaddata["c1_color5"].ToString(), 0));
            string thumbKey = encryptString("thumb", 0);
            object thumbData = thumb;
            if (!(thumbData is byte[]))
            {
                thumbData = RuntimeServices.Coerce(thumbData, typeof(byte[]));
            }
            form.AddBinaryData(thumbKey, (byte[])thumbData);
            form.AddField(encryptString("plaque", 0), encryptString(Globals.loaddata["c1_plaque"].ToString(), 0));
            form.AddField(encryptString("color6", 0), encryptString(Globals.loaddata["c1_color6"].ToString(), 0));
            form.AddField(encryptString("carname", 0), encryptString(Globals.loaddata["name"].ToString(), 0));
            form.AddField(encryptString("carmodel", 0), encryptString(Globals.loaddata["c1_carmodel"].ToString(), 0));
            form.AddField(encryptString("carclass", 0), encryptString(Globals.loaddata["c1_carclass"].ToString(), 0));
            form.AddField(encryptString("carupgrades", 0), encryptString(carupgrades.ToString(), 0));
            form.AddField(encryptString("carcolors", 0), encryptString(carcolors.ToString(), 0));
            form.AddField(encryptString("carid", 0), encryptString(Globals.loaddata["c1_carid"].ToString(), 0));
            form.AddField(encryptString("color7", 0), encryptString(Globals.loaddata["c1_color7"].ToString(), 0));
            form.AddField(encryptString("username", 0), encryptString(Globals.logindata["username"].ToString(), 0));
            // The last field of this order, and like the first mural it is skipped when its key is
            // missing.
            if (wwwtextures.ContainsKey("mural2_1")) {
                form.AddBinaryData(encryptString("cartexture2", 0), wwwtextures["mural2_1"].EncodeToPNG());
            }
        }
        // POSTs the large form. With the image and PNG textures it carries more binary data than
        // the smaller upload.
        WWW download = new WWW(url, form);
        // Waits through WaitForWWW with 300f instead of 60f, then the coroutine ends without
        // checking the error or the reply text.
        yield return StartCoroutine(WaitForWWW(download, 300f));
    }
}
