/*
 * Builds an upload of one challenge car's data and sends it to the game server as a Unity
 * coroutine. It also declares the generator types for score saving and user pulling, which carry
 * their arguments and a functions instance into a fresh enumerator for each run. In the car
 * upload, MoveNext picks an endpoint by platform and fills a WWWForm whose keys and text values
 * pass through encryptString. It then starts a WWW POST and yields self.WaitForWWW on it. Field
 * values come from the shared Globals.loaddata, Globals.logindata and Globals.version, and car
 * textures come from functions.wwwtextures.
 */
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
			/// <summary>
			/// Runs as a state machine. State 0 (the default case) builds and sends the request,
			/// then returns Yield(2, ...) so the caller waits on the WaitForWWW coroutine. On the
			/// next call, state 2 calls YieldDefault(1) and returns false, which ends the run. Any
			/// later call in state 1 returns false at once.
			/// </summary>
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

				url = string.Empty;
				// Only IPhonePlayer uses the ios path; every other platform, the editor included,
				// posts to the ouya path on the same Globals.domain.
				if (Application.platform == RuntimePlatform.IPhonePlayer) url = RuntimeServices.op_Addition(RuntimeServices.op_Addition("https://", Globals.domain), "/mobile/ios/savechallengecarBIG.php"); else url = RuntimeServices.op_Addition(RuntimeServices.op_Addition("https://", Globals.domain), "/mobile/ouya/savechallengecarBIG.php");
				form = new WWWForm();
				// This marker is the one field added with a plain key and value.
				form.AddField("savechallengecar", "1");
				// Range with int arguments excludes the maximum, so fieldOrder is 0 to 99 and each
				// of the four branches below gets 25 values; for example, 60 falls in the third
				// branch. All four branches add the same 24 fields after the marker and differ
				// only in their order.
				fieldOrder = UnityEngine.Random.Range(0, 100);
				// carupgrades and carcolors are encrypted here with second argument 1 and again
				// inside AddEncryptedField with 0, so their values pass through encryptString
				// twice while other text values pass once.
				carupgrades = self.encryptString(LoadText("c1_carupgrades"), 1);
				carcolors = self.encryptString(LoadText("c1_carcolors"), 1);
				if (fieldOrder < 25)
				{
					AddEncryptedBytes("thumb", thumb);
					AddEncryptedBytes("image", image);
					AddEncryptedField("username", LoginText("username"));
					AddEncryptedField("password", LoginText("password"));
					AddEncryptedField("version", VersionText());
					AddEncryptedField("carnum", car.ToString());
					AddEncryptedField("carname", LoadText("name"));
					AddEncryptedField("carmodel", LoadText("c1_carmodel"));
					AddEncryptedField("carid", LoadText("c1_carid"));
					AddEncryptedField("carclass", LoadText("c1_carclass"));
					AddEncryptedField("carupgrades", carupgrades);
					AddEncryptedField("carcolors", carcolors);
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
				else if (fieldOrder < 50)
				{
					AddEncryptedField("username", LoginText("username"));
					AddEncryptedField("color1", LoadText("c1_color1"));
					AddEncryptedField("color2", LoadText("c1_color2"));
					AddEncryptedBytes("image", image);
					AddEncryptedField("version", VersionText());
					AddEncryptedField("color3", LoadText("c1_color3"));
					AddEncryptedField("color4", LoadText("c1_color4"));
					AddEncryptedField("rategame", LoginText("rategame"));
					AddEncryptedField("pirata", LoginText("pirata"));
					AddTexture("cartexture1", "mural1_1");
					AddEncryptedField("carnum", car.ToString());
					AddEncryptedBytes("thumb", thumb);
					AddEncryptedField("carname", LoadText("name"));
					AddEncryptedField("color6", LoadText("c1_color6"));
					AddEncryptedField("carid", LoadText("c1_carid"));
					AddEncryptedField("carmodel", LoadText("c1_carmodel"));
					AddEncryptedField("carclass", LoadText("c1_carclass"));
					AddEncryptedField("password", LoginText("password"));
					AddEncryptedField("color5", LoadText("c1_color5"));
					AddEncryptedField("carupgrades", carupgrades);
					AddEncryptedField("carcolors", carcolors);
					AddEncryptedField("color7", LoadText("c1_color7"));
					AddTexture("cartexture2", "mural2_1");
					AddEncryptedField("plaque", LoadText("c1_plaque"));
				}
				else if (fieldOrder < 75)
				{
					AddEncryptedField("carcolors", carcolors);
					AddEncryptedField("color1", LoadText("c1_color1"));
					AddEncryptedField("color5", LoadText("c1_color5"));
					AddTexture("cartexture1", "mural1_1");
					AddEncryptedField("carupgrades", carupgrades);
					AddTexture("cartexture2", "mural2_1");
					AddEncryptedField("plaque", LoadText("c1_plaque"));
					AddEncryptedField("color2", LoadText("c1_color2"));
					AddEncryptedField("color3", LoadText("c1_color3"));
					AddEncryptedField("rategame", LoginText("rategame"));
					AddEncryptedField("pirata", LoginText("pirata"));
					AddEncryptedField("color7", LoadText("c1_color7"));
					AddEncryptedField("carid", LoadText("c1_carid"));
					AddEncryptedField("color4", LoadText("c1_color4"));
					AddEncryptedBytes("thumb", thumb);
					AddEncryptedField("carmodel", LoadText("c1_carmodel"));
					AddEncryptedField("color6", LoadText("c1_color6"));
					AddEncryptedField("carclass", LoadText("c1_carclass"));
					AddEncryptedField("version", VersionText());
					AddEncryptedField("carname", LoadText("name"));
					AddEncryptedField("carnum", car.ToString());
					AddEncryptedField("password", LoginText("password"));
					AddEncryptedField("username", LoginText("username"));
					AddEncryptedBytes("image", image);
				}
				else
				{
					AddEncryptedField("password", LoginText("password"));
					AddEncryptedBytes("image", image);
					AddEncryptedField("color2", LoadText("c1_color2"));
					AddEncryptedField("color3", LoadText("c1_color3"));
					AddEncryptedField("color4", LoadText("c1_color4"));
					AddEncryptedField("rategame", LoginText("rategame"));
					AddEncryptedField("pirata", LoginText("pirata"));
					AddEncryptedField("version", VersionText());
					AddTexture("cartexture1", "mural1_1");
					AddEncryptedField("carnum", car.ToString());
					AddEncryptedField("color1", LoadText("c1_color1"));
					AddEncryptedField("color5", LoadText("c1_color5"));
					AddEncryptedBytes("thumb", thumb);
					AddEncryptedField("plaque", LoadText("c1_plaque"));
					AddEncryptedField("color6", LoadText("c1_color6"));
					AddEncryptedField("carname", LoadText("name"));
					AddEncryptedField("carmodel", LoadText("c1_carmodel"));
					AddEncryptedField("carclass", LoadText("c1_carclass"));
					AddEncryptedField("carupgrades", carupgrades);
					AddEncryptedField("carcolors", carcolors);
					AddEncryptedField("carid", LoadText("c1_carid"));
					AddEncryptedField("color7", LoadText("c1_color7"));
					AddEncryptedField("username", LoginText("username"));
					AddTexture("cartexture2", "mural2_1");
				}
				// The request is created only after one of the four branches has filled the form.
				www = new WWW(url, form);
				// StartCoroutine_Auto runs WaitForWWW on the functions instance with www and 300f.
				// Yielding its Coroutine makes Unity resume this enumerator in state 2 only after
				// that coroutine finishes.
				return Yield(2, self.StartCoroutine_Auto(self.WaitForWWW(www, 300f)));
			}

			/// <summary>
			/// Both the key and the value go through encryptString with second argument 0.
			/// </summary>
			private void AddEncryptedField(string key, string value)
			{
				form.AddField(self.encryptString(key, 0), self.encryptString(value, 0));
			}

			/// <summary>
			/// Only the key is encrypted; the bytes are sent unchanged. A thumb or image value that
			/// is not already byte[] is first converted by Boo's RuntimeServices.Coerce.
			/// </summary>
			private void AddEncryptedBytes(string key, object data)
			{
				string encryptedKey = self.encryptString(key, 0);
				if (!(data is byte[])) data = RuntimeServices.Coerce(data, typeof(byte[]));
				form.AddBinaryData(encryptedKey, (byte[])data);
			}

			private void AddTexture(string key, string textureName)
			{
				// A texture missing from wwwtextures is skipped without error, so the upload then
				// lacks that field. A texture that is present is PNG-encoded when the form is
				// built.
				if (functions.wwwtextures.ContainsKey(textureName)) form.AddBinaryData(self.encryptString(key, 0), functions.wwwtextures[textureName].EncodeToPNG());
			}

			private static string LoadText(string key)
			{
				// ToString is called on the stored entry, so each key read here needs a non-null
				// value in Globals.loaddata.
				return Globals.loaddata[key].ToString();
			}

			private static string LoginText(string key)
			{
				// Same rule as LoadText: each key read needs a non-null entry in
				// Globals.logindata.
				return Globals.logindata[key].ToString();
			}

			private static string VersionText()
			{
				object version = Globals.version;
				// A non-string Globals.version is coerced through Boo's RuntimeServices before the
				// cast, so any value type can be sent as text.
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

		/// <summary>
		/// Stores the arguments so that every GetEnumerator call can copy them into a fresh
		/// enumerator.
		/// </summary>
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
			// A new enumerator per call means each enumeration starts from its own state with the
			// same five arguments and functions instance.
			return new SaveScoreGenerator.SaveScoreEnumerator(user, carname, password, email, newfield, self);
		}

		[Serializable]
		internal sealed partial class SaveScoreEnumerator : Boo.Lang.GenericGeneratorEnumerator<object>, IEnumerator
		{
			internal string hl;

			internal WWWForm form;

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

			internal object user;

			internal object carname;

			internal object password;

			internal object email;

			internal object newfield;

			internal functions self;

			/// <summary>
			/// Receives its values from SaveScoreGenerator.GetEnumerator; the fields not set here
			/// start at their defaults for each run.
			/// </summary>
			public SaveScoreEnumerator(object user, object carname, object password, object email, object newfield, functions self_)
			{
				this.user = user;
				this.carname = carname;
				this.password = password;
				this.email = email;
				this.newfield = newfield;
				self = self_;
			}
		}
	}

	[Serializable]
	internal sealed partial class PullUsersGenerator : Boo.Lang.GenericGenerator<Coroutine>
	{
		internal functions self;

		public PullUsersGenerator(functions self_)
		{
			self = self_;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			// As in SaveScoreGenerator, each enumeration gets a fresh enumerator that shares only
			// the functions instance.
			return new PullUsersGenerator.PullUsersEnumerator(self);
		}

		[Serializable]
		internal sealed partial class PullUsersEnumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, IEnumerator
		{
			internal string url;

			internal WWWForm form;

			internal WWW www;

			internal string[] pairs;

			internal string[] pair;

			internal string iconUrl;

			internal WWW iconDownload;

			internal functions self;

			/// <summary>
			/// self is the only input; url, form, www, pairs, pair, iconUrl and iconDownload start
			/// unset for each new enumerator.
			/// </summary>
			public PullUsersEnumerator(functions self_)
			{
				self = self_;
			}
		}
	}
}
