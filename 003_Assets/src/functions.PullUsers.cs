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
      public override bool MoveNext()
      {
        switch (_state)
        {
          case 0:
            ih = string.Empty;
            if (Application.platform == RuntimePlatform.IPhonePlayer)
              ih = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("http://", Globals.domain), "/mobile/ios/pullusers.php");
            else
              ih = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("http://", Globals.domain), "/mobile/ouya/pullusers.php");
            ii = new WWWForm();
            ii.AddField("pullusers", "1");
            ii.AddField("carclass", Globals.loaddata[(object) "c1_carclass"].ToString());
            ii.AddField("gametype", Globals.gametype.ToString());
            ii.AddField("username", Globals.logindata[(object) "username"].ToString());
            ii.AddField("version", Globals.version.ToString());
            Globals.message = "Loading Online List...";
            ij = new WWW(ih, ii);
            return Yield(2, ip.StartCoroutine_Auto(ip.WaitForWWW(ij, 120f)));
          case 2:
            if (!string.IsNullOrEmpty(ij.error))
            {
              Globals.message = "Timed out.";
              print(ij.text);
              Globals.started = 93.4f;
              return Finish();
            }
            if (ij.isDone)
            {
              Globals.message = "Loading Online List... Done.";
              if (ij.text.Contains(";") && ij.text.Contains("="))
              {
                ik = ij.text.Split(new char[] {";"[0]});
                ip.i = 1;
                while (ip.i < UnityScript.Lang.Extensions.get_length(ik))
                {
                  il = ik[ip.i].Split(new char[] {"="[0]});
                  if (il[0].Contains("sp") && Globals.gametype != 2 || il[0].Contains("dp") && Globals.gametype != 2)
                    if (UnityScript.Lang.Extensions.get_length(il[1]) == 6)
                      il[1] = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition((object) il[1][0], string.Empty), (object) il[1][1]), string.Empty), (object) il[1][2]), ","), (object) il[1][3]), string.Empty), (object) il[1][4]), string.Empty), (object) il[1][5]);
                    else
                      if (UnityScript.Lang.Extensions.get_length(il[1]) == 5)
                        il[1] = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition((object) il[1][0], string.Empty), (object) il[1][1]), ","), (object) il[1][2]), string.Empty), (object) il[1][3]), string.Empty), (object) il[1][4]);
                      else
                        if (UnityScript.Lang.Extensions.get_length(il[1]) == 4)
                          il[1] = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition((object) il[1][0], ","), (object) il[1][1]), string.Empty), (object) il[1][2]), string.Empty), (object) il[1][3]);
                  Globals.userlist[il[0]] = il[1].TrimEnd(new char[0]);
                  ip.i = ip.i + 1;
                }
                Globals.userlist["scrollamount"] = ((130 + Screen.height / 10) * int.Parse(Globals.userlist["total"])).ToString();
                Globals.userlist["scrollamount"] = (int.Parse(Globals.userlist["scrollamount"]) * 2).ToString();
                ip.i = (0);
                return LoadUsers();
              }
              else
              {
                Globals.message = "Timed out.";
                print(ij.text);
                Globals.started = 93.4f;
              }
            }
            else
            {
              Globals.message = "Timed out.";
              print(ij.text);
              Globals.started = 93.4f;
            }
            return Finish();
          case 3:
            StoreUserIcon();
            ip.i = ip.i + 1;
            return LoadUsers();
          default:
            return false;
        }
      }

      private bool LoadUsers()
      {
        while (ip.i < int.Parse(Globals.userlist["total"].ToString()))
        {
          Globals.message = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("Loading User ", (object) ip.i), "/"), Globals.userlist["total"]);
          Globals.userlist[Boo.Lang.Runtime.RuntimeServices.op_Addition("usertitlenames", (object) ip.i)] = string.Empty;
          Globals.userlist[Boo.Lang.Runtime.RuntimeServices.op_Addition("usertitles", (object) ip.i)] = "0";
          ip.v = (0);
          while (ip.v < int.Parse(Globals.userlist["champtotal"].ToString()))
          {
            Globals.userlist[il[0]] = il[1].TrimEnd(new char[0]);
            if (Globals.userlist[Boo.Lang.Runtime.RuntimeServices.op_Addition("champion", (object) ip.v)] == Globals.userlist[Boo.Lang.Runtime.RuntimeServices.op_Addition("user", (object) ip.i)])
            {
              if (Globals.userlist[Boo.Lang.Runtime.RuntimeServices.op_Addition("usertitlenames", (object) ip.i)] == string.Empty)
                Globals.userlist[Boo.Lang.Runtime.RuntimeServices.op_Addition("usertitlenames", (object) ip.i)] = Globals.userlist[Boo.Lang.Runtime.RuntimeServices.op_Addition("champname", (object) ip.v)];
              else
                Globals.userlist[Boo.Lang.Runtime.RuntimeServices.op_Addition("usertitlenames", (object) ip.i)] = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Globals.userlist[Boo.Lang.Runtime.RuntimeServices.op_Addition("usertitlenames", (object) ip.i)], "\n"), Globals.userlist[Boo.Lang.Runtime.RuntimeServices.op_Addition("champname", (object) ip.v)]);
              Globals.userlist[Boo.Lang.Runtime.RuntimeServices.op_Addition("usertitles", (object) ip.i)] = (int.Parse(Globals.userlist[Boo.Lang.Runtime.RuntimeServices.op_Addition("usertitles", (object) ip.i)]) + 1).ToString();
              Globals.userlist["scrollamount"] = (int.Parse(Globals.userlist["scrollamount"]) + 30).ToString();
            }
            ip.v = ip.v + 1;
          }
          Globals.userlist[Boo.Lang.Runtime.RuntimeServices.op_Addition("carmodel", (object) ip.i)] = ip.getcarmodel(int.Parse(Globals.userlist[Boo.Lang.Runtime.RuntimeServices.op_Addition("carmodel", (object) ip.i)]));
          if (!((Component) ip).GetComponent<guiupdate>().usericons.ContainsKey(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Globals.userlist[Boo.Lang.Runtime.RuntimeServices.op_Addition("user", (object) ip.i)], "_"), Globals.userlist[Boo.Lang.Runtime.RuntimeServices.op_Addition("carname", (object) ip.i)]), "_"), Globals.userlist[Boo.Lang.Runtime.RuntimeServices.op_Addition("carmodel", (object) ip.i)])))
          {
            im = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("http://", Globals.userlist["imagesrv"]), ".carimages.example/mobileimages/"), Globals.userlist[Boo.Lang.Runtime.RuntimeServices.op_Addition("user", (object) ip.i)]), "_"), Globals.userlist[Boo.Lang.Runtime.RuntimeServices.op_Addition("carname", (object) ip.i)]), "_"), Globals.userlist[Boo.Lang.Runtime.RuntimeServices.op_Addition("carmodel", (object) ip.i)]), "_sm.png");
            io = new WWW(im.Replace(" ", "+"));
            return Yield(3, ip.StartCoroutine_Auto(ip.WaitForWWW(io, 60f)));
          }
          ip.i = ip.i + 1;
        }
        if (int.Parse(Globals.userlist["complete"].ToString()) != 1)
        {
          Globals.message = "Timed out.";
          Globals.started = 93.4f;
        }
        else
          Globals.started = 100f;
        return Finish();
      }

      private void StoreUserIcon()
      {
        if (string.IsNullOrEmpty(io.error))
          if (io.isDone && UnityScript.Lang.Extensions.get_length(io.bytes) > 231)
            ((Component) ip).GetComponent<guiupdate>().usericons[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Globals.userlist[Boo.Lang.Runtime.RuntimeServices.op_Addition("user", (object) ip.i)], "_"), Globals.userlist[Boo.Lang.Runtime.RuntimeServices.op_Addition("carname", (object) ip.i)]), "_"), Globals.userlist[Boo.Lang.Runtime.RuntimeServices.op_Addition("carmodel", (object) ip.i)])] = io.texture;
          else
            ((Component) ip).GetComponent<guiupdate>().usericons[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Globals.userlist[Boo.Lang.Runtime.RuntimeServices.op_Addition("user", (object) ip.i)], "_"), Globals.userlist[Boo.Lang.Runtime.RuntimeServices.op_Addition("carname", (object) ip.i)]), "_"), Globals.userlist[Boo.Lang.Runtime.RuntimeServices.op_Addition("carmodel", (object) ip.i)])] = (Texture2D) (object) Resources.Load(Boo.Lang.Runtime.RuntimeServices.op_Addition("carimages/", (object) ip.getcarid((object) Globals.userlist[Boo.Lang.Runtime.RuntimeServices.op_Addition("carmodel", (object) ip.i)])), typeof(Texture2D));
        else
        {
          print(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("Error downloading: ", "http://"), Globals.userlist["imagesrv"]), ".carimages.example/mobileimages/"), Globals.userlist[Boo.Lang.Runtime.RuntimeServices.op_Addition("user", (object) ip.i)]), "_"), Globals.userlist[Boo.Lang.Runtime.RuntimeServices.op_Addition("carname", (object) ip.i)]), "_"), Globals.userlist[Boo.Lang.Runtime.RuntimeServices.op_Addition("carmodel", (object) ip.i)]), "_sm.png"));
          ((Component) ip).GetComponent<guiupdate>().usericons[Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Globals.userlist[Boo.Lang.Runtime.RuntimeServices.op_Addition("user", (object) ip.i)], "_"), Globals.userlist[Boo.Lang.Runtime.RuntimeServices.op_Addition("carname", (object) ip.i)]), "_"), Globals.userlist[Boo.Lang.Runtime.RuntimeServices.op_Addition("carmodel", (object) ip.i)])] = (Texture2D) (object) Resources.Load(Boo.Lang.Runtime.RuntimeServices.op_Addition("carimages/", (object) ip.getcarid((object) Globals.userlist[Boo.Lang.Runtime.RuntimeServices.op_Addition("carmodel", (object) ip.i)])), typeof(Texture2D));
        }
      }

      private bool Finish()
      {
        Resources.UnloadUnusedAssets();
        YieldDefault(1);
        return false;
      }
    }
  }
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
    internal object jm;
    internal object jn;
    internal functions jo;
    public ShopLoadGenerator(object number, object shop, functions self_) {
      jm = number;
      jn = shop;
      jo = self_;
    }
    
    public override System.Collections.Generic.IEnumerator<Coroutine> GetEnumerator()
    {
      return new functions.ShopLoadGenerator.ShopLoadEnumerator(jm, jn, jo);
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
      internal WWWForm jy;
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
      internal object le;
      internal object lf;
      internal functions lg;
      public ShopLoadEnumerator(object number, object shop, functions self_) {
        le = number;
        lf = shop;
        lg = self_;
      }
    }
  }
}
