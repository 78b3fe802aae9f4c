/*
 * Three coroutines on the functions component are written as nested generator and enumerator
 * classes, with each step resumed through MoveNext. ChallengeCheck posts the user name and skey,
 * waits for the reply, parses its ampersand-separated key=value pieces into Globals.ccheckdata,
 * and sets the challenge timer and flags from the "challenge" entry. StartChallenge, when
 * logindata marks a challenge, posts five encrypted login fields in one of four random orders and
 * waits up to 60 seconds through WaitForWWW. Otherwise it deducts the bet locally and saves it to
 * User.xml. Both coroutines report only through Globals, mainly Globals.started. The Items
 * enumerator here only holds its saved local state.
 */
using UnityEngine;
using System.Collections;
using UnityScript.Lang;
using System.Xml;

public partial class functions : MonoBehaviour {
    [System.Serializable]
    internal sealed class ChallengeCheckGenerator : Boo.Lang.GenericGenerator<WWW> {
        internal functions self;

        public ChallengeCheckGenerator(functions self_) {
            self = self_;
        }

        public override System.Collections.Generic.IEnumerator<WWW> GetEnumerator() {
            return new functions.ChallengeCheckGenerator.ChallengeCheckEnumerator(self);
        }

        [System.Serializable]
        internal sealed class ChallengeCheckEnumerator : Boo.Lang.GenericGeneratorEnumerator<WWW>, System.Collections.IEnumerator {
            /// <summary>
            /// Method locals are kept as fields so their values survive between MoveNext calls
            /// across the yield.
            /// </summary>
            internal string url;
            internal WWWForm form;
            internal WWW www;
            internal string[] pairs;
            internal Array pair;
            internal functions self;

            public ChallengeCheckEnumerator(functions self_) {
                self = self_;
            }

