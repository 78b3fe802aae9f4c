using UnityEngine;
using System.Collections;
using Boo.Lang;
using Boo.Lang.Runtime;

public partial class functions : MonoBehaviour
{
	internal sealed partial class SaveChallengeCarGenerator : GenericGenerator<Coroutine>
	{
		internal sealed partial class SaveChallengeCarEnumerator : GenericGeneratorEnumerator<Coroutine>, System.Collections.IEnumerator
		{
			internal string gi;
			internal WWWForm gj;
			internal int gk;
			internal string gl;
			internal string gm;
			internal WWW gn;
			internal object go;
			internal object gp;
			internal functions gq;
			public override bool MoveNext()
			{
				bool result;
				switch (_state)
				{
					default:
					{
						Resources.UnloadUnusedAssets();
						gi = string.Empty;
						if (Application.platform == RuntimePlatform.IPhonePlayer)
						{
							gi = RuntimeServices.op_Addition(RuntimeServices.op_Addition("https://", Globals.domain), "/mobile/ios/savechallengecar.php");
						}
						else
						{
							gi = RuntimeServices.op_Addition(RuntimeServices.op_Addition("https://", Globals.domain), "/mobile/ouya/savechallengecar.php");
						}
						gj = new WWWForm();
						gj.AddField("savechallengecar", "1");
						gk = Random.Range(0, 100);
						gl = gq.encryptString(Globals.loaddata["c1_carupgrades"].ToString(), 1);
						gm = gq.encryptString(Globals.loaddata["c1_carcolors"].ToString(), 1);
						if (gk < 25)
						{
							gj.AddBinaryData(gq.encryptString("thumb", 0), (byte[])gp);
							gj.AddField(gq.encryptString("username", 0), gq.encryptString(Globals.logindata["username"].ToString(), 0));
							gj.AddField(gq.encryptString("password", 0), gq.encryptString(Globals.logindata["password"].ToString(), 0));
							gj.AddField(gq.encryptString("version", 0), gq.encryptString((string)Globals.version, 0));
							gj.AddField(gq.encryptString("carnum", 0), gq.encryptString(go.ToString(), 0));
							gj.AddField(gq.encryptString("carname", 0), gq.encryptString(Globals.loaddata["name"].ToString(), 0));
							gj.AddField(gq.encryptString("carmodel", 0), gq.encryptString(Globals.loaddata["c1_carmodel"].ToString(), 0));
							gj.AddField(gq.encryptString("carid", 0), gq.encryptString(Globals.loaddata["c1_carid"].ToString(), 0));
							gj.AddField(gq.encryptString("carclass", 0), gq.encryptString(Globals.loaddata["c1_carclass"].ToString(), 0));
							gj.AddField(gq.encryptString("carupgrades", 0), gq.encryptString(gl.ToString(), 0));
							gj.AddField(gq.encryptString("rategame", 0), gq.encryptString(Globals.logindata["rategame"].ToString(), 0));
							gj.AddField(gq.encryptString("pirata", 0), gq.encryptString(Globals.logindata["pirata"].ToString(), 0));
							gj.AddField(gq.encryptString("carcolors", 0), gq.encryptString(gm.ToString(), 0));
							gj.AddField(gq.encryptString("color1", 0), gq.encryptString(Globals.loaddata["c1_color1"].ToString(), 0));
							gj.AddField(gq.encryptString("color2", 0), gq.encryptString(Globals.loaddata["c1_color2"].ToString(), 0));
							gj.AddField(gq.encryptString("color3", 0), gq.encryptString(Globals.loaddata["c1_color3"].ToString(), 0));
							gj.AddField(gq.encryptString("color4", 0), gq.encryptString(Globals.loaddata["c1_color4"].ToString(), 0));
							gj.AddField(gq.encryptString("color5", 0), gq.encryptString(Globals.loaddata["c1_color5"].ToString(), 0));
							gj.AddField(gq.encryptString("color6", 0), gq.encryptString(Globals.loaddata["c1_color6"].ToString(), 0));
							gj.AddField(gq.encryptString("color7", 0), gq.encryptString(Globals.loaddata["c1_color7"].ToString(), 0));
							gj.AddField(gq.encryptString("cartexture1", 0), gq.encryptString(Globals.loaddata["c1_cartexture1"].ToString(), 0));
							gj.AddField(gq.encryptString("cartexture2", 0), gq.encryptString(Globals.loaddata["c1_cartexture2"].ToString(), 0));
							gj.AddField(gq.encryptString("plaque", 0), gq.encryptString(Globals.loaddata["c1_plaque"].ToString(), 0));
						}
						else if (gk < 50)
						{
							gj.AddField(gq.encryptString("username", 0), gq.encryptString(Globals.logindata["username"].ToString(), 0));
							gj.AddField(gq.encryptString("color1", 0), gq.encryptString(Globals.loaddata["c1_color1"].ToString(), 0));
							gj.AddField(gq.encryptString("color2", 0), gq.encryptString(Globals.loaddata["c1_color2"].ToString(), 0));
							gj.AddField(gq.encryptString("version", 0), gq.encryptString((string)Globals.version, 0));
							gj.AddField(gq.encryptString("rategame", 0), gq.encryptString(Globals.logindata["rategame"].ToString(), 0));
							gj.AddField(gq.encryptString("pirata", 0), gq.encryptString(Globals.logindata["pirata"].ToString(), 0));
							gj.AddField(gq.encryptString("color3", 0), gq.encryptString(Globals.loaddata["c1_color3"].ToString(), 0));
							gj.AddField(gq.encryptString("color4", 0), gq.encryptString(Globals.loaddata["c1_color4"].ToString(), 0));
							gj.AddField(gq.encryptString("cartexture1", 0), gq.encryptString(Globals.loaddata["c1_cartexture1"].ToString(), 0));
							gj.AddField(gq.encryptString("carnum", 0), gq.encryptString(go.ToString(), 0));
							gj.AddBinaryData(gq.encryptString("thumb", 0), (byte[])gp);
							gj.AddField(gq.encryptString("carname", 0), gq.encryptString(Globals.loaddata["name"].ToString(), 0));
							gj.AddField(gq.encryptString("color6", 0), gq.encryptString(Globals.loaddata["c1_color6"].ToString(), 0));
							gj.AddField(gq.encryptString("carid", 0), gq.encryptString(Globals.loaddata["c1_carid"].ToString(), 0));
							gj.AddField(gq.encryptString("carmodel", 0), gq.encryptString(Globals.loaddata["c1_carmodel"].ToString(), 0));
							gj.AddField(gq.encryptString("carclass", 0), gq.encryptString(Globals.loaddata["c1_carclass"].ToString(), 0));
							gj.AddField(gq.encryptString("password", 0), gq.encryptString(Globals.logindata["password"].ToString(), 0));
							gj.AddField(gq.encryptString("color5", 0), gq.encryptString(Globals.loaddata["c1_color5"].ToString(), 0));
							gj.AddField(gq.encryptString("carupgrades", 0), gq.encryptString(gl.ToString(), 0));
							gj.AddField(gq.encryptString("carcolors", 0), gq.encryptString(gm.ToString(), 0));
							gj.AddField(gq.encryptString("color7", 0), gq.encryptString(Globals.loaddata["c1_color7"].ToString(), 0));
							gj.AddField(gq.encryptString("cartexture2", 0), gq.encryptString(Globals.loaddata["c1_cartexture2"].ToString(), 0));
							gj.AddField(gq.encryptString("plaque", 0), gq.encryptString(Globals.loaddata["c1_plaque"].ToString(), 0));
						}
						else if (gk < 75)
						{
							gj.AddField(gq.encryptString("carcolors", 0), gq.encryptString(gm.ToString(), 0));
							gj.AddField(gq.encryptString("color1", 0), gq.encryptString(Globals.loaddata["c1_color1"].ToString(), 0));
							gj.AddField(gq.encryptString("color5", 0), gq.encryptString(Globals.loaddata["c1_color5"].ToString(), 0));
							gj.AddField(gq.encryptString("cartexture1", 0), gq.encryptString(Globals.loaddata["c1_cartexture1"].ToString(), 0));
							gj.AddField(gq.encryptString("carupgrades", 0), gq.encryptString(gl.ToString(), 0));
							gj.AddField(gq.encryptString("cartexture2", 0), gq.encryptString(Globals.loaddata["c1_cartexture2"].ToString(), 0));
							gj.AddField(gq.encryptString("plaque", 0), gq.encryptString(Globals.loaddata["c1_plaque"].ToString(), 0));
							gj.AddField(gq.encryptString("color2", 0), gq.encryptString(Globals.loaddata["c1_color2"].ToString(), 0));
							gj.AddField(gq.encryptString("rategame", 0), gq.encryptString(Globals.logindata["rategame"].ToString(), 0));
							gj.AddField(gq.encryptString("pirata", 0), gq.encryptString(Globals.logindata["pirata"].ToString(), 0));
							gj.AddField(gq.encryptString("color3", 0), gq.encryptString(Globals.loaddata["c1_color3"].ToString(), 0));
							gj.AddField(gq.encryptString("color7", 0), gq.encryptString(Globals.loaddata["c1_color7"].ToString(), 0));
							gj.AddField(gq.encryptString("carid", 0), gq.encryptString(Globals.loaddata["c1_carid"].ToString(), 0));
							gj.AddField(gq.encryptString("color4", 0), gq.encryptString(Globals.loaddata["c1_color4"].ToString(), 0));
							gj.AddBinaryData(gq.encryptString("thumb", 0), (byte[])gp);
							gj.AddField(gq.encryptString("carmodel", 0), gq.encryptString(Globals.loaddata["c1_carmodel"].ToString(), 0));
							gj.AddField(gq.encryptString("color6", 0), gq.encryptString(Globals.loaddata["c1_color6"].ToString(), 0));
							gj.AddField(gq.encryptString("carclass", 0), gq.encryptString(Globals.loaddata["c1_carclass"].ToString(), 0));
							gj.AddField(gq.encryptString("version", 0), gq.encryptString((string)Globals.version, 0));
							gj.AddField(gq.encryptString("carname", 0), gq.encryptString(Globals.loaddata["name"].ToString(), 0));
							gj.AddField(gq.encryptString("carnum", 0), gq.encryptString(go.ToString(), 0));
							gj.AddField(gq.encryptString("password", 0), gq.encryptString(Globals.logindata["password"].ToString(), 0));
							gj.AddField(gq.encryptString("username", 0), gq.encryptString(Globals.logindata["username"].ToString(), 0));
						}
						else
						{
							gj.AddField(gq.encryptString("password", 0), gq.encryptString(Globals.logindata["password"].ToString(), 0));
							gj.AddField(gq.encryptString("color2", 0), gq.encryptString(Globals.loaddata["c1_color2"].ToString(), 0));
							gj.AddField(gq.encryptString("color3", 0), gq.encryptString(Globals.loaddata["c1_color3"].ToString(), 0));
							gj.AddField(gq.encryptString("color4", 0), gq.encryptString(Globals.loaddata["c1_color4"].ToString(), 0));
							gj.AddField(gq.encryptString("version", 0), gq.encryptString((string)Globals.version, 0));
							gj.AddField(gq.encryptString("rategame", 0), gq.encryptString(Globals.logindata["rategame"].ToString(), 0));
							gj.AddField(gq.encryptString("pirata", 0), gq.encryptString(Globals.logindata["pirata"].ToString(), 0));
							gj.AddField(gq.encryptString("cartexture1", 0), gq.encryptString(Globals.loaddata["c1_cartexture1"].ToString(), 0));
							gj.AddField(gq.encryptString("carnum", 0), gq.encryptString(go.ToString(), 0));
							gj.AddField(gq.encryptString("color1", 0), gq.encryptString(Globals.loaddata["c1_color1"].ToString(), 0));
							gj.AddField(gq.encryptString("color5", 0), gq.encryptString(Globals.loaddata["c1_color5"].ToString(), 0));
							gj.AddBinaryData(gq.encryptString("thumb", 0), (byte[])gp);
							gj.AddField(gq.encryptString("plaque", 0), gq.encryptString(Globals.loaddata["c1_plaque"].ToString(), 0));
							gj.AddField(gq.encryptString("color6", 0), gq.encryptString(Globals.loaddata["c1_color6"].ToString(), 0));
							gj.AddField(gq.encryptString("carname", 0), gq.encryptString(Globals.loaddata["name"].ToString(), 0));
							gj.AddField(gq.encryptString("carmodel", 0), gq.encryptString(Globals.loaddata["c1_carmodel"].ToString(), 0));
							gj.AddField(gq.encryptString("carclass", 0), gq.encryptString(Globals.loaddata["c1_carclass"].ToString(), 0));
							gj.AddField(gq.encryptString("carupgrades", 0), gq.encryptString(gl.ToString(), 0));
							gj.AddField(gq.encryptString("carcolors", 0), gq.encryptString(gm.ToString(), 0));
							gj.AddField(gq.encryptString("carid", 0), gq.encryptString(Globals.loaddata["c1_carid"].ToString(), 0));
							gj.AddField(gq.encryptString("color7", 0), gq.encryptString(Globals.loaddata["c1_color7"].ToString(), 0));
							gj.AddField(gq.encryptString("username", 0), gq.encryptString(Globals.logindata["username"].ToString(), 0));
							gj.AddField(gq.encryptString("cartexture2", 0), gq.encryptString(Globals.loaddata["c1_cartexture2"].ToString(), 0));
						}
						gn = new WWW(gi, gj);
						result = Yield(2, gq.StartCoroutine(gq.WaitForWWW(gn, 60f)));
						break;
					}
					case 2:
					{
						if (string.IsNullOrEmpty(gn.error))
						{
							if (!gn.isDone)
							{
								print(gn.text);
								Globals.message = "Timed out.";
								Globals.started = 93.4f;
							}
							else if (!gn.text.Contains("Saved"))
							{
								print(gn.text);
								Globals.message = "Timed out.";
								Globals.started = 93.4f;
							}
							else
							{
								if (Globals.loaddata["c1_carclass"].ToString() == "1")
								{
									Globals.usersavedata.spcar = go.ToString();
									Globals.logindata["spcar"] = go.ToString();
								}
								else
								{
									Globals.usersavedata.dpcar = go.ToString();
									Globals.logindata["dpcar"] = go.ToString();
								}
								gq.GetComponent<SaveGame>().Save("User.xml", Globals.usersavedata);
								gq.StartCoroutine(gq.getchallenges(Globals.logindata["username"], Globals.carsavedata.name, Globals.logindata["password"], Globals.logindata["email"], 0));
							}
						}
						else
						{
							print(gn.text);
							Globals.message = "Timed out.";
							Globals.started = 93.4f;
						}
						Resources.UnloadUnusedAssets();
						YieldDefault(1);
						result = false;
						break;
					}
					case 1:
						result = false;
						break;
				}
				return result;
			}
		}
	}

	[System.Serializable]
	internal sealed partial class SaveChallengeCarBigGenerator : GenericGenerator<Coroutine>
	{
		internal object car;

		internal object thumb;

		internal object image;

		internal functions owner;

		public SaveChallengeCarBigGenerator(object car, object thumb, object image, functions self_)
		{
			this.car = car;
			this.thumb = thumb;
			this.image = image;
			owner = self_;
		}

		public override System.Collections.Generic.IEnumerator<Coroutine> GetEnumerator()
		{
			return new SaveChallengeCarBigGenerator.SaveChallengeCarBigEnumerator(car, thumb, image, owner);
		}

		[System.Serializable]
		internal sealed partial class SaveChallengeCarBigEnumerator : GenericGeneratorEnumerator<Coroutine>, System.Collections.IEnumerator
		{
			internal string gv;

			internal WWWForm gw;

			internal int gx;

			internal string gy;

			internal string gz;

			internal WWW ha;

			internal object hb;

			internal object hc;

			internal object hd;

			internal functions he;

			public SaveChallengeCarBigEnumerator(object car, object thumb, object image, functions self_)
			{
				hb = car;
				hc = thumb;
				hd = image;
				he = self_;
			}
		}
	}
}
