/*
 * Bundles the game's helper routines for per-slot saved data, screenshots, a reversible digit
 * encoding, id and name lookups, and server requests, all through the static Globals state and the
 * SaveGame and guiupdate components on the same object. cleartrialdata and checkcarnames walk car
 * slots 1 to 20 through SaveGame files named CarN.xml. encryptString turns text into three-digit
 * groups that decryptString or decryptSiteString reverse, depending on the offset used to encode.
 * UploadPNG and resetpassword are coroutines that drive the GUI by setting Globals.message,
 * Globals.started and guiupdate fields, so they must run through StartCoroutine.
 */
using Boo.Lang.Runtime;
using UnityScript.Lang;
using UnityEngine;
using System;
using System.IO;
using System.Xml.Serialization;
using System.Collections;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Security.Cryptography;

public partial class functions : MonoBehaviour
{
	/// <summary>
	/// Rewrites every car slot and the user file back to fixed defaults: the user name becomes
	/// "User1", and password and email become empty in both the save data and the login dictionary.
	/// </summary>
	public virtual void cleartrialdata()
	{
		// The save data and Globals.logindata are set in pairs so that code reading either one
		// sees the same reset values.
		Globals.usersavedata.username = "User1";
		Globals.logindata["username"] = Globals.usersavedata.username;
		Globals.usersavedata.password = String.Empty;
		Globals.logindata["password"] = Globals.usersavedata.password;
		Globals.usersavedata.email = String.Empty;
		Globals.logindata["email"] = Globals.usersavedata.email;
		i = 1;
		while (i <= 20)
		{
			// Globals.carnum is updated on each pass because it builds the file name and picks the
			// class field below; after the loop it is left at 20.
			Globals.carnum = i;
			// Each CarN.xml is loaded into Globals.carsavedata, edited there and saved back to the
			// same name, so slots 1 to 20 are handled one after another through that single shared
			// object.
			Globals.carsavedata = ((SaveGame) GetComponent(typeof(SaveGame))).Loadcar(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Car", Globals.carnum), ".xml"), Globals.carsavedata);
			Globals.carsavedata.c1_carcolors = decryptString(Globals.carsavedata.c1_carcolors);
			Globals.carsavedata.c1_carupgrades = decryptString(Globals.carsavedata.c1_carupgrades);
			// The decoded colour and upgrade strings from the two lines above are overwritten
			// here, so every slot gets the same constant defaults whatever it held before.
			Globals.carsavedata.c1_carcolors = "1222331312777766666";
			Globals.carsavedata.c1_color1 = "9999990";
			Globals.carsavedata.c1_color2 = "cccccc2";
			Globals.carsavedata.c1_color3 = "FFFFFF0";
			Globals.carsavedata.c1_color4 = "FFFFFF0";
			Globals.carsavedata.c1_color5 = "0000000";
			Globals.carsavedata.c1_color6 = "3737370";
			Globals.carsavedata.c1_color7 = "0000000";
			Globals.carsavedata.c1_cartexture1 = "http://www.blankassets.example/blank.png";
			Globals.carsavedata.c1_cartexture2 = "http://www.blankassets.example/blank.png";
			Globals.carsavedata.c1_carclass = "1";
			Globals.carsavedata.c1_carupgrades = "1111000000000000";
			// Each slot number sets only its own usersavedata field, so after the loop carclass_1
			// to carclass_20 are all "1". A slot number outside 1 to 20 would match no branch.
			if (RuntimeServices.EqualityOperator(Globals.carnum, 1))
			{
				Globals.usersavedata.carclass_1 = "1";
			}
			else
			{
				if (RuntimeServices.EqualityOperator(Globals.carnum, 2))
				{
					Globals.usersavedata.carclass_2 = "1";
				}
				else
				{
					if (RuntimeServices.EqualityOperator(Globals.carnum, 3))
					{
						Globals.usersavedata.carclass_3 = "1";
					}
					else
					{
						if (RuntimeServices.EqualityOperator(Globals.carnum, 4))
						{
							Globals.usersavedata.carclass_4 = "1";
						}
						else
						{
							if (RuntimeServices.EqualityOperator(Globals.carnum, 5))
							{
								Globals.usersavedata.carclass_5 = "1";
							}
							else
							{
								if (RuntimeServices.EqualityOperator(Globals.carnum, 6))
								{
									Globals.usersavedata.carclass_6 = "1";
								}
								else
								{
									if (RuntimeServices.EqualityOperator(Globals.carnum, 7))
									{
										Globals.usersavedata.carclass_7 = "1";
									}
									else
									{
										if (RuntimeServices.EqualityOperator(Globals.carnum, 8))
										{
											Globals.usersavedata.carclass_8 = "1";
										}
										else
										{
											if (RuntimeServices.EqualityOperator(Globals.carnum, 9))
											{
												Globals.usersavedata.carclass_9 = "1";
											}
											else
											{
												if (RuntimeServices.EqualityOperator(Globals.carnum, 10))
												{
													Globals.usersavedata.carclass_10 = "1";
												}
												else
												{
													if (RuntimeServices.EqualityOperator(Globals.carnum, 11))
													{
														Globals.usersavedata.carclass_11 = "1";
													}
													else
													{
														if (RuntimeServices.EqualityOperator(Globals.carnum, 12))
														{
															Globals.usersavedata.carclass_12 = "1";
														}
														else
														{
															if (RuntimeServices.EqualityOperator(Globals.carnum, 13))
															{
																Globals.usersavedata.carclass_13 = "1";
															}
															else
															{
																if (RuntimeServices.EqualityOperator(Globals.carnum, 14))
																{
																	Globals.usersavedata.carclass_14 = "1";
																}
																else
																{
																	if (RuntimeServices.EqualityOperator(Globals.carnum, 15))
																	{
																		Globals.usersavedata.carclass_15 = "1";
																	}
																	else
																	{
																		if (RuntimeServices.EqualityOperator(Globals.carnum, 16))
																		{
																			Globals.usersavedata.carclass_16 = "1";
																		}
																		else
																		{
																			if (RuntimeServices.EqualityOperator(Globals.carnum, 17))
																			{
																				Globals.usersavedata.carclass_17 = "1";
																			}
																			else
																			{
																				if (RuntimeServices.EqualityOperator(Globals.carnum, 18))
																				{
																					Globals.usersavedata.carclass_18 = "1";
																				}
																				else
																				{
																					if (RuntimeServices.EqualityOperator(Globals.carnum, 19))
																					{
																						Globals.usersavedata.carclass_19 = "1";
																					}
																					else
																					{
																						if (RuntimeServices.EqualityOperator(Globals.carnum, 20))
																						{
																							Globals.usersavedata.carclass_20 = "1";
																						}
																					}
																				}
																			}
																		}
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
			// These two fields are stored encoded with offset 36, the form that decryptString
			// reads back when a slot is loaded. For example, "1" (char code 49) is stored as
			// "085".
			Globals.carsavedata.c1_carcolors = encryptString(Globals.carsavedata.c1_carcolors, 1);
			Globals.carsavedata.c1_carupgrades = encryptString(Globals.carsavedata.c1_carupgrades, 1);
			((SaveGame) GetComponent(typeof(SaveGame))).Save(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Car", Globals.carnum), ".xml"), Globals.carsavedata);
			i++;
		}
		((SaveGame) GetComponent(typeof(SaveGame))).Save("User.xml", Globals.usersavedata);
	}
	/// <summary>
	/// Captures the screen twice, once full size and once as a 100 by 100 corner thumbnail, writes
	/// both as PNG files, then reloads every slot icon from disk into guiupdate.caricons.
	/// </summary>
	public IEnumerator UploadPNG()
	{
		MonoBehaviour.print(RuntimeServices.op_Addition("Starting UploadPNG ", Time.time));
		// The screen size is read before the first yield so that both captures use the same
		// dimensions even if the screen changes while the coroutine waits.
		int width = Screen.width;
		int height = Screen.height;
		// ReadPixels must run after rendering has finished, so the capture waits for the end of
		// the frame; reading earlier would copy an incomplete frame.
		yield return new WaitForEndOfFrame();
		((guiupdate) GetComponent(typeof(guiupdate))).shot1.Resize(width, height);
		((guiupdate) GetComponent(typeof(guiupdate))).shot1.ReadPixels(new Rect(0, 0, width, height), 0, 0);
		((Behaviour) GetComponent(typeof(guiupdate))).enabled = true;
		Globals.started = 93.1f;
		((guiupdate) GetComponent(typeof(guiupdate))).shot1.Apply();
		Texture2D imagetoencode = null;
		imagetoencode = ((guiupdate) GetComponent(typeof(guiupdate))).shot1;
		// The full-size bytes are encoded right away, before shot1 can be changed while the
		// coroutine waits on later frames.
		byte[] image = imagetoencode.EncodeToPNG();
		// screenshotstatus is set to 2 for the frame between the two captures and is cleared back
		// to 0 once the thumbnail is read.
		Globals.screenshotstatus = 2;
		((Behaviour) GetComponent(typeof(guiupdate))).enabled = true;
		yield return new WaitForEndOfFrame();
		((guiupdate) GetComponent(typeof(guiupdate))).shot2.Resize(100, 100);
		yield return new WaitForEndOfFrame();
		((guiupdate) GetComponent(typeof(guiupdate))).shot2.ReadPixels(new Rect(0, height - 100, 100, 100), 0, 0);
		Globals.screenshotstatus = 0;
		((guiupdate) GetComponent(typeof(guiupdate))).shot2.Apply();
		imagetoencode = ((guiupdate) GetComponent(typeof(guiupdate))).shot2;
		byte[] thumb = imagetoencode.EncodeToPNG();
		string pathtosave = String.Empty;
		// The full image path differs by platform, but the thumbnail always goes to
		// Globals.DataPath/<carnum>.png, the file the icon reload loop below reads back.
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			pathtosave = RuntimeServices.op_Addition(Application.dataPath, "/../../Documents/");
			// The full image is named <car name>_<carnum>_<0-999>.png. The random suffix keeps
			// most captures apart, but two captures that draw the same number will share a name
			// and the second replaces the first.
			File.WriteAllBytes(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(pathtosave, Globals.carsavedata.name), "_"), Globals.carnum), "_"), UnityEngine.Random.Range(0, 1000).ToString()), ".png"), image);
			File.WriteAllBytes(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(Globals.DataPath, "/"), Globals.carnum), ".png"), thumb);
		}
		else
		{
			if (Application.platform == RuntimePlatform.Android)
			{
				// Each level of the Android path is created in turn when it is missing. The image
				// is written only if the final folder exists afterwards, while the thumbnail is
				// written either way.
				if (!(Directory.Exists("/mnt")))
				{
					Directory.CreateDirectory("/mnt/");
				}
				if (!(Directory.Exists("/mnt/sdcard")))
				{
					Directory.CreateDirectory("/mnt/sdcard/");
				}
				if (!(Directory.Exists("/mnt/sdcard/DCIM")))
				{
					Directory.CreateDirectory("/mnt/sdcard/DCIM/");
				}
				if (!(Directory.Exists("/mnt/sdcard/DCIM/100MEDIA")))
				{
					Directory.CreateDirectory("/mnt/sdcard/DCIM/100MEDIA/");
				}
				if (Directory.Exists("/mnt/sdcard/DCIM/100MEDIA"))
				{
					pathtosave = "/mnt/sdcard/DCIM/100MEDIA/";
					File.WriteAllBytes(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(pathtosave, Globals.carsavedata.name), "_"), Globals.carnum), "_"), UnityEngine.Random.Range(0, 1000).ToString()), ".png"), image);
				}
				File.WriteAllBytes(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(Globals.DataPath, "/"), Globals.carnum), ".png"), thumb);
			}
			else
			{
				// On other platforms both files go into Globals.DataPath, next to the CarN.xml
				// saves.
				pathtosave = RuntimeServices.op_Addition(Globals.DataPath, "/");
				File.WriteAllBytes(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(pathtosave, Globals.carsavedata.name), "_"), Globals.carnum), "_"), UnityEngine.Random.Range(0, 1000).ToString()), ".png"), image);
				File.WriteAllBytes(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(Globals.DataPath, "/"), Globals.carnum), ".png"), thumb);
			}
		}
		int car;
		// A car counts as a challenge car when one is selected or when carnum matches the "spcar"
		// or "dpcar" login entry; only then are both PNGs handed to the two save coroutines.
		if (Globals.selectchallengecar != 0 || RuntimeServices.EqualityOperator(Globals.carnum.ToString(), Globals.logindata["spcar"]) || RuntimeServices.EqualityOperator(Globals.carnum.ToString(), Globals.logindata["dpcar"]))
		{
			StartCoroutine_Auto(savechallengecar(Globals.carnum, thumb, image));
			StartCoroutine_Auto(savechallengecarBIG(Globals.carnum, thumb, image));
			((Behaviour) GetComponent(typeof(guiupdate))).enabled = true;
			Globals.started = 93.1f;
			Globals.screenshot = 0;
			Globals.screenshotstatus = 0;
			Globals.selectchallengecar = 0;
			Globals.message = String.Empty;
			car = 1;
			while (car <= 20)
			{
				if (File.Exists(Path.Combine(Globals.DataPath, RuntimeServices.op_Addition(car, ".png"))))
				{
					WWW iconDownload = new WWW(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("file://", Globals.DataPath), "/"), car), ".png"));
					yield return iconDownload;
					((guiupdate) GetComponent(typeof(guiupdate))).caricons[RuntimeServices.op_Addition("car", car)] = iconDownload.texture;
				}
				car++;
			}
		}
		else
		{
			((Behaviour) GetComponent(typeof(guiupdate))).enabled = true;
			Globals.started = 93.1f;
			Globals.screenshot = 0;
			Globals.screenshotstatus = 0;
			Globals.selectchallengecar = 0;
			Globals.message = String.Empty;
			car = 1;
			while (car <= 20)
			{
				if (File.Exists(Path.Combine(Globals.DataPath, RuntimeServices.op_Addition(car, ".png"))))
				{
					WWW iconDownload = new WWW(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("file://", Globals.DataPath), "/"), car), ".png"));
					yield return iconDownload;
					((guiupdate) GetComponent(typeof(guiupdate))).caricons[RuntimeServices.op_Addition("car", car)] = iconDownload.texture;
				}
				car++;
			}
			// The challenge list is refreshed here only on the branch that did not start the save
			// coroutines, and it runs after the icons have reloaded.
			StartCoroutine_Auto(getchallenges(Globals.logindata["username"], Globals.carsavedata.name, Globals.logindata["password"], Globals.logindata["email"], 0));
		}
		((guiupdate) GetComponent(typeof(guiupdate))).controls = ((Texture2D) Resources.Load("controls"));
	}
	/// <summary>
	/// Returns the single uppercase hex digit for 0 to 15. Values above 15 become "F", so 20 gives
	/// "F", while negatives are not clamped and fall outside the digit string.
	/// </summary>
	public virtual string GetHex(int @decimal)
	{
		if (@decimal > 15)
		{
			@decimal = 15;
		}
		string hexDigits = "0123456789ABCDEF";
		return RuntimeServices.op_Addition(String.Empty, hexDigits[@decimal]);
	}
	public IEnumerator WaitForWWW(WWW www, float timeout)
	{
		// realtimeSinceStartup is used so the timeout counts real seconds even when Time.timeScale
		// is changed or zero.
		float waitUntil = Time.realtimeSinceStartup + timeout;
		while (Time.realtimeSinceStartup < waitUntil)
		{
			if (www.isDone)
			{
				yield break;
			}
			yield return null;
		}
	}
	/// <summary>
	/// Returns the MD5 digest as 32 lowercase hex characters, two per byte because of the "x2"
	/// format.
	/// </summary>
	public virtual string GetMD5HashString(string unhashed)
	{
		// ASCII encoding turns any non-ASCII character into '?', so different non-ASCII inputs can
		// hash the same.
		byte[] bytes = System.Text.Encoding.ASCII.GetBytes(unhashed);
		MD5 md5 = MD5.Create();
		byte[] hash = md5.ComputeHash(bytes);
		System.Text.StringBuilder hex = new System.Text.StringBuilder();
		for (int i = 0; i < hash.Length; i++)
		{
			hex.Append(hash[i].ToString("x2"));
		}
		return hex.ToString();
	}
	/// <summary>
	/// Encodes each character as its decimal char code plus an offset, padded to three digits, and
	/// joins the groups with no separator. localEncrypt 1 adds 36 to match decryptString, and any
	/// other value adds 82 to match decryptSiteString.
	/// </summary>
	public virtual string encryptString(string strToEncrypt, int localEncrypt)
	{
		char[] chars = (strToEncrypt ?? String.Empty).ToCharArray();
		string encoded = String.Empty;
		string digits = String.Empty;
		string result;
		// Null and empty input both give an empty string, and decryptString returns empty for
		// empty input, so the pair still round-trips here.
		if (strToEncrypt == null || strToEncrypt == String.Empty)
		{
			result = String.Empty;
		}
		else
		{
			for (int i = 0; i < chars.Length; i++)
			{
				// The code is padded to three digits and then parsed back, so the padding here
				// does not change the number; only the padding after the offset shapes the output.
				digits = Convert.ToInt32(chars[i]).ToString();
				if (digits.Length < 2)
				{
					digits = RuntimeServices.op_Addition("00", digits);
				}
				else
				{
					if (digits.Length < 3)
					{
						digits = RuntimeServices.op_Addition("0", digits);
					}
				}
				int code = int.Parse(digits);
				if (localEncrypt == 1)
				{
					code = code + 36;
				}
				else
				{
					code = code + 82;
				}
				// The sum is padded again so that every character fills exactly three digits. For
				// example, '0' (48) + 36 = 84 becomes "084", and 'A' (65) + 82 = 147. A code above
				// 999 would make four digits, which happens for char codes above 963 with offset
				// 36 or above 917 with offset 82, and this would break the three-digit split when
				// reading back.
				digits = code.ToString();
				if (digits.Length < 2)
				{
					digits = RuntimeServices.op_Addition("00", digits);
				}
				else
				{
					if (digits.Length < 3)
					{
						digits = RuntimeServices.op_Addition("0", digits);
					}
				}
				encoded = RuntimeServices.op_Addition(RuntimeServices.op_Addition(encoded, String.Empty), digits);
			}
			result = encoded.ToString();
		}
		return result;
	}
	/// <summary>
	/// Reverses encryptString with offset 36 by splitting the text into three-digit groups and
	/// subtracting 36 from each. For example, "101" becomes 65, which is 'A'.
	/// </summary>
	public virtual string decryptString(string strToDecrypt)
	{
		string decoded = String.Empty;
		string character = String.Empty;
		string result;
		if (strToDecrypt == null || strToDecrypt == String.Empty)
		{
			result = String.Empty;
		}
		else
		{
			string[] codes = splitString(strToDecrypt, 3);
			for (int i = 0; i < codes.Length; i++)
			{
				// A group that is not all digits makes int.Parse throw, and a value under 36 gives
				// a negative code that Convert.ToChar rejects.
				int code = int.Parse(codes[i]);
				code = code - 36;
				character = Convert.ToChar(code).ToString();
				decoded = RuntimeServices.op_Addition(RuntimeServices.op_Addition(decoded, String.Empty), character);
			}
			result = decoded.ToString();
		}
		return result;
	}
	/// <summary>
	/// Same as decryptString but subtracts 82, so it reverses encryptString when called with any
	/// localEncrypt other than 1. For example, "147" becomes 'A'.
	/// </summary>
	public virtual string decryptSiteString(string strToDecrypt)
	{
		string decoded = String.Empty;
		string character = String.Empty;
		string result;
		if (strToDecrypt == null || strToDecrypt == String.Empty)
		{
			result = String.Empty;
		}
		else
		{
			string[] codes = splitString(strToDecrypt, 3);
			for (int i = 0; i < codes.Length; i++)
			{
				int code = int.Parse(codes[i]);
				code = code - 82;
				character = Convert.ToChar(code).ToString();
				decoded = RuntimeServices.op_Addition(RuntimeServices.op_Addition(decoded, String.Empty), character);
			}
			result = decoded.ToString();
		}
		return result;
	}
	/// <summary>
	/// Cuts text into pieces for the decoders. charCount sets only how many pieces there are, while
	/// each piece is cut three characters wide, so the decoders pass 3.
	/// </summary>
	public virtual string[] splitString(string text, int charCount)
	{
		string[] result;
		if (text.Length == 0)
		{
			result = new string[0];
		}
		else
		{
			// Ceiling division without floating point: a length of 7 with charCount 3 gives (6 /
			// 3) + 1 = 3 pieces.
			int count = (text.Length - 1) / charCount + 1;
			string[] parts = new string[count];
			for (int i = 0; i < count - 1; i++)
			{
				parts[i] = text.Substring(i * 3, 3);
			}
			// The last piece takes whatever remains, so a length of 7 gives "abc", "def" and a
			// one-character "g".
			parts[count - 1] = text.Substring((count - 1) * 3);
			result = parts;
		}
		return result;
	}
	/// <summary>
	/// Returns true when any slot from 1 to 20 other than carnum already uses carname, comparing
	/// without regard to case.
	/// </summary>
	public virtual bool checkcarnames(object carname, object carnum)
	{
		int found = 0;
		int ownCar = int.Parse(carnum.ToString());
		i = 1;
		while (i <= 20)
		{
			// The slot being renamed is skipped so that a car does not clash with its own name,
			// and once a match is found the remaining slots are passed over.
			if (i != ownCar && found != 1)
			{
				if (File.Exists(Path.Combine(Globals.DataPath, RuntimeServices.op_Addition(RuntimeServices.op_Addition("Car", i), ".xml"))))
				{
					// Each existing CarN.xml is loaded into Globals.tempcarsavedata, so that
					// shared object holds the last slot checked once this returns.
					Globals.tempcarsavedata = ((SaveGame) GetComponent(typeof(SaveGame))).Loadcar(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Car", i), ".xml"), Globals.tempcarsavedata);
					if (Globals.tempcarsavedata.name.ToString().ToLower() == carname.ToString().ToLower())
					{
						found = 1;
					}
				}
				// Names in the login dictionary are checked even for slots with no local file. A
				// missing "carname_N" key or a null value would stop the call, because the
				// comparison calls ToString on it.
				if (Globals.logindata[RuntimeServices.op_Addition("carname_", i)].ToString().ToLower() == carname.ToString().ToLower() && found != 1)
				{
					found = 1;
				}
			}
			i++;
		}
		return (found == 1 ? true : false);
	}
	/// <summary>
	/// Maps model ids 1 to 6 to their display names, and any other id gives an empty string;
	/// getcarid is its exact inverse.
	/// </summary>
	public virtual string getcarmodel(object carid)
	{
		string model = String.Empty;
		if (RuntimeServices.EqualityOperator(carid, 6))
		{
			model = "64 Impala";
		}
		else
		{
			if (RuntimeServices.EqualityOperator(carid, 5))
			{
				model = "Monte Carlo";
			}
			else
			{
				if (RuntimeServices.EqualityOperator(carid, 4))
				{
					model = "Cadillac";
				}
				else
				{
					if (RuntimeServices.EqualityOperator(carid, 3))
					{
						model = "Caprice";
					}
					else
					{
						if (RuntimeServices.EqualityOperator(carid, 2))
						{
							model = "Town Car";
						}
						else
						{
							if (RuntimeServices.EqualityOperator(carid, 1))
							{
								model = "63 Impala";
							}
						}
					}
				}
			}
		}
		return model;
	}
	/// <summary>
	/// Inverse of getcarmodel: an unknown name gives 0, which no model uses.
	/// </summary>
	public virtual int getcarid(object carmodel)
	{
		int id = 0;
		if (RuntimeServices.EqualityOperator(carmodel, "64 Impala"))
		{
			id = 6;
		}
		else
		{
			if (RuntimeServices.EqualityOperator(carmodel, "Monte Carlo"))
			{
				id = 5;
			}
			else
			{
				if (RuntimeServices.EqualityOperator(carmodel, "Cadillac"))
				{
					id = 4;
				}
				else
				{
					if (RuntimeServices.EqualityOperator(carmodel, "Caprice"))
					{
						id = 3;
					}
					else
					{
						if (RuntimeServices.EqualityOperator(carmodel, "Town Car"))
						{
							id = 2;
						}
						else
						{
							if (RuntimeServices.EqualityOperator(carmodel, "63 Impala"))
							{
								id = 1;
							}
						}
					}
				}
			}
		}
		return id;
	}
	/// <summary>
	/// Accepts the class id as a string or any value that coerces to one, and returns "Single Pump"
	/// for 1, "Double Pump" for 2 and an empty string otherwise.
	/// </summary>
	public virtual string getclass(object classid)
	{
		string className = String.Empty;
		object classText = classid;
		if (!(classid is string))
		{
			classText = RuntimeServices.Coerce(classText, typeof(string));
		}
		// Text that is not an integer, such as "1a", makes int.Parse throw instead of returning an
		// empty name.
		classid = int.Parse(((string) classText));
		if (RuntimeServices.EqualityOperator(classid, 1))
		{
			className = "Single Pump";
		}
		else
		{
			if (RuntimeServices.EqualityOperator(classid, 2))
			{
				className = "Double Pump";
			}
		}
		return className;
	}
	/// <summary>
	/// Inverse of getclass: only the two exact class names map to 1 or 2, and anything else gives
	/// 0.
	/// </summary>
	public virtual int getclassid(object carclass)
	{
		int id = 0;
		if (RuntimeServices.EqualityOperator(carclass, "Single Pump"))
		{
			id = 1;
		}
		else
		{
			if (RuntimeServices.EqualityOperator(carclass, "Double Pump"))
			{
				id = 2;
			}
		}
		return id;
	}
	/// <summary>
	/// Returns the enumerator from retrieveAccount unchanged, so the caller must start it as a
	/// coroutine.
	/// </summary>
	public virtual IEnumerator retrieveaccount(object user, object password, object resetcode)
	{
		return retrieveAccount(user, password, resetcode);
	}
	/// <summary>
	/// Sends a password reset request and reports the result through Globals.message. It clears
	/// guiupdate's user and password fields in most cases, except on success, where only the
	/// password is cleared.
	/// </summary>
	public virtual IEnumerator resetpassword(object user, object password)
	{
		string url = String.Empty;
		// iPhone builds post to the ios path, and every other platform uses the second path on the
		// same domain.
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			url = RuntimeServices.op_Addition(RuntimeServices.op_Addition("https://", Globals.domain), "/mobile/ios/resetpassword.php");
		}
		else
		{
			url = RuntimeServices.op_Addition(RuntimeServices.op_Addition("https://", Globals.domain), "/mobile/ouya/resetpassword.php");
		}
		WWWForm form = new WWWForm();
		form.AddField("resetpassword", "1");
		// A number from 0 to 99 picks one of four field orders in 25-value bands, so each order is
		// used about a quarter of the time. The fields sent are the same in each order.
		int fieldOrder = UnityEngine.Random.Range(0, 100);
		object cleanpass = password;
		// The original password is kept in cleanpass before the field is replaced with its MD5
		// hex, and both are sent. Every field name and value is encoded with offset 82, the form
		// decryptSiteString reads.
		password = GetMD5HashString(((string) RuntimeServices.Coerce(password, typeof(string))));
		if (fieldOrder < 25)
		{
			form.AddField(encryptString("username", 0), encryptString(user.ToString(), 0));
			form.AddField(encryptString("password", 0), encryptString(password.ToString(), 0));
			form.AddField(encryptString("version", 0), encryptString(((string) RuntimeServices.Coerce(Globals.version, typeof(string))), 0));
			form.AddField(encryptString("rategame", 0), encryptString(Globals.logindata["rategame"].ToString(), 0));
			form.AddField(encryptString("pirata", 0), encryptString(Globals.logindata["pirata"].ToString(), 0));
			form.AddField(encryptString("cleanpass", 0), encryptString(cleanpass.ToString(), 0));
		}
		else
		{
			if (fieldOrder < 50)
			{
				form.AddField(encryptString("password", 0), encryptString(password.ToString(), 0));
				form.AddField(encryptString("cleanpass", 0), encryptString(cleanpass.ToString(), 0));
				form.AddField(encryptString("version", 0), encryptString(((string) RuntimeServices.Coerce(Globals.version, typeof(string))), 0));
				form.AddField(encryptString("username", 0), encryptString(user.ToString(), 0));
				form.AddField(encryptString("rategame", 0), encryptString(Globals.logindata["rategame"].ToString(), 0));
				form.AddField(encryptString("pirata", 0), encryptString(Globals.logindata["pirata"].ToString(), 0));
			}
			else
			{
				if (fieldOrder < 75)
				{
					form.AddField(encryptString("username", 0), encryptString(user.ToString(), 0));
					form.AddField(encryptString("password", 0), encryptString(password.ToString(), 0));
					form.AddField(encryptString("rategame", 0), encryptString(Globals.logindata["rategame"].ToString(), 0));
					form.AddField(encryptString("pirata", 0), encryptString(Globals.logindata["pirata"].ToString(), 0));
					form.AddField(encryptString("cleanpass", 0), encryptString(cleanpass.ToString(), 0));
					form.AddField(encryptString("version", 0), encryptString(((string) RuntimeServices.Coerce(Globals.version, typeof(string))), 0));
				}
				else
				{
					form.AddField(encryptString("cleanpass", 0), encryptString(cleanpass.ToString(), 0));
					form.AddField(encryptString("version", 0), encryptString(((string) RuntimeServices.Coerce(Globals.version, typeof(string))), 0));
					form.AddField(encryptString("rategame", 0), encryptString(Globals.logindata["rategame"].ToString(), 0));
					form.AddField(encryptString("pirata", 0), encryptString(Globals.logindata["pirata"].ToString(), 0));
					form.AddField(encryptString("username", 0), encryptString(user.ToString(), 0));
					form.AddField(encryptString("password", 0), encryptString(password.ToString(), 0));
				}
			}
		}
		// The request is given up to 60 real seconds through WaitForWWW before its state is
		// checked.
		WWW download = new WWW(url, form);
		yield return StartCoroutine_Auto(WaitForWWW(download, 60f));
		// An error is checked first, and then isDone tells a finished reply from one that
		// WaitForWWW abandoned after 60 seconds.
		if (String.IsNullOrEmpty(download.error))
		{
			if (download.isDone)
			{
				// The reply body is searched for the {PASSED} or {NOUSER} marker. Any other
				// finished reply is reported as a fatal error.
				if (download.text.Contains("{PASSED}"))
				{
					Globals.message = "You will receive a reset email shortly. Please follow the instructions in the email.";
					((guiupdate) GetComponent(typeof(guiupdate))).password = String.Empty;
					Globals.started = 93.51f;
				}
				else
				{
					if (download.text.Contains("{NOUSER}"))
					{
						Globals.message = "Could not find account.";
						((guiupdate) GetComponent(typeof(guiupdate))).user = String.Empty;
						((guiupdate) GetComponent(typeof(guiupdate))).password = String.Empty;
						Globals.started = 93.51f;
					}
					else
					{
						Globals.message = "Fatal Error. Please try again later.";
						((guiupdate) GetComponent(typeof(guiupdate))).user = String.Empty;
						((guiupdate) GetComponent(typeof(guiupdate))).password = String.Empty;
						Globals.started = 93.51f;
					}
				}
			}
			else
			{
				// Unfinished requests and failed requests are both reported to the player as
				// "Timed out." and set Globals.started to 93.3 rather than 93.51.
				MonoBehaviour.print(download.text);
				Globals.message = "Timed out.";
				((guiupdate) GetComponent(typeof(guiupdate))).user = String.Empty;
				((guiupdate) GetComponent(typeof(guiupdate))).password = String.Empty;
				Globals.started = 93.3f;
			}
		}
		else
		{
			MonoBehaviour.print(download.text);
			Globals.message = "Timed out.";
			((guiupdate) GetComponent(typeof(guiupdate))).user = String.Empty;
			((guiupdate) GetComponent(typeof(guiupdate))).password = String.Empty;
			Globals.started = 93.3f;
		}
	}
	/// <summary>
	/// Creates a ChallengePlayerGenerator for this instance and returns its enumerator, to be run
	/// with StartCoroutine.
	/// </summary>
	public virtual IEnumerator challengeplayer(object v, object sustype)
	{
		return new functions.ChallengePlayerGenerator(v, sustype, this).GetEnumerator();
	}
	/// <summary>
	/// Returns the enumerator of a PullUsersGenerator built from this instance, to be run with
	/// StartCoroutine.
	/// </summary>
	public virtual IEnumerator getchallenges(object user, object carname, object password, object email, object type)
	{
		return new functions.PullUsersGenerator(this).GetEnumerator();
	}
	/// <summary>
	/// Returns GetHighscoreList's enumerator directly, to be started as a coroutine by the caller.
	/// </summary>
	public virtual IEnumerator pullhighscores()
	{
		return GetHighscoreList();
	}
	/// <summary>
	/// Hands all five arguments straight to PushScore and returns its enumerator, to be run with
	/// StartCoroutine.
	/// </summary>
	public virtual IEnumerator savescore(object user, object carname, object password, object email, object newfield)
	{
		return PushScore(user, carname, password, email, newfield);
	}
}