            public override bool MoveNext() {
                // State 1 means the coroutine has finished, so any later call stops at once.
                if (_state == 1) return false;
                // Any state other than 2 means this is the first call; state 2 means it is
                // resuming after the request was yielded.
                if (_state != 2) {
                    print("Checking");
                    url = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("http://", Globals.domain), "/gscripts/ccheck.php");
                    form = new WWWForm();
                    form.AddField("user", Globals.logindata["username"].ToString());
                    form.AddField("skey", Globals.skey.ToString());
                    www = new WWW(url, form);
                    // Yield records state 2 and hands the WWW to Unity, which resumes the
                    // coroutine once the download has finished.
                    return Yield(2, www);
                }
                // A request error only sets Globals.started to 41; the reply text is still parsed
                // and the flags below are still set.
                if (!string.IsNullOrEmpty(www.error)) Globals.started = 41;
                pairs = www.text.Split(new char[]{"&"[0]});
                pair = null;
                self.i = 1;
                // The counter is the component field self.i, so it is shared with any other code
                // that uses it. It starts at 1, so pairs[0] is skipped, and integer division sets
                // the bound. For example, "x&a=1&b=2&y" splits into 4 pieces, 4/2-1 = 1, so only
                // "a=1" is stored. A reply with 6 pieces stores pieces 1 and 2. Each piece is
                // split on "=", and the increment clause writes key and value after the body runs.
                for (; self.i <= Extensions.get_length(pairs) / 2 - 1; Globals.ccheckdata[pair[0]] = pair[1], self.i = self.i + 1) pair = (Array) pairs[self.i].Split(new char[]{"="[0]});
                // Any value other than "1", including a missing or changed key, starts the
                // 120-unit countdown with ccheck 1. A "1" clears the timer and sets ccheck to 2.
                if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Globals.ccheckdata["challenge"], "1")) {
                    Globals.timer6 = 120;
                    Globals.ccheck = 1;
                    Globals.countdown6 = 1;
                } else {
                    Globals.timer6 = 0;
                    Globals.countdown6 = 0;
                    Globals.ccheck = 2;
                }
                // State 1 is recorded, so the enumerator reports completion from now on.
                YieldDefault(1);
                return false;
            }
        }
    }

    [System.Serializable]
    internal sealed class StartChallengeGenerator : Boo.Lang.GenericGenerator<Coroutine> {
        internal functions self;

        public StartChallengeGenerator(functions self_) {
            self = self_;
        }

        public override System.Collections.Generic.IEnumerator<Coroutine> GetEnumerator() {
            return new functions.StartChallengeGenerator.StartChallengeEnumerator(self);
        }

        [System.Serializable]
        internal sealed class StartChallengeEnumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, System.Collections.IEnumerator {
            internal string url;
            internal WWWForm form;
            internal int fieldOrder;
            internal WWW www;
            internal int newCash;
            internal functions self;

            public StartChallengeEnumerator(functions self_) {
                self = self_;
            }

            public override bool MoveNext() {
                if (_state == 1) return false;
                if (_state != 2) {
                    // Only a logindata "challenge" of "1" takes the server path; any other value
                    // charges the bet locally.
                    if (Globals.logindata["challenge"].ToString() == "1") {
                        url = string.Empty;
                        // The endpoint path depends on the platform: iPhone players use the ios
                        // script, and every other platform uses the ouya script.
                        if (Application.platform == RuntimePlatform.IPhonePlayer) url = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("https://", Globals.domain), "/mobile/ios/startedchallenge.php"); else url = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("https://", Globals.domain), "/mobile/ouya/startedchallenge.php");
                        form = new WWWForm();
                        form.AddField("startedchallenge", "1");
                        // Random.Range with int bounds returns 0 to 99, so each of the four
                        // 25-wide bands is equally likely. For example, 60 falls in the third band
                        // and sends cid, username, password, rategame, pirata. Every band sends
                        // the same five fields.
                        fieldOrder = UnityEngine.Random.Range(0, 100);
                        if (fieldOrder < 25) {
                            // Both each field name and its value pass through encryptString with 0
                            // as the second argument.
                            form.AddField(self.encryptString("username", 0), self.encryptString(Globals.logindata["username"].ToString(), 0));
                            form.AddField(self.encryptString("password", 0), self.encryptString(Globals.logindata["password"].ToString(), 0));
                            form.AddField(self.encryptString("rategame", 0), self.encryptString(Globals.logindata["rategame"].ToString(), 0));
                            form.AddField(self.encryptString("pirata", 0), self.encryptString(Globals.logindata["pirata"].ToString(), 0));
                            form.AddField(self.encryptString("cid", 0), self.encryptString(Globals.logindata["cid"].ToString(), 0));
                        } else if (fieldOrder < 50) {
                            form.AddField(self.encryptString("password", 0), self.encryptString(Globals.logindata["password"].ToString(), 0));
                            form.AddField(self.encryptString("rategame", 0), self.encryptString(Globals.logindata["rategame"].ToString(), 0));
                            form.AddField(self.encryptString("pirata", 0), self.encryptString(Globals.logindata["pirata"].ToString(), 0));
                            form.AddField(self.encryptString("cid", 0), self.encryptString(Globals.logindata["cid"].ToString(), 0));
                            form.AddField(self.encryptString("username", 0), self.encryptString(Globals.logindata["username"].ToString(), 0));
                        } else if (fieldOrder < 75) {
                            form.AddField(self.encryptString("cid", 0), self.encryptString(Globals.logindata["cid"].ToString(), 0));
                            form.AddField(self.encryptString("username", 0), self.encryptString(Globals.logindata["username"].ToString(), 0));
                            form.AddField(self.encryptString("password", 0), self.encryptString(Globals.logindata["password"].ToString(), 0));
                            form.AddField(self.encryptString("rategame", 0), self.encryptString(Globals.logindata["rategame"].ToString(), 0));
                            form.AddField(self.encryptString("pirata", 0), self.encryptString(Globals.logindata["pirata"].ToString(), 0));
                        } else {
                            form.AddField(self.encryptString("password", 0), self.encryptString(Globals.logindata["password"].ToString(), 0));
                            form.AddField(self.encryptString("cid", 0), self.encryptString(Globals.logindata["cid"].ToString(), 0));
                            form.AddField(self.encryptString("username", 0), self.encryptString(Globals.logindata["username"].ToString(), 0));
                            form.AddField(self.encryptString("rategame", 0), self.encryptString(Globals.logindata["rategame"].ToString(), 0));
                            form.AddField(self.encryptString("pirata", 0), self.encryptString(Globals.logindata["pirata"].ToString(), 0));
                        }
                        www = new WWW(url, form);
                        // The yielded Coroutine runs WaitForWWW with a 60-second limit, and this
                        // enumerator resumes in state 2 when that coroutine ends.
                        return Yield(2, self.StartCoroutine_Auto(self.WaitForWWW(www, 60f)));
                    }
                    // int.Parse throws on a non-numeric betamount. The sum is only used for the
                    // cap check below.
                    newCash = Globals.cash + int.Parse(Globals.betamount);
                    // The bet is charged only when it is not "0" and cash plus bet stays below
                    // 300000. For example, cash 1000 and bet "500" give 1500, so the bet is
                    // charged.
                    if (Globals.betamount != "0" && newCash < 300000) {
                        // The new balance is taken from the logindata cash minus the bet, not from
                        // Globals.cash. It is then saved and copied back into logindata so the two
                        // stay equal.
                        Globals.cash = int.Parse(Globals.logindata["cash"].ToString()) - int.Parse(Globals.betamount);
                        Globals.usersavedata.cash = Globals.cash.ToString();
                        self.GetComponent<SaveGame>().Save("User.xml", Globals.usersavedata);
                        Globals.logindata["cash"] = Globals.usersavedata.cash;
                        // Both local branches clear the same per-challenge height and hit records
                        // and move to state 31; they differ only in the cash deduction.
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
                    } else {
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
                } else {
                    print(www.text);
                    // Three cases show the timeout message and state 93.4: a request error, an
                    // unfinished request, or a finished reply without "Saved".
                    if (string.IsNullOrEmpty(www.error)) if (www.isDone) {
                        if (!www.text.Contains("Saved")) {
                            Globals.message = "Connection timed out.";
                            Globals.started = 93.4f;
                        }
                    } else {
                        Globals.message = "Connection timed out.";
                        Globals.started = 93.4f;
                    } else {
                        Globals.message = "Connection timed out.";
                        Globals.started = 93.4f;
                    }
                    // The records are cleared after every server reply, whether it succeeded or
                    // failed.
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
                    // State 31 replaces 93.4 only for an error-free, finished reply that contains
                    // "Saved", which is the one case where no timeout was set above.
                    if (string.IsNullOrEmpty(www.error) && www.isDone && www.text.Contains("Saved")) Globals.started = 31;
                }
                // Every completed path, local or server, asks for a GUI redraw before the
                // coroutine ends.
                Globals.redrawgui = 2;
                YieldDefault(1);
                return false;
            }
        }
    }

    [System.Serializable]
    internal sealed partial class ItemsGenerator : Boo.Lang.GenericGenerator<Coroutine> {
        /// <summary>
        /// The owning component is passed to each enumerator so its steps can reach members of
        /// functions.
        /// </summary>
        internal functions self;

        public ItemsGenerator(functions self_) {
            self = self_;
        }

        /// <summary>
        /// A new ItemsEnumerator is made on each call, starting with all its fields at their
        /// default values.
        /// </summary>
        public override System.Collections.Generic.IEnumerator<Coroutine> GetEnumerator() {
            return new functions.ItemsGenerator.ItemsEnumerator(self);
        }

        [System.Serializable]
        internal sealed partial class ItemsEnumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, System.Collections.IEnumerator {
            /// <summary>
            /// These fields carry the enumerator's working values between resumptions; "attempt",
            /// "url", "form", "fieldOrder" and "www" share their names with the request fields used
            /// by the other two coroutines.
            /// </summary>
            internal int attempt;
            internal string url;
            internal WWWForm form;
            internal int fieldOrder;
            internal WWW www;
            internal int index;
            internal UnlockedItems unlockedItems;
            internal UnlockedItems savedItems;
            internal TextAsset itemsAsset;
            internal XmlReader reader;
            internal int itemIndex;
            internal int itemCount;
            internal string itemName;
            internal int itemValue;
            internal int itemLevel;
            internal string itemText;
            internal string itemData;
            internal int counter;
            internal int total;
            internal int amount;
            internal SaleItems saleItems;
            /// <summary>
            /// The map is keyed and valued by int; the shown code neither fills nor reads it.
            /// </summary>
            internal System.Collections.Generic.Dictionary<int, int> itemMap;
            internal functions self;

            public ItemsEnumerator(functions self_) {
                self = self_;
            }
        }
    }
}
