/*
 * Runs coroutine state machines on the functions component that talk to the game's web server and
 * fill shared Globals data. The user-list enumerator posts the player's details, splits the
 * "key=value;" reply into Globals.userlist, and formats some numbers with thousands commas. It
 * then walks each listed user, gathers their champion titles, grows the scroll height, and fetches
 * or falls back to a car icon cached in guiupdate.usericons. The version enumerator sets
 * Globals.siteversion from a short server reply, or from the local version. Every request is
 * awaited by yielding WaitForWWW's coroutine and resuming at a recorded state number.
 */
using UnityEngine;
using System.Collections;
using System.Xml;
using System;

public partial class functions : MonoBehaviour
{
  internal sealed partial class PullUsersGenerator : Boo.Lang.GenericGenerator<Coroutine>
  {
    internal sealed partial class PullUsersEnumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, System.Collections.IEnumerator
    {
      /// <summary>
      /// Dispatches on _state: 0 sends the request, 2 parses the reply once the wait coroutine
      /// ends, and 3 stores one downloaded icon before moving on to the next user. Any other state
      /// ends the enumeration.
      /// </summary>
      public override bool MoveNext()
      {
        switch (_state)
        {
          case 0:
            // The iOS player posts to the ios path; every other platform posts to the ouya path.
            url = string.Empty;
            if (Application.platform == RuntimePlatform.IPhonePlayer)
              url = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("http://", Globals.domain), "/mobile/ios/pullusers.php");
            else
              url = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("http://", Globals.domain), "/mobile/ouya/pullusers.php");
            form = new WWWForm();
            form.AddField("pullusers", "1");
            form.AddField("carclass", Globals.loaddata["c1_carclass"].ToString());
            form.AddField("gametype", Globals.gametype.ToString());
            form.AddField("username", Globals.logindata["username"].ToString());
            form.AddField("version", Globals.version.ToString());
            Globals.message = "Loading Online List...";
            // Passing a WWWForm makes WWW send a POST with the fields added above.
            www = new WWW(url, form);
            // Yield records state 2 and hands Unity the wait coroutine, so the next MoveNext lands
            // in case 2 only after WaitForWWW (given 120f) has finished.
            return Yield(2, self.StartCoroutine_Auto(self.WaitForWWW(www, 120f)));
          case 2:
            // A non-empty error ends the run here. The body is printed for debugging and
            // Globals.started is set to 93.4f, the same value every failure path below uses.
            if (!string.IsNullOrEmpty(www.error))
            {
              Globals.message = "Timed out.";
              print(www.text);
              Globals.started = 93.4f;
              return Finish();
            }
            if (www.isDone)
            {
              Globals.message = "Loading Online List... Done.";
              // A reply missing either separator is not treated as a list and falls to the
              // timed-out branch.
              if (www.text.Contains(";") && www.text.Contains("="))
              {
                // Parsing starts at index 1, so whatever comes before the first ';' is ignored.
                // For "ok;total=2;sp0=12345", "ok" is skipped and "total" and "sp0" are stored.
                pairs = www.text.Split(new char[] {";"[0]});
                self.i = 1;
                while (self.i < UnityScript.Lang.Extensions.get_length(pairs))
                {
                  pair = pairs[self.i].Split(new char[] {"="[0]});
                  // Keys containing "sp" or "dp" get thousands commas unless gametype is 2. For
                  // example, "123456" becomes "123,456", "12345" becomes "12,345" and "1234"
                  // becomes "1,234". Values of other lengths are left as they are.
                  if (pair[0].Contains("sp") && Globals.gametype != 2 || pair[0].Contains("dp") && Globals.gametype != 2)
                    if (UnityScript.Lang.Extensions.get_length(pair[1]) == 6)
                      pair[1] = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(pair[1][0], string.Empty), pair[1][1]), string.Empty), pair[1][2]), ","), pair[1][3]), string.Empty), pair[1][4]), string.Empty), pair[1][5]);
                    else
                      if (UnityScript.Lang.Extensions.get_length(pair[1]) == 5)
                        pair[1] = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(pair[1][0], string.Empty), pair[1][1]), ","), pair[1][2]), string.Empty), pair[1][3]), string.Empty), pair[1][4]);
                      else
                        if (UnityScript.Lang.Extensions.get_length(pair[1]) == 4)
                          pair[1] = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(pair[1][0], ","), pair[1][1]), string.Empty), pair[1][2]), string.Empty), pair[1][3]);
                  // TrimEnd with an empty array strips trailing whitespace, such as a newline at
                  // the end of the reply. A key that appears more than once keeps its last value.
                  Globals.userlist[pair[0]] = pair[1].TrimEnd(new char[0]);
                  self.i = self.i + 1;
                }
                // The base scroll height is (130 + Screen.height / 10) per user, using integer
                // division, and the next line doubles it. With a height of 720 and a total of 5,
                // that is 202 × 5 = 1010, then 2020. "total" must be present and numeric, or
                // int.Parse throws.
                Globals.userlist["scrollamount"] = ((130 + Screen.height / 10) * int.Parse(Globals.userlist["total"])).ToString();
                Globals.userlist["scrollamount"] = (int.Parse(Globals.userlist["scrollamount"]) * 2).ToString();
                // The counter lives on the owning component, so it survives across yields. It is
                // reset here because users are indexed from 0, while the parse loop above started
                // at 1.
                self.i = (0);
                return LoadUsers();
              }
              else
              {
                Globals.message = "Timed out.";
                print(www.text);
                Globals.started = 93.4f;
              }
            }
            else
            {
              Globals.message = "Timed out.";
              print(www.text);
              Globals.started = 93.4f;
            }
            return Finish();
          case 3:
            StoreUserIcon();
            self.i = self.i + 1;
            return LoadUsers();
          default:
            return false;
        }
      }

      /// <summary>
      /// Resumable loop over users 0 to total−1. When an icon must be downloaded, it yields with
      /// state 3 and returns. Case 3 then stores the icon, advances i and calls back in, so the
      /// loop continues where it stopped.
      /// </summary>
      private bool LoadUsers()
      {
        while (self.i < int.Parse(Globals.userlist["total"].ToString()))
        {
          Globals.message = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("Loading User ", self.i), "/"), Globals.userlist["total"]);
          // Each user's titles are reset before the champion scan, so the "\n"-joined names and
          // the count only reflect this reply.
          Globals.userlist[Boo.Lang.Runtime.RuntimeServices.op_Addition("usertitlenames", self.i)] = string.Empty;
          Globals.userlist[Boo.Lang.Runtime.RuntimeServices.op_Addition("usertitles", self.i)] = "0";
          self.v = (0);
          // Scans every champion entry. Each one whose "champion" value equals this user's name
          // appends "champname" to the user's title names, adds 1 to the title count, and adds 30
          // to the scroll height. For example, two matches give the names "A\nB", a count of "2"
          // and 60 more scroll.
          while (self.v < int.Parse(Globals.userlist["champtotal"].ToString()))
          {
            Globals.userlist[pair[0]] = pair[1].TrimEnd(new char[0]);
            if (Globals.userlist[Boo.Lang.Runtime.RuntimeServices.op_Addition("champion", self.v)] == Globals.userlist[Boo.Lang.Runtime.RuntimeServices.op_Addition("user", self.i)])
            {
              if (Globals.userlist[Boo.Lang.Runtime.RuntimeServices.op_Addition("usertitlenames", self.i)] == string.Empty)
                Globals.userlist[Boo.Lang.Runtime.RuntimeServices.op_Addition("usertitlenames", self.i)] = Globals.userlist[Boo.Lang.Runtime.RuntimeServices.op_Addition("champname", self.v)];
              else
                Globals.userlist[Boo.Lang.Runtime.RuntimeServices.op_Addition("usertitlenames", self.i)] = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Globals.userlist[Boo.Lang.Runtime.RuntimeServices.op_Addition("usertitlenames", self.i)], "\n"), Globals.userlist[Boo.Lang.Runtime.RuntimeServices.op_Addition("champname", self.v)]);
              Globals.userlist[Boo.Lang.Runtime.RuntimeServices.op_Addition("usertitles", self.i)] = (int.Parse(Globals.userlist[Boo.Lang.Runtime.RuntimeServices.op_Addition("usertitles", self.i)]) + 1).ToString();
              Globals.userlist["scrollamount"] = (int.Parse(Globals.userlist["scrollamount"]) + 30).ToString();
            }
            self.v = self.v + 1;
          }
          // carmodel is replaced by getcarmodel's result before the cache key and URL are built.
          // StoreUserIcon, in case 3, therefore reads the same resolved value.
          Globals.userlist[Boo.Lang.Runtime.RuntimeServices.op_Addition("carmodel", self.i)] = self.getcarmodel(int.Parse(Globals.userlist[Boo.Lang.Runtime.RuntimeServices.op_Addition("carmodel", self.i)]));
          // The cache key is user_carname_carmodel. A cached key skips the download, and the loop
          // moves straight to the next user.
          if (!self.GetComponent<guiupdate>().usericons.ContainsKey(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Globals.userlist[Boo.Lang.Runtime.RuntimeServices.op_Addition("user", self.i)], "_"), Globals.userlist[Boo.Lang.Runtime.RuntimeServices.op_Addition("carname", self.i)]), "_"), Globals.userlist[Boo.Lang.Runtime.RuntimeServices.op_Addition("carmodel", self.i)])))
          {
            iconUrl = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("http://", Globals.userlist["imagesrv"]), ".carimages.example/mobileimages/"), Globals.userlist[Boo.Lang.Runtime.RuntimeServices.op_Addition("user", self.i)]), "_"), Globals.userlist[Boo.Lang.Runtime.RuntimeServices.op_Addition("carname", self.i)]), "_"), Globals.userlist[Boo.Lang.Runtime.RuntimeServices.op_Addition("carmodel", self.i)]), "_sm.png");
            // Spaces in the user or car names are replaced with '+' so the URL can be requested.
            iconDownload = new WWW(iconUrl.Replace(" ", "+"));
            // i is not advanced here; case 3 does it after StoreUserIcon has used the current
            // index.
            return Yield(3, self.StartCoroutine_Auto(self.WaitForWWW(iconDownload, 60f)));
          }
          self.i = self.i + 1;
        }
        // The reply's "complete" value decides the result: 1 sets started to 100f, and anything
        // else reports a timeout with 93.4f. A missing or non-numeric value makes int.Parse throw.
        if (int.Parse(Globals.userlist["complete"].ToString()) != 1)
        {
          Globals.message = "Timed out.";
          Globals.started = 93.4f;
        }
        else
          Globals.started = 100f;
        return Finish();
      }

      /// <summary>
      /// Every path writes the cache key, either with the downloaded texture or with the bundled
      /// carimages texture found through getcarid. A user and car whose download failed is
      /// therefore not fetched again while the key stays in usericons.
      /// </summary>
      private void StoreUserIcon()
      {
        if (string.IsNullOrEmpty(iconDownload.error))
          if (iconDownload.isDone && UnityScript.Lang.Extensions.get_length(iconDownload.bytes) > 231)
            self.GetComponent<guiupdate>().usericons[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Globals.userlist[Boo.Lang.Runtime.RuntimeServices.op_Addition("user", self.i)], "_"), Globals.userlist[Boo.Lang.Runtime.RuntimeServices.op_Addition("carname", self.i)]), "_"), Globals.userlist[Boo.Lang.Runtime.RuntimeServices.op_Addition("carmodel", self.i)])] = iconDownload.texture;
          else
            self.GetComponent<guiupdate>().usericons[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Globals.userlist[Boo.Lang.Runtime.RuntimeServices.op_Addition("user", self.i)], "_"), Globals.userlist[Boo.Lang.Runtime.RuntimeServices.op_Addition("carname", self.i)]), "_"), Globals.userlist[Boo.Lang.Runtime.RuntimeServices.op_Addition("carmodel", self.i)])] = (Texture2D) Resources.Load(Boo.Lang.Runtime.RuntimeServices.op_Addition("carimages/", self.getcarid(Globals.userlist[Boo.Lang.Runtime.RuntimeServices.op_Addition("carmodel", self.i)])), typeof(Texture2D));
        else
        {
          print(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("Error downloading: ", "http://"), Globals.userlist["imagesrv"]), ".carimages.example/mobileimages/"), Globals.userlist[Boo.Lang.Runtime.RuntimeServices.op_Addition("user", self.i)]), "_"), Globals.userlist[Boo.Lang.Runtime.RuntimeServices.op_Addition("carname", self.i)]), "_"), Globals.userlist[Boo.Lang.Runtime.RuntimeServices.op_Addition("carmodel", self.i)]), "_sm.png"));
          self.GetComponent<guiupdate>().usericons[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Globals.userlist[Boo.Lang.Runtime.RuntimeServices.op_Addition("user", self.i)], "_"), Globals.userlist[Boo.Lang.Runtime.RuntimeServices.op_Addition("carname", self.i)]), "_"), Globals.userlist[Boo.Lang.Runtime.RuntimeServices.op_Addition("carmodel", self.i)])] = (Texture2D) Resources.Load(Boo.Lang.Runtime.RuntimeServices.op_Addition("carimages/", self.getcarid(Globals.userlist[Boo.Lang.Runtime.RuntimeServices.op_Addition("carmodel", self.i)])), typeof(Texture2D));
        }
      }

      /// <summary>
      /// Unloads assets no longer referenced, such as replaced textures. It then records state 1,
      /// so any later MoveNext hits the default case and returns false.
      /// </summary>
      private bool Finish()
      {
        Resources.UnloadUnusedAssets();
        YieldDefault(1);
        return false;
      }
    }
  }
  /// <summary>
  /// Each GetEnumerator call builds a fresh enumerator for the same owner, so enumerating twice
  /// sends two version requests.
  /// </summary>
  [System.Serializable]
  internal sealed class SiteVersionGenerator : Boo.Lang.GenericGenerator<Coroutine>
  {
    internal functions owner;
    public SiteVersionGenerator(functions self_) {
      owner = self_;
    }
    
    public override System.Collections.Generic.IEnumerator<Coroutine> GetEnumerator()
    {
      return new functions.SiteVersionGenerator.SiteVersionEnumerator(owner);
    }
    
    [System.Serializable]
    internal sealed class SiteVersionEnumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, System.Collections.IEnumerator
    {
      internal string url;
      internal WWWForm form;
      internal WWW request;
      internal functions owner;
      public SiteVersionEnumerator(functions self_) {
        owner = self_;
      }
      public override bool MoveNext()
      {
        switch (_state)
        {
          // Posts getversion=1 to the platform's version.php, then resumes in case 2 after
          // WaitForWWW, which is given 60f.
          case 0:
            url = string.Empty;
            if (Application.platform == RuntimePlatform.IPhonePlayer)
              url = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("http://", Globals.domain), "/mobile/ios/version.php");
            else
              url = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("http://", Globals.domain), "/mobile/ouya/version.php");
            form = new WWWForm();
            form.AddField("getversion", "1");
            request = new WWW(url, form);
            return Yield(2, owner.StartCoroutine_Auto(owner.WaitForWWW(request, 60f)));
          case 2:
            // A finished reply matching the local version is kept. A differing reply is kept only
            // if it is 1 to 6 characters once trailing whitespace is trimmed. Otherwise, including
            // an empty or unfinished reply, the local version is used. For example, "1.25\n"
            // becomes "1.25", while a long HTML page falls back to Globals.version.
            if (request.isDone)
              if (request.text.TrimEnd(new char[0]) != Globals.version.ToString())
                if (UnityScript.Lang.Extensions.get_length(request.text.TrimEnd(new char[0])) <= 0)
                  Globals.siteversion = Globals.version;
                else
                  if (UnityScript.Lang.Extensions.get_length(request.text.TrimEnd(new char[0])) <= 6)
                    Globals.siteversion = request.text.TrimEnd(new char[0]);
                  else
                    Globals.siteversion = Globals.version;
              else
                Globals.siteversion = request.text.TrimEnd(new char[0]);
            else
              Globals.siteversion = Globals.version;
            // Records state 1 and returns false, so this coroutine ends after a single request.
            YieldDefault(1);
            return false;
          default:
            return false;
        }
      }
    }
  }
  [System.Serializable]
  internal sealed partial class ShopLoadGenerator : Boo.Lang.GenericGenerator<Coroutine>
  {
    internal object number;
    internal object shop;
    internal functions self;
    /// <summary>
    /// number and shop are stored as given and passed on unchanged to every enumerator created by
    /// GetEnumerator.
    /// </summary>
    public ShopLoadGenerator(object number, object shop, functions self_) {
      this.number = number;
      this.shop = shop;
      self = self_;
    }
    
    public override System.Collections.Generic.IEnumerator<Coroutine> GetEnumerator()
    {
      return new functions.ShopLoadGenerator.ShopLoadEnumerator(number, shop, self);
    }
    
    [System.Serializable]
    internal sealed partial class ShopLoadEnumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, System.Collections.IEnumerator
    {
      internal TextAsset jp;
      internal XmlReader jq;
      internal int jr;
      internal int js;
      internal object jt;
      internal object ju;
      internal int jv;
      internal object jw;
      internal string jx;
      internal WWWForm form;
      internal WWW jz;
      internal string[] ka;
      internal string[] kb;
      internal int kc;
      internal string kd;
      internal string ke;
      internal int kf;
      internal int kg;
      internal SaleItems kh;
      internal SaleItems ki;
      internal int kj;
      internal int kk;
      internal UnlockedItems kl;
      internal UnlockedItems km;
      internal int kn;
      internal int ko;
      internal SaleItems kp;
      internal string[] kq;
      internal int kr;
      internal int ks;
      internal WWW kt;
      internal byte[] ku;
      internal Car kv;
      internal object kw;
      internal string kx;
      internal string ky;
      internal SaleItems kz;
      internal SaleItems la;
      internal SaleItems lb;
      internal SaleItems lc;
      internal Color ld;
      internal object number;
      internal object shop;
      internal functions self;
      /// <summary>
      /// Takes the same three values as the generator, so each enumeration starts from the
      /// generator's arguments.
      /// </summary>
      public ShopLoadEnumerator(object number, object shop, functions self_) {
        this.number = number;
        this.shop = shop;
        self = self_;
      }
    }
  }
}
