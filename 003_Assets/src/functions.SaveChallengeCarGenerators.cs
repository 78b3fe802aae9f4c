/*
 * Uploads the player's current challenge car to a server as a Unity coroutine, then, if the upload
 * succeeds, records the car in the user save data and starts a challenge refresh. The enumerator's
 * MoveNext is a resumable state machine. On the first call it picks a URL by platform and fills a
 * WWWForm with encrypted keys and values from Globals.loaddata and Globals.logindata, plus the
 * thumbnail bytes. It then yields on WaitForWWW with a 60-second limit, and the next call reads
 * the response. The Big generator and its enumerator only capture car, thumb, image and owner and
 * hand them on.
 */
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
			/// <summary>
			/// The fields below are kept on the enumerator rather than as locals because MoveNext
			/// returns between states; www in particular must survive from the request step to the
			/// response step.
			/// </summary>
			internal string url;
			internal WWWForm form;
			/// <summary>
			/// Random pick in 0..99 that chooses one of four field orders, each covering 25 values.
			/// </summary>
			internal int fieldOrder;
			internal string carupgrades;
			internal string carcolors;
			internal WWW www;
			/// <summary>
			/// Car number, sent and stored through ToString, so any object with a meaningful
			/// ToString works here.
			/// </summary>
			internal object car;
			/// <summary>
			/// Must hold a byte[], because every branch casts it that way for AddBinaryData and an
			/// invalid cast would throw inside the coroutine.
			/// </summary>
			internal object thumb;
			/// <summary>
			/// The functions component that supplies encryptString, StartCoroutine, WaitForWWW,
			/// getchallenges and the SaveGame component.
			/// </summary>
			internal functions self;
			/// <summary>
			/// The default state builds and sends the request, state 2 handles the reply, and state
			/// 1 only returns false, so any call after the response step ends iteration.
			/// </summary>
			public override bool MoveNext()
			{
				bool result;
				switch (_state)
				{
					default:
					{
						// Runs before the form is built and again after the reply is handled, so
						// unused assets are released on both sides of the upload.
						Resources.UnloadUnusedAssets();
						url = string.Empty;
						// The iPhone player posts to the ios endpoint, and every other platform
						// posts to the ouya endpoint on the same Globals.domain.
						if (Application.platform == RuntimePlatform.IPhonePlayer)
						{
							url = RuntimeServices.op_Addition(RuntimeServices.op_Addition("https://", Globals.domain), "/mobile/ios/savechallengecar.php");
						}
						else
						{
							url = RuntimeServices.op_Addition(RuntimeServices.op_Addition("https://", Globals.domain), "/mobile/ouya/savechallengecar.php");
						}
						form = new WWWForm();
						// This plain, unencrypted marker is always the first field, whatever order
						// is chosen below.
						form.AddField("savechallengecar", "1");
						// Random.Range with int arguments excludes the upper bound, so the value
						// is 0 to 99. For example, 30 falls in the second branch and 80 in the
						// last.
						fieldOrder = Random.Range(0, 100);
						// The car upgrade and colour strings pass through encryptString twice:
						// once here with mode 1, then again with mode 0 when they are added to the
						// form.
						carupgrades = self.encryptString(Globals.loaddata["c1_carupgrades"].ToString(), 1);
						carcolors = self.encryptString(Globals.loaddata["c1_carcolors"].ToString(), 1);
						// All four branches add the same 23 entries (22 text fields plus the thumb
						// bytes) and differ only in order. A new field must therefore be added to
						// every branch, or some uploads will lack it.
						if (fieldOrder < 25)
						{
							// Each key name and each value goes through encryptString with mode 0,
							// so the server sees only encrypted names and values.
							form.AddBinaryData(self.encryptString("thumb", 0), (byte[])thumb);
							form.AddField(self.encryptString("username", 0), self.encryptString(Globals.logindata["username"].ToString(), 0));
							form.AddField(self.encryptString("password", 0), self.encryptString(Globals.logindata["password"].ToString(), 0));
							form.AddField(self.encryptString("version", 0), self.encryptString((string)Globals.version, 0));
							form.AddField(self.encryptString("carnum", 0), self.encryptString(car.ToString(), 0));
							form.AddField(self.encryptString("carname", 0), self.encryptString(Globals.loaddata["name"].ToString(), 0));
							form.AddField(self.encryptString("carmodel", 0), self.encryptString(Globals.loaddata["c1_carmodel"].ToString(), 0));
							form.AddField(self.encryptString("carid", 0), self.encryptString(Globals.loaddata["c1_carid"].ToString(), 0));
							form.AddField(self.encryptString("carclass", 0), self.encryptString(Globals.loaddata["c1_carclass"].ToString(), 0));
							form.AddField(self.encryptString("carupgrades", 0), self.encryptString(carupgrades.ToString(), 0));
							form.AddField(self.encryptString("rategame", 0), self.encryptString(Globals.logindata["rategame"].ToString(), 0));
							form.AddField(self.encryptString("pirata", 0), self.encryptString(Globals.logindata["pirata"].ToString(), 0));
							form.AddField(self.encryptString("carcolors", 0), self.encryptString(carcolors.ToString(), 0));
							form.AddField(self.encryptString("color1", 0), self.encryptString(Globals.loaddata["c1_color1"].ToString(), 0));
							form.AddField(self.encryptString("color2", 0), self.encryptString(Globals.loaddata["c1_color2"].ToString(), 0));
							form.AddField(self.encryptString("color3", 0), self.encryptString(Globals.loaddata["c1_color3"].ToString(), 0));
							form.AddField(self.encryptString("color4", 0), self.encryptString(Globals.loaddata["c1_color4"].ToString(), 0));
							form.AddField(self.encryptString("color5", 0), self.encryptString(Globals.loaddata["c1_color5"].ToString(), 0));
							form.AddField(self.encryptString("color6", 0), self.encryptString(Globals.loaddata["c1_color6"].ToString(), 0));
							form.AddField(self.encryptString("color7", 0), self.encryptString(Globals.loaddata["c1_color7"].ToString(), 0));
							form.AddField(self.encryptString("cartexture1", 0), self.encryptString(Globals.loaddata["c1_cartexture1"].ToString(), 0));
							form.AddField(self.encryptString("cartexture2", 0), self.encryptString(Globals.loaddata["c1_cartexture2"].ToString(), 0));
							form.AddField(self.encryptString("plaque", 0), self.encryptString(Globals.loaddata["c1_plaque"].ToString(), 0));
						}
						else if (fieldOrder < 50)
						{
							form.AddField(self.encryptString("username", 0), self.encryptString(Globals.logindata["username"].ToString(), 0));
							form.AddField(self.encryptString("color1", 0), self.encryptString(Globals.loaddata["c1_color1"].ToString(), 0));
							form.AddField(self.encryptString("color2", 0), self.encryptString(Globals.loaddata["c1_color2"].ToString(), 0));
							form.AddField(self.encryptString("version", 0), self.encryptString((string)Globals.version, 0));
							form.AddField(self.encryptString("rategame", 0), self.encryptString(Globals.logindata["rategame"].ToString(), 0));
							form.AddField(self.encryptString("pirata", 0), self.encryptString(Globals.logindata["pirata"].ToString(), 0));
							form.AddField(self.encryptString("color3", 0), self.encryptString(Globals.loaddata["c1_color3"].ToString(), 0));
							form.AddField(self.encryptString("color4", 0), self.encryptString(Globals.loaddata["c1_color4"].ToString(), 0));
							form.AddField(self.encryptString("cartexture1", 0), self.encryptString(Globals.loaddata["c1_cartexture1"].ToString(), 0));
							form.AddField(self.encryptString("carnum", 0), self.encryptString(car.ToString(), 0));
							form.AddBinaryData(self.encryptString("thumb", 0), (byte[])thumb);
							form.AddField(self.encryptString("carname", 0), self.encryptString(Globals.loaddata["name"].ToString(), 0));
							form.AddField(self.encryptString("color6", 0), self.encryptString(Globals.loaddata["c1_color6"].ToString(), 0));
							form.AddField(self.encryptString("carid", 0), self.encryptString(Globals.loaddata["c1_carid"].ToString(), 0));
							form.AddField(self.encryptString("carmodel", 0), self.encryptString(Globals.loaddata["c1_carmodel"].ToString(), 0));
							form.AddField(self.encryptString("carclass", 0), self.encryptString(Globals.loaddata["c1_carclass"].ToString(), 0));
							form.AddField(self.encryptString("password", 0), self.encryptString(Globals.logindata["password"].ToString(), 0));
							form.AddField(self.encryptString("color5", 0), self.encryptString(Globals.loaddata["c1_color5"].ToString(), 0));
							form.AddField(self.encryptString("carupgrades", 0), self.encryptString(carupgrades.ToString(), 0));
							form.AddField(self.encryptString("carcolors", 0), self.encryptString(carcolors.ToString(), 0));
							form.AddField(self.encryptString("color7", 0), self.encryptString(Globals.loaddata["c1_color7"].ToString(), 0));
							form.AddField(self.encryptString("cartexture2", 0), self.encryptString(Globals.loaddata["c1_cartexture2"].ToString(), 0));
							form.AddField(self.encryptString("plaque", 0), self.encryptString(Globals.loaddata["c1_plaque"].ToString(), 0));
						}
						else if (fieldOrder < 75)
						{
							form.AddField(self.encryptString("carcolors", 0), self.encryptString(carcolors.ToString(), 0));
							form.AddField(self.encryptString("color1", 0), self.encryptString(Globals.loaddata["c1_color1"].ToString(), 0));
							form.AddField(self.encryptString("color5", 0), self.encryptString(Globals.loaddata["c1_color5"].ToString(), 0));
							form.AddField(self.encryptString("cartexture1", 0), self.encryptString(Globals.loaddata["c1_cartexture1"].ToString(), 0));
							form.AddField(self.encryptString("carupgrades", 0), self.encryptString(carupgrades.ToString(), 0));
							form.AddField(self.encryptString("cartexture2", 0), self.encryptString(Globals.loaddata["c1_cartexture2"].ToString(), 0));
							form.AddField(self.encryptString("plaque", 0), self.encryptString(Globals.loaddata["c1_plaque"].ToString(), 0));
							form.AddField(self.encryptString("color2", 0), self.encryptString(Globals.loaddata["c1_color2"].ToString(), 0));
							form.AddField(self.encryptString("rategame", 0), self.encryptString(Globals.logindata["rategame"].ToString(), 0));
							form.AddField(self.encryptString("pirata", 0), self.encryptString(Globals.logindata["pirata"].ToString(), 0));
							form.AddField(self.encryptString("color3", 0), self.encryptString(Globals.loaddata["c1_color3"].ToString(), 0));
							form.AddField(self.encryptString("color7", 0), self.encryptString(Globals.loaddata["c1_color7"].ToString(), 0));
							form.AddField(self.encryptString("carid", 0), self.encryptString(Globals.loaddata["c1_carid"].ToString(), 0));
							form.AddField(self.encryptString("color4", 0), self.encryptString(Globals.loaddata["c1_color4"].ToString(), 0));
							form.AddBinaryData(self.encryptString("thumb", 0), (byte[])thumb);
							form.AddField(self.encryptString("carmodel", 0), self.encryptString(Globals.loaddata["c1_carmodel"].ToString(), 0));
							form.AddField(self.encryptString("color6", 0), self.encryptString(Globals.loaddata["c1_color6"].ToString(), 0));
							form.AddField(self.encryptString("carclass", 0), self.encryptString(Globals.loaddata["c1_carclass"].ToString(), 0));
							form.AddField(self.encryptString("version", 0), self.encryptString((string)Globals.version, 0));
							form.AddField(self.encryptString("carname", 0), self.encryptString(Globals.loaddata["name"].ToString(), 0));
							form.AddField(self.encryptString("carnum", 0), self.encryptString(car.ToString(), 0));
							form.AddField(self.encryptString("password", 0), self.encryptString(Globals.logindata["password"].ToString(), 0));
							form.AddField(self.encryptString("username", 0), self.encryptString(Globals.logindata["username"].ToString(), 0));
						}
						else
						{
							form.AddField(self.encryptString("password", 0), self.encryptString(Globals.logindata["password"].ToString(), 0));
							form.AddField(self.encryptString("color2", 0), self.encryptString(Globals.loaddata["c1_color2"].ToString(), 0));
							form.AddField(self.encryptString("color3", 0), self.encryptString(Globals.loaddata["c1_color3"].ToString(), 0));
							form.AddField(self.encryptString("color4", 0), self.encryptString(Globals.loaddata["c1_color4"].ToString(), 0));
							form.AddField(self.encryptString("version", 0), self.encryptString((string)Globals.version, 0));
							form.AddField(self.encryptString("rategame", 0), self.encryptString(Globals.logindata["rategame"].ToString(), 0));
							form.AddField(self.encryptString("pirata", 0), self.encryptString(Globals.logindata["pirata"].ToString(), 0));
							form.AddField(self.encryptString("cartexture1", 0), self.encryptString(Globals.loaddata["c1_cartexture1"].ToString(), 0));
							form.AddField(self.encryptString("carnum", 0), self.encryptString(car.ToString(), 0));
							form.AddField(self.encryptString("color1", 0), self.encryptString(Globals.loaddata["c1_color1"].ToString(), 0));
							form.AddField(self.encryptString("color5", 0), self.encryptString(Globals.loaddata["c1_color5"].ToString(), 0));
							form.AddBinaryData(self.encryptString("thumb", 0), (byte[])thumb);
							form.AddField(self.encryptString("plaque", 0), self.encryptString(Globals.loaddata["c1_plaque"].ToString(), 0));
							form.AddField(self.encryptString("color6", 0), self.encryptString(Globals.loaddata["c1_color6"].ToString(), 0));
							form.AddField(self.encryptString("carname", 0), self.encryptString(Globals.loaddata["name"].ToString(), 0));
							form.AddField(self.encryptString("carmodel", 0), self.encryptString(Globals.loaddata["c1_carmodel"].ToString(), 0));
							form.AddField(self.encryptString("carclass", 0), self.encryptString(Globals.loaddata["c1_carclass"].ToString(), 0));
							form.AddField(self.encryptString("carupgrades", 0), self.encryptString(carupgrades.ToString(), 0));
							form.AddField(self.encryptString("carcolors", 0), self.encryptString(carcolors.ToString(), 0));
							form.AddField(self.encryptString("carid", 0), self.encryptString(Globals.loaddata["c1_carid"].ToString(), 0));
							form.AddField(self.encryptString("color7", 0), self.encryptString(Globals.loaddata["c1_color7"].ToString(), 0));
							form.AddField(self.encryptString("username", 0), self.encryptString(Globals.logindata["username"].ToString(), 0));
							form.AddField(self.encryptString("cartexture2", 0), self.encryptString(Globals.loaddata["c1_cartexture2"].ToString(), 0));
						}
						// Creating the WWW object starts the POST right away. The form must be
						// complete before this line.
						www = new WWW(url, form);
						// Hands Unity the WaitForWWW coroutine as the current value and moves to
						// state 2, so the next MoveNext runs after that wait finishes, with or
						// without a reply within 60 seconds.
						result = Yield(2, self.StartCoroutine(self.WaitForWWW(www, 60f)));
						break;
					}
					// The request counts as saved only if there is no error, the request is done,
					// and the body contains "Saved". Each other outcome prints the body and sets
					// the same message and Globals.started value.
					case 2:
					{
						if (string.IsNullOrEmpty(www.error))
						{
							// An empty error with isDone still false means WaitForWWW returned
							// before the response arrived, so this case is handled as a failure.
							if (!www.isDone)
							{
								print(www.text);
								Globals.message = "Timed out.";
								Globals.started = 93.4f;
							}
							else if (!www.text.Contains("Saved"))
							{
								print(www.text);
								Globals.message = "Timed out.";
								Globals.started = 93.4f;
							}
							else
							{
								// The car's class picks the slot. Class "1" updates spcar and any
								// other class updates dpcar, in both the save object and logindata
								// so they agree.
								if (Globals.loaddata["c1_carclass"].ToString() == "1")
								{
									Globals.usersavedata.spcar = car.ToString();
									Globals.logindata["spcar"] = car.ToString();
								}
								else
								{
									Globals.usersavedata.dpcar = car.ToString();
									Globals.logindata["dpcar"] = car.ToString();
								}
								// The user save is written to User.xml before the challenge list
								// is requested again.
								self.GetComponent<SaveGame>().Save("User.xml", Globals.usersavedata);
								// getchallenges is started as a separate coroutine and is not
								// waited on, so this enumerator finishes while the refresh may
								// still be running.
								self.StartCoroutine(self.getchallenges(Globals.logindata["username"], Globals.carsavedata.name, Globals.logindata["password"], Globals.logindata["email"], 0));
							}
						}
						else
						{
							print(www.text);
							Globals.message = "Timed out.";
							Globals.started = 93.4f;
						}
						Resources.UnloadUnusedAssets();
						// Moves to state 1 so a later MoveNext call returns false. Returning false
						// here also ends iteration at once.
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
		/// <summary>
		/// Stored as object and passed on unchanged to each enumerator.
		/// </summary>
		internal object car;

		internal object thumb;

		/// <summary>
		/// Captured and passed to the enumerator together with car and thumb.
		/// </summary>
		internal object image;

		/// <summary>
		/// The functions component that the enumerator receives as its self.
		/// </summary>
		internal functions owner;

		/// <summary>
		/// Only stores the arguments. No request is made until an enumerator is created and
		/// advanced.
		/// </summary>
		public SaveChallengeCarBigGenerator(object car, object thumb, object image, functions self_)
		{
			this.car = car;
			this.thumb = thumb;
			this.image = image;
			owner = self_;
		}

		/// <summary>
		/// Each call returns a new enumerator with its own state, built from the values captured by
		/// the constructor.
		/// </summary>
		public override System.Collections.Generic.IEnumerator<Coroutine> GetEnumerator()
		{
			return new SaveChallengeCarBigGenerator.SaveChallengeCarBigEnumerator(car, thumb, image, owner);
		}

		[System.Serializable]
		internal sealed partial class SaveChallengeCarBigEnumerator : GenericGeneratorEnumerator<Coroutine>, System.Collections.IEnumerator
		{
			/// <summary>
			/// These fields have the same roles as the matching fields of
			/// SaveChallengeCarEnumerator and keep per-request state between MoveNext calls.
			/// </summary>
			internal string url;

			internal WWWForm form;

			internal int fieldOrder;

			internal string carupgrades;

			internal string carcolors;

			internal WWW www;

			internal object car;

			internal object thumb;

			/// <summary>
			/// The extra image value is what sets this enumerator apart from
			/// SaveChallengeCarEnumerator's inputs.
			/// </summary>
			internal object image;

			internal functions self;

			/// <summary>
			/// Copies the generator's captured values. The request fields above start at their
			/// defaults until a state fills them.
			/// </summary>
			public SaveChallengeCarBigEnumerator(object car, object thumb, object image, functions self_)
			{
				this.car = car;
				this.thumb = thumb;
				this.image = image;
				self = self_;
			}
		}
	}
}
