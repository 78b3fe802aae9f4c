using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using Boo.Lang.Runtime;

public partial class functions : MonoBehaviour
{
	internal sealed partial class SaveChallengeCarBigGenerator : Boo.Lang.GenericGenerator<Coroutine>
	{
		internal sealed partial class SaveChallengeCarBigEnumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, IEnumerator
		{
			public override bool MoveNext()
			{
				switch (_state)
				{
					case 1:
						return false;
					case 2:
						YieldDefault(1);
						return false;
				}

				gv = string.Empty;
				if (Application.platform == RuntimePlatform.IPhonePlayer) gv = RuntimeServices.op_Addition(RuntimeServices.op_Addition("https://", Globals.domain), "/mobile/ios/savechallengecarBIG.php"); else gv = RuntimeServices.op_Addition(RuntimeServices.op_Addition("https://", Globals.domain), "/mobile/ouya/savechallengecarBIG.php");
				gw = new WWWForm();
				gw.AddField("savechallengecar", "1");
				gx = UnityEngine.Random.Range(0, 100);
				gy = he.encryptString(LoadText("c1_carupgrades"), 1);
				gz = he.encryptString(LoadText("c1_carcolors"), 1);
				if (gx < 25)
				{
					AddEncryptedBytes("thumb", hc);
					AddEncryptedBytes("image", hd);
					AddEncryptedField("username", LoginText("username"));
					AddEncryptedField("password", LoginText("password"));
					AddEncryptedField("version", VersionText());
					AddEncryptedField("carnum", hb.ToString());
					AddEncryptedField("carname", LoadText("name"));
					AddEncryptedField("carmodel", LoadText("c1_carmodel"));
					AddEncryptedField("carid", LoadText("c1_carid"));
					AddEncryptedField("carclass", LoadText("c1_carclass"));
					AddEncryptedField("carupgrades", gy);
					AddEncryptedField("carcolors", gz);
					AddEncryptedField("color1", LoadText("c1_color1"));
					AddEncryptedField("color2", LoadText("c1_color2"));
					AddEncryptedField("color3", LoadText("c1_color3"));
					AddEncryptedField("rategame", LoginText("rategame"));
					AddEncryptedField("pirata", LoginText("pirata"));
					AddEncryptedField("color4", LoadText("c1_color4"));
					AddEncryptedField("color5", LoadText("c1_color5"));
					AddEncryptedField("color6", LoadText("c1_color6"));
					AddEncryptedField("color7", LoadText("c1_color7"));
					AddTexture("cartexture1", "mural1_1");
					AddTexture("cartexture2", "mural2_1");
					AddEncryptedField("plaque", LoadText("c1_plaque"));
				}
				else if (gx < 50)
				{
					AddEncryptedField("username", LoginText("username"));
					AddEncryptedField("color1", LoadText("c1_color1"));
					AddEncryptedField("color2", LoadText("c1_color2"));
					AddEncryptedBytes("image", hd);
					AddEncryptedField("version", VersionText());
					AddEncryptedField("color3", LoadText("c1_color3"));
					AddEncryptedField("color4", LoadText("c1_color4"));
					AddEncryptedField("rategame", LoginText("rategame"));
					AddEncryptedField("pirata", LoginText("pirata"));
					AddTexture("cartexture1", "mural1_1");
					AddEncryptedField("carnum", hb.ToString());
					AddEncryptedBytes("thumb", hc);
					AddEncryptedField("carname", LoadText("name"));
					AddEncryptedField("color6", LoadText("c1_color6"));
					AddEncryptedField("carid", LoadText("c1_carid"));
					AddEncryptedField("carmodel", LoadText("c1_carmodel"));
					AddEncryptedField("carclass", LoadText("c1_carclass"));
					AddEncryptedField("password", LoginText("password"));
					AddEncryptedField("color5", LoadText("c1_color5"));
					AddEncryptedField("carupgrades", gy);
					AddEncryptedField("carcolors", gz);
					AddEncryptedField("color7", LoadText("c1_color7"));
					AddTexture("cartexture2", "mural2_1");
					AddEncryptedField("plaque", LoadText("c1_plaque"));
				}
				else if (gx < 75)
				{
					AddEncryptedField("carcolors", gz);
					AddEncryptedField("color1", LoadText("c1_color1"));
					AddEncryptedField("color5", LoadText("c1_color5"));
					AddTexture("cartexture1", "mural1_1");
					AddEncryptedField("carupgrades", gy);
					AddTexture("cartexture2", "mural2_1");
					AddEncryptedField("plaque", LoadText("c1_plaque"));
					AddEncryptedField("color2", LoadText("c1_color2"));
					AddEncryptedField("color3", LoadText("c1_color3"));
					AddEncryptedField("rategame", LoginText("rategame"));
					AddEncryptedField("pirata", LoginText("pirata"));
					AddEncryptedField("color7", LoadText("c1_color7"));
					AddEncryptedField("carid", LoadText("c1_carid"));
					AddEncryptedField("color4", LoadText("c1_color4"));
					AddEncryptedBytes("thumb", hc);
					AddEncryptedField("carmodel", LoadText("c1_carmodel"));
					AddEncryptedField("color6", LoadText("c1_color6"));
					AddEncryptedField("carclass", LoadText("c1_carclass"));
					AddEncryptedField("version", VersionText());
					AddEncryptedField("carname", LoadText("name"));
					AddEncryptedField("carnum", hb.ToString());
					AddEncryptedField("password", LoginText("password"));
					AddEncryptedField("username", LoginText("username"));
					AddEncryptedBytes("image", hd);
				}
				else
				{
					AddEncryptedField("password", LoginText("password"));
					AddEncryptedBytes("image", hd);
					AddEncryptedField("color2", LoadText("c1_color2"));
					AddEncryptedField("color3", LoadText("c1_color3"));
					AddEncryptedField("color4", LoadText("c1_color4"));
					AddEncryptedField("rategame", LoginText("rategame"));
					AddEncryptedField("pirata", LoginText("pirata"));
					AddEncryptedField("version", VersionText());
					AddTexture("cartexture1", "mural1_1");
					AddEncryptedField("carnum", hb.ToString());
					AddEncryptedField("color1", LoadText("c1_color1"));
					AddEncryptedField("color5", LoadText("c1_color5"));
					AddEncryptedBytes("thumb", hc);
					AddEncryptedField("plaque", LoadText("c1_plaque"));
					AddEncryptedField("color6", LoadText("c1_color6"));
					AddEncryptedField("carname", LoadText("name"));
					AddEncryptedField("carmodel", LoadText("c1_carmodel"));
					AddEncryptedField("carclass", LoadText("c1_carclass"));
					AddEncryptedField("carupgrades", gy);
					AddEncryptedField("carcolors", gz);
					AddEncryptedField("carid", LoadText("c1_carid"));
					AddEncryptedField("color7", LoadText("c1_color7"));
					AddEncryptedField("username", LoginText("username"));
					AddTexture("cartexture2", "mural2_1");
				}
				ha = new WWW(gv, gw);
				return Yield(2, he.StartCoroutine_Auto(he.WaitForWWW(ha, 300f)));
			}

