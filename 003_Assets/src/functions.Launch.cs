/*
 * Runs the app's launch and the coroutine generators hung off the partial functions MonoBehaviour.
 * These generators load the FAQ text, send an issue report built from local save files, capture
 * and save screenshot PNGs, and carry the inputs of an account retrieval enumerator. Each
 * generator keeps a reference to the functions instance in self and calls its helpers
 * encryptString, WaitForWWW and StartCoroutine_Auto. They share static Globals state: domain,
 * version and DataPath build URLs and file paths, while message and started are written for the
 * GUI. The FAQ and report generators both use the instance field self.i as their loop counter.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Boo.Lang.Runtime;

public partial class functions : MonoBehaviour
{
    /// <summary>
    /// Stores the server host in Globals.domain; every URL built by the generators below starts
    /// with it, so it has to be set before any of them runs.
    /// </summary>
    public virtual void Main()
    {
        Globals.domain = "www.app-server.example";
    }

    // The launch: the data folder, the game's version, the site's version check, then the profile load.
    public virtual IEnumerator Start()
    {
        startup();
        Globals.version = "1.0";
        // The site version check is started as its own coroutine and not awaited, so it runs
        // alongside the profile load; Globals.version is assigned just before, so anything reading
        // it from here on sees "1.0".
        StartCoroutine_Auto(new SiteVersionGenerator(this).GetEnumerator());
        // Returning checklogin()'s enumerator makes Unity run it as the remainder of this Start
        // coroutine.
        return checklogin();
    }

    /// <summary>
    /// Fills Globals.faqstring and Globals.faq by requesting the server's FAQ, reading the cached
    /// faq.txt or falling back to the bundled asset, and then taking the server copy only when it
    /// is marked as new.
    /// </summary>
    [Serializable]
    internal sealed class LoadFaqGenerator : Boo.Lang.GenericGenerator<Coroutine>
    {
        internal functions self;
        public LoadFaqGenerator(functions self_) => self = self_;

        public override IEnumerator<Coroutine> GetEnumerator()
        {
            // The URL is chosen by platform and build: iPhone uses the ios path and every other
            // platform the ouya path, and fullmobile == 1 picks faq.php over faqtrial.php; for
            // example, Android with fullmobile 0 gets /mobile/ouya/faqtrial.php.
            string url = string.Empty;
            if (Application.platform == RuntimePlatform.IPhonePlayer)
                if (Globals.fullmobile == 1)
                    url = "http://" + Globals.domain + "/mobile/ios/faq.php";
                else
                    url = "http://" + Globals.domain + "/mobile/ios/faqtrial.php";
            else if (Globals.fullmobile == 1)
                url = "http://" + Globals.domain + "/mobile/ouya/faq.php";
            else
                url = "http://" + Globals.domain + "/mobile/ouya/faqtrial.php";

            WWWForm form = new WWWForm();
            form.AddField("faq", "1");
            // Globals.version is read as an object and coerced to string through the Boo runtime
            // before encryptString, which is applied to both the field name and its value with a
            // second argument of 0.
            object version = Globals.version;
            if (!(version is string))
                version = RuntimeServices.Coerce(version, typeof(string));
            form.AddField(self.encryptString("version", 0), self.encryptString((string)version, 0));
            WWW remote = new WWW(url, form);
            // The server request is awaited first, with a 60-second limit passed to WaitForWWW,
            // but its reply is only examined after the local text has been settled.
            yield return self.StartCoroutine_Auto(self.WaitForWWW(remote, 60f));

            string fileName = "faq.txt";
            WWW local = new WWW("file://" + Globals.DataPath + "/" + fileName);
            yield return self.StartCoroutine_Auto(self.WaitForWWW(local, 60f));

            // A cache read counts only with no error and isDone set; otherwise the bundled text is
            // used.
            if (string.IsNullOrEmpty(local.error) && local.isDone)
                Globals.faqstring = local.text.TrimEnd();
            else
            {
                // The trial build swaps FAQ for FAQTRIAL, and the chosen text is written to
                // faq.txt so later launches find it in the cache.
                TextAsset bundled = Resources.Load("data/FAQ", typeof(TextAsset)) as TextAsset;
                if (Globals.fullmobile != 1)
                    bundled = Resources.Load("data/FAQTRIAL", typeof(TextAsset)) as TextAsset;
                StreamWriter writer = File.CreateText(Globals.DataPath + "/" + fileName);
                writer.WriteLine(bundled.text.TrimEnd());
                writer.Close();
                Globals.faqstring = bundled.text.TrimEnd();
            }

            // The update rule: the reply must contain {NEW} and differ from the current text both
            // with the marker removed and as is. With cached "A;B", a reply "{NEW}A;B" is skipped,
            // while "{NEW}A;B;C" is saved; it is saved with its marker, so on the next launch the
            // raw comparison matches and the file is not rewritten.
            if (string.IsNullOrEmpty(remote.error) && remote.isDone && remote.text.Contains("{NEW}")
                && Globals.faqstring != remote.text.Replace("{NEW}", string.Empty).TrimEnd()
                && Globals.faqstring != remote.text.TrimEnd())
            {
                StreamWriter writer = File.CreateText(Globals.DataPath + "/" + fileName);
                writer.WriteLine(remote.text.TrimEnd());
                writer.Close();
                Globals.faqstring = remote.text.TrimEnd();
                MonoBehaviour.print("UPDATED FAQ");
            }

            // Entries separated by ';' go into Globals.faq in order, with entry i stored at index
            // i.
            string[] entries = Globals.faqstring.Split(';');
            for (self.i = 0; self.i < entries.Length; self.i++)
                Globals.faq[self.i] = entries[self.i];
        }
    }

    /// <summary>
    /// Posts an issue report whose form holds the encrypted issue text, email, bundle identifier
    /// and version plus the raw contents of each save file; Globals.message gains one more dot per
    /// stage so the user sees progress.
    /// </summary>
    [Serializable]
    internal sealed class ReportIssueGenerator : Boo.Lang.GenericGenerator<Coroutine>
    {
        internal object reportissue;
        internal object email;
        internal functions self;
        public ReportIssueGenerator(object reportissue, object email, functions self_)
        {
            this.reportissue = reportissue;
            this.email = email;
            self = self_;
        }

        /// <summary>
        /// Gives the field value for a read file: any error becomes "Error2", an unfinished read
        /// becomes "Error1", and otherwise the file text is returned. The callers send "Error3" for
        /// a missing file, so each of the three failure cases arrives distinctly.
        /// </summary>
        private static string ReadResult(WWW file)
        {
            if (!string.IsNullOrEmpty(file.error))
                return "Error2";
            return file.isDone ? file.text : "Error1";
        }

        public override IEnumerator<Coroutine> GetEnumerator()
        {
            Globals.message = "Sending Issue.";
            string url = string.Empty;
            if (Application.platform == RuntimePlatform.IPhonePlayer)
                url = "https://" + Globals.domain + "/mobile/ios/reportissue.php";
            else
                url = "https://" + Globals.domain + "/mobile/ouya/reportissue.php";

            WWWForm form = new WWWForm();
            form.AddField("reportissue", "1");
            // Field names and these values pass through encryptString; the file contents added
            // further down are sent as read.
            form.AddField(self.encryptString("bundleIdentifier", 0), self.encryptString(Globals.bundleIdentifier, 0));
            object version = Globals.version;
            if (!(version is string))
                version = RuntimeServices.Coerce(version, typeof(string));
            form.AddField(self.encryptString("version", 0), self.encryptString((string)version, 0));
            object emailValue = email;
            if (!(emailValue is string))
                emailValue = RuntimeServices.Coerce(emailValue, typeof(string));
            form.AddField(self.encryptString("email", 0), self.encryptString((string)emailValue, 0));
            object issueValue = reportissue;
            if (!(issueValue is string))
                issueValue = RuntimeServices.Coerce(issueValue, typeof(string));
            form.AddField(self.encryptString("reportissue", 0), self.encryptString((string)issueValue, 0));

            WWW file;
            // Existence is checked before any WWW is created, so a missing file yields "Error3"
            // instead of a failed read.
            if (File.Exists(Path.Combine(Globals.DataPath, "User.xml")))
            {
                file = new WWW("file://" + Globals.DataPath + "/User.xml");
                yield return self.StartCoroutine_Auto(self.WaitForWWW(file, 60f));
                form.AddField(self.encryptString("userxml", 0), ReadResult(file));
            }
            else
                form.AddField(self.encryptString("userxml", 0), "Error3");

            Globals.message = "Sending Issue..";
            // Car1 to Car20 are a fixed set of 20 slots, and a field is added for every slot, so
            // the form always carries carxml1 through carxml20.
            for (self.i = 1; self.i <= 20; self.i++)
            {
                if (File.Exists(Path.Combine(Globals.DataPath, "Car" + self.i + ".xml")))
                {
                    file = new WWW("file://" + Globals.DataPath + "/Car" + self.i + ".xml");
                    yield return self.StartCoroutine_Auto(self.WaitForWWW(file, 60f));
                    form.AddField(self.encryptString("carxml" + self.i, 0), ReadResult(file));
                }
                else
                    form.AddField(self.encryptString("carxml" + self.i, 0), "Error3");
            }

            Globals.message = "Sending Issue...";
            // The same 20-slot pattern applies to SaleItems1.xml through SaleItems20.xml.
            for (self.i = 1; self.i <= 20; self.i++)
            {
                if (File.Exists(Path.Combine(Globals.DataPath, "SaleItems" + self.i + ".xml")))
                {
                    file = new WWW("file://" + Globals.DataPath + "/SaleItems" + self.i + ".xml");
                    yield return self.StartCoroutine_Auto(self.WaitForWWW(file, 60f));
                    form.AddField(self.encryptString("SaleItemsxml" + self.i, 0), ReadResult(file));
                }
                else
                    form.AddField(self.encryptString("SaleItemsxml" + self.i, 0), "Error3");
            }

            Globals.message = "Sending Issue....";
            // After the loop above, self.i holds 21, so this field name and the AndroidPurchases
            // field name below both end in 21.
            if (File.Exists(Path.Combine(Globals.DataPath, "UnlockedItems.xml")))
            {
                file = new WWW("file://" + Globals.DataPath + "/UnlockedItems.xml");
                yield return self.StartCoroutine_Auto(self.WaitForWWW(file, 60f));
                form.AddField(self.encryptString("UnlockedItemsxml" + self.i, 0), ReadResult(file));
            }
            else
                form.AddField(self.encryptString("UnlockedItemsxml" + self.i, 0), "Error3");

            if (File.Exists(Path.Combine(Globals.DataPath, "AndroidPurchases.PUR")))
            {
                file = new WWW("file://" + Globals.DataPath + "/AndroidPurchases.PUR");
                yield return self.StartCoroutine_Auto(self.WaitForWWW(file, 60f));
                form.AddField(self.encryptString("AndroidPurchasesxml" + self.i, 0), ReadResult(file));
            }
            else
                form.AddField(self.encryptString("AndroidPurchasesxml" + self.i, 0), "Error3");

            Globals.message = "Sending Issue.....";
            // The report counts as delivered only when the reply contains {Complete}; an error, an
            // unfinished request or any other reply shows the connection message.
            WWW request = new WWW(url, form);
            yield return self.StartCoroutine_Auto(self.WaitForWWW(request, 60f));
            if (string.IsNullOrEmpty(request.error) && request.isDone && request.text.Contains("{Complete}"))
                Globals.message = "Your issue has been reported. You will receive an email response after we review it.";
            else
                Globals.message = "There was a problem submitting your issue. Please make sure you have a good internet connection.";
            Globals.started = 0.44f;
        }
    }

    /// <summary>
    /// Captures a full-screen image and a 100×100 corner icon, writes them to disk depending on the
    /// platform, saves challenge cars through extra coroutines, then reloads the car icons.
    /// </summary>
    [Serializable]
    internal sealed class UploadPngGenerator : Boo.Lang.GenericGenerator<object>
    {
        internal functions self;
        public UploadPngGenerator(functions self_) => self = self_;

        public override IEnumerator<object> GetEnumerator()
        {
            MonoBehaviour.print("Starting UploadPNG " + Time.time);
            // Screen size is read once, before yielding, so both reads and the icon offset use the
            // same dimensions.
            int width = Screen.width;
            int height = Screen.height;
            // ReadPixels copies from the current frame, so waiting for the end of the frame lets
            // rendering finish first.
            yield return new WaitForEndOfFrame();

            self.GetComponent<guiupdate>().shot1.Resize(width, height);
            self.GetComponent<guiupdate>().shot1.ReadPixels(new Rect(0f, 0f, width, height), 0, 0);
            self.GetComponent<guiupdate>().enabled = true;
            Globals.started = 93.1f;
            self.GetComponent<guiupdate>().shot1.Apply();
            Texture2D shot = self.GetComponent<guiupdate>().shot1;
            byte[] fullPng = shot.EncodeToPNG();
            Globals.screenshotstatus = 2;
            self.GetComponent<guiupdate>().enabled = true;
            yield return new WaitForEndOfFrame();

            self.GetComponent<guiupdate>().shot2.Resize(100, 100);
            yield return new WaitForEndOfFrame();

            // ReadPixels measures y from the bottom, so y = height - 100 takes the top-left
            // square; at a height of 1080 that covers rows 980 to 1079.
            self.GetComponent<guiupdate>().shot2.ReadPixels(new Rect(0f, height - 100, 100f, 100f), 0, 0);
            Globals.screenshotstatus = 0;
            self.GetComponent<guiupdate>().shot2.Apply();
            shot = self.GetComponent<guiupdate>().shot2;
            byte[] iconPng = shot.EncodeToPNG();

            string folder;
            // iPhone writes only the icon; Android writes the full image into DCIM/100MEDIA and
            // the icon into DataPath; other platforms write both into DataPath. The icon is always
            // named after carnum and replaces the earlier one, while full images get a random
            // 0–999 suffix.
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                File.WriteAllBytes(Globals.DataPath + "/" + Globals.carnum + ".png", iconPng);
            }
            else if (Application.platform == RuntimePlatform.Android)
            {
                // Each level of the Android path is created in turn when absent, and the full
                // image is written only if the last level exists.
                if (!Directory.Exists("/mnt")) Directory.CreateDirectory("/mnt/");
                if (!Directory.Exists("/mnt/sdcard")) Directory.CreateDirectory("/mnt/sdcard/");
                if (!Directory.Exists("/mnt/sdcard/DCIM")) Directory.CreateDirectory("/mnt/sdcard/DCIM/");
                if (!Directory.Exists("/mnt/sdcard/DCIM/100MEDIA")) Directory.CreateDirectory("/mnt/sdcard/DCIM/100MEDIA/");
                if (Directory.Exists("/mnt/sdcard/DCIM/100MEDIA"))
                {
                    folder = "/mnt/sdcard/DCIM/100MEDIA/";
                    File.WriteAllBytes(folder + Globals.carsavedata.name + "_" + Globals.carnum + "_" + UnityEngine.Random.Range(0, 1000).ToString() + ".png", fullPng);
                }
                File.WriteAllBytes(Globals.DataPath + "/" + Globals.carnum + ".png", iconPng);
            }
            else
            {
                folder = Globals.DataPath + "/";
                File.WriteAllBytes(folder + Globals.carsavedata.name + "_" + Globals.carnum + "_" + UnityEngine.Random.Range(0, 1000).ToString() + ".png", fullPng);
                File.WriteAllBytes(Globals.DataPath + "/" + Globals.carnum + ".png", iconPng);
            }

            // A car counts as a challenge car when one is selected or when carnum, as a string,
            // equals logindata's spcar or dpcar under Boo equality; both save coroutines are then
            // started without waiting.
            bool challengeCar = Globals.selectchallengecar != 0
                || RuntimeServices.EqualityOperator(Globals.carnum.ToString(), Globals.logindata["spcar"])
                || RuntimeServices.EqualityOperator(Globals.carnum.ToString(), Globals.logindata["dpcar"]);
            if (challengeCar)
            {
                self.StartCoroutine_Auto(self.savechallengecar(Globals.carnum, iconPng, fullPng));
                self.StartCoroutine_Auto(self.savechallengecarBIG(Globals.carnum, iconPng, fullPng));
            }
            self.GetComponent<guiupdate>().enabled = true;
            Globals.started = 93.1f;
            Globals.screenshot = 0;
            Globals.screenshotstatus = 0;
            Globals.selectchallengecar = 0;
            Globals.message = string.Empty;

            // Icons 1.png to 20.png are reloaded into caricons under "car1" to "car20"; yielding
            // the WWW lets Unity resume once each file has loaded, and missing numbers are
            // skipped.
            for (int icon = 1; icon <= 20; icon++)
            {
                if (File.Exists(Path.Combine(Globals.DataPath, icon + ".png")))
                {
                    WWW iconFile = new WWW("file://" + Globals.DataPath + "/" + icon + ".png");
                    yield return iconFile;
                    self.GetComponent<guiupdate>().caricons["car" + icon] = iconFile.texture;
                }
            }

            // The challenge list is fetched only for cars not handled by the challenge saves
            // above.
            if (!challengeCar)
                self.StartCoroutine_Auto(self.getchallenges(Globals.logindata["username"], Globals.carsavedata.name, Globals.logindata["password"], Globals.logindata["email"], 0));
            self.GetComponent<guiupdate>().controls = Resources.Load("controls") as Texture2D;
        }
    }

    [Serializable]
    internal sealed partial class RetrieveAccountGenerator : Boo.Lang.GenericGenerator<Coroutine>
    {
        /// <summary>
        /// Holds the user, password and reset code and gives each enumeration a new enumerator
        /// built from them, so no two enumerations share working state.
        /// </summary>
        internal object user;
        internal object password;
        internal object resetcode;
        internal functions self;
        public RetrieveAccountGenerator(object user, object password, object resetcode, functions self_)
        {
            this.user = user;
            this.password = password;
            this.resetcode = resetcode;
            self = self_;
        }
        public override IEnumerator<Coroutine> GetEnumerator() => new functions.RetrieveAccountGenerator.RetrieveAccountEnumerator(user, password, resetcode, self);

        [Serializable]
        internal sealed partial class RetrieveAccountEnumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>
        {
            /// <summary>
            /// These fields keep the enumerator's working values between resumptions; the
            /// constructor sets only the inputs and self.
            /// </summary>
            internal string url;
            internal WWWForm form;
            internal int fieldOrder;
            internal object cleanpass;
            internal WWW www;
            internal string[] pairs;
            internal string[] pair;
            internal object user;
            internal object password;
            internal object resetcode;
            internal functions self;
            public RetrieveAccountEnumerator(object user, object password, object resetcode, functions self_)
            {
                this.user = user;
                this.password = password;
                this.resetcode = resetcode;
                self = self_;
            }
        }
    }
}