			private void AddEncryptedField(string key, string value)
			{
				gw.AddField(he.encryptString(key, 0), he.encryptString(value, 0));
			}

			private void AddEncryptedBytes(string key, object data)
			{
				string encryptedKey = he.encryptString(key, 0);
				if (!(data is byte[])) data = RuntimeServices.Coerce(data, typeof(byte[]));
				gw.AddBinaryData(encryptedKey, (byte[])data);
			}

			private void AddTexture(string key, string textureName)
			{
				if (functions.wwwtextures.ContainsKey(textureName)) gw.AddBinaryData(he.encryptString(key, 0), functions.wwwtextures[textureName].EncodeToPNG());
			}

			private static string LoadText(string key)
			{
				return Globals.loaddata[key].ToString();
			}

			private static string LoginText(string key)
			{
				return Globals.logindata[key].ToString();
			}

			private static string VersionText()
			{
				object version = Globals.version;
				if (!(version is string)) version = RuntimeServices.Coerce(version, typeof(string));
				return (string)version;
			}
		}
	}

	[Serializable]
	internal sealed class SaveScoreGenerator : Boo.Lang.GenericGenerator<object>
	{
		internal object user;

		internal object carname;

		internal object password;

		internal object email;

		internal object newfield;

		internal functions self;

		public SaveScoreGenerator(object user, object carname, object password, object email, object newfield, functions self_)
		{
			this.user = user;
			this.carname = carname;
			this.password = password;
			this.email = email;
			this.newfield = newfield;
			self = self_;
		}

		public override IEnumerator<object> GetEnumerator()
		{
			return new SaveScoreGenerator.SaveScoreEnumerator(user, carname, password, email, newfield, self);
		}

		[Serializable]
		internal sealed partial class SaveScoreEnumerator : Boo.Lang.GenericGeneratorEnumerator<object>, IEnumerator
		{
			internal string hl;

			internal WWWForm hm;

			internal int hn;

			internal string ho;

			internal string hp;

			internal string hq;

			internal string hr;

			internal int hs;

			internal int ht;

			internal WWW hu;

			internal string[] hv;

			internal string[] hw;

			internal string hx;

			internal WWW hy;

			internal object hz;

			internal object ia;

			internal object ib;

			internal object ic;

			internal object id;

			internal functions ie;

			public SaveScoreEnumerator(object user, object carname, object password, object email, object newfield, functions self_)
			{
				hz = user;
				ia = carname;
				ib = password;
				ic = email;
				id = newfield;
				ie = self_;
			}
		}
	}

	[Serializable]
	internal sealed partial class PullUsersGenerator : Boo.Lang.GenericGenerator<Coroutine>
	{
		internal functions ig;

		public PullUsersGenerator(functions self_)
		{
			ig = self_;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return new PullUsersGenerator.PullUsersEnumerator(ig);
		}

		[Serializable]
		internal sealed partial class PullUsersEnumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, IEnumerator
		{
			internal string ih;

			internal WWWForm ii;

			internal WWW ij;

			internal string[] ik;

			internal string[] il;

			internal string im;

			internal WWW io;

			internal functions ip;

			public PullUsersEnumerator(functions self_)
			{
				ip = self_;
			}
		}
	}
}
