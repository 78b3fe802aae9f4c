/*
 * Sends the current player's identity, car and run result to a score server as a form, then acts
 * on the reply by showing a prompt or by storing the new data locally. PushScore is a coroutine:
 * it builds the form from its arguments and the shared Globals state, waits on WaitForWWW, and
 * then reads the reply text. On success, the setting argument decides whether credentials, the car
 * name or both are written into Globals.usersavedata, Globals.logindata, Globals.carsavedata and
 * Globals.loaddata. Any new best score is then kept, and User.xml and the car file are saved
 * through SaveGame. Each outcome ends by setting Globals.started, and most also set
 * Globals.message.
 */
using UnityEngine;
using System.Collections;

public partial class functions : MonoBehaviour {

	// Send player data to server
	public IEnumerator PushScore(object username, object car, object password, object email, object setting) {
		
		// Arguments arrive as object. Username, car, password and email are later cast with
		// (string), so on the success path they must hold strings. Setting is compared with boxed
		// int values 1 to 4, so a value of another numeric type matches none of them.
		string url = System.String.Empty;
		
		// iOS players post to the ios script; every other platform, the editor included, posts to
		// the ouya script on the same Globals.domain host.
		if (Application.platform == RuntimePlatform.IPhonePlayer) {
			url = "https://"+Globals.domain+"/mobile/ios/savescore.php";
		} else {
			url = "https://"+Globals.domain+"/mobile/ouya/savescore.php";
		}
		
		var form = new WWWForm();
		// This flag is the only field whose name and value are not passed through encryptString.
		form.AddField("savescore", "1");
		
		// Random.Range with int bounds excludes the upper bound, giving 0 to 99, so each of the
		// four orders below is picked for 25 values: 0–24, 25–49, 50–74 and 75–99.
		int fieldOrder = Random.Range(0,100);
		// Stays 0 unless gametype is 2; the same value is reused after the reply to compare
		// against the stored dancing best scores.
		int finalcash = 0;
		
		// A null password is replaced by a marker string. Otherwise it goes through
		// GetMD5HashString only when logindata holds no stored password of at least three
		// characters, and it is sent unchanged when one exists.
		if(password == null) {
			password = "EMPTYPASS";
		} else if(Globals.logindata["password"] == null || Globals.logindata["password"].ToString().Length < 3) {
			password = GetMD5HashString(password.ToString());
		}
		// A null email gets its own marker, so the ToString calls below always have a value.
		if(email == null) {
			email = "EMPTYEMAIL";
		}
		
				
		// All four branches add the same twelve fields, each name and value passed through
		// encryptString with mode 0; only their order differs, so a new field has to be added to
		// every branch.
		if(fieldOrder < 25) {
			form.AddField(encryptString("carclass", 0), encryptString(Globals.loaddata["c1_carclass"].ToString(), 0));
			form.AddField(encryptString("carname", 0), encryptString(car.ToString(), 0));
			form.AddField(encryptString("username", 0), encryptString(username.ToString(), 0));
			form.AddField(encryptString("password", 0), encryptString(password.ToString(), 0));
			form.AddField(encryptString("email", 0), encryptString(email.ToString(), 0));
			form.AddField(encryptString("carmodel", 0), encryptString(Globals.loaddata["c1_carmodel"].ToString(), 0));
			form.AddField(encryptString("gametype", 0), encryptString(Globals.gametype.ToString(), 0));
			form.AddField(encryptString("maxheightc", 0), encryptString(Globals.c1_maxheightc.ToString(), 0));
			form.AddField(encryptString("suspension", 0), encryptString(Globals.susfl.ToString(), 0));
			form.AddField(encryptString("rategame", 0), encryptString(Globals.logindata["rategame"].ToString(), 0));
			form.AddField(encryptString("pirata", 0), encryptString(Globals.logindata["pirata"].ToString(), 0));
			form.AddField(encryptString("version", 0), encryptString(Globals.version.ToString(), 0));
		} else if(fieldOrder < 50) {
			form.AddField(encryptString("carmodel", 0), encryptString(Globals.loaddata["c1_carmodel"].ToString(), 0));
      		form.AddField(encryptString("suspension", 0), encryptString(Globals.susfl.ToString(), 0));
			form.AddField(encryptString("carclass", 0), encryptString(Globals.loaddata["c1_carclass"].ToString(), 0));
			form.AddField(encryptString("gametype", 0), encryptString(Globals.gametype.ToString(), 0));
			form.AddField(encryptString("rategame", 0), encryptString(Globals.logindata["rategame"].ToString(), 0));
			form.AddField(encryptString("pirata", 0), encryptString(Globals.logindata["pirata"].ToString(), 0));
			form.AddField(encryptString("password", 0), encryptString(password.ToString(), 0));
			form.AddField(encryptString("email", 0), encryptString(email.ToString(), 0));
			form.AddField(encryptString("carname", 0), encryptString(car.ToString(), 0));
			form.AddField(encryptString("maxheightc", 0), encryptString(Globals.c1_maxheightc.ToString(), 0));
			form.AddField(encryptString("version", 0), encryptString(Globals.version.ToString(), 0));
			form.AddField(encryptString("username", 0), encryptString(username.ToString(), 0));
		} else if(fieldOrder < 75) {
			form.AddField(encryptString("username", 0), encryptString(username.ToString(), 0));
			form.AddField(encryptString("carclass", 0), encryptString(Globals.loaddata["c1_carclass"].ToString(), 0));
			form.AddField(encryptString("carmodel", 0), encryptString(Globals.loaddata["c1_carmodel"].ToString(), 0));
			form.AddField(encryptString("password", 0), encryptString(password.ToString(), 0));
			form.AddField(encryptString("email", 0), encryptString(email.ToString(), 0));
			form.AddField(encryptString("rategame", 0), encryptString(Globals.logindata["rategame"].ToString(), 0));
			form.AddField(encryptString("pirata", 0), encryptString(Globals.logindata["pirata"].ToString(), 0));
			form.AddField(encryptString("carname", 0), encryptString(car.ToString(), 0));
			form.AddField(encryptString("suspension", 0), encryptString(Globals.susfl.ToString(), 0));
			form.AddField(encryptString("gametype", 0), encryptString(Globals.gametype.ToString(), 0));
			form.AddField(encryptString("maxheightc", 0), encryptString(Globals.c1_maxheightc.ToString(), 0));
			form.AddField(encryptString("version", 0), encryptString(Globals.version.ToString(), 0));
		} else {
			form.AddField(encryptString("username", 0), encryptString(username.ToString(), 0));
			form.AddField(encryptString("maxheightc", 0), encryptString(Globals.c1_maxheightc.ToString(), 0));
			form.AddField(encryptString("gametype", 0), encryptString(Globals.gametype.ToString(), 0));
			form.AddField(encryptString("carclass", 0), encryptString(Globals.loaddata["c1_carclass"].ToString(), 0));
			form.AddField(encryptString("carname", 0), encryptString(car.ToString(), 0));
			form.AddField(encryptString("rategame", 0), encryptString(Globals.logindata["rategame"].ToString(), 0));
			form.AddField(encryptString("pirata", 0), encryptString(Globals.logindata["pirata"].ToString(), 0));
			form.AddField(encryptString("carmodel", 0), encryptString(Globals.loaddata["c1_carmodel"].ToString(), 0));
			form.AddField(encryptString("suspension", 0), encryptString(Globals.susfl.ToString(), 0));
			form.AddField(encryptString("password", 0), encryptString(password.ToString(), 0));
			form.AddField(encryptString("email", 0), encryptString(email.ToString(), 0));
			form.AddField(encryptString("version", 0), encryptString(Globals.version.ToString(), 0));
		}
		
		// Settings 1, 3 and 4 are the ones that later store credentials, and this field carries
		// that choice to the server as 1 or 0.
		if(Equals(setting, 1) || Equals(setting, 3) || Equals(setting, 4)) {
			form.AddField(encryptString("newfield", 0), encryptString("1", 0));
		} else {
			form.AddField(encryptString("newfield", 0), encryptString("0", 0));
		}
		
		// Game type 2 sends three extra fields. finalcash is the parsed c1_maxheightd times
		// dancingmultiplier, so "150" and 3 give 450; int.Parse throws if c1_maxheightd is not an
		// integer string.
		if(Globals.gametype == 2) {
			form.AddField(encryptString("maxheightd", 0), encryptString(Globals.c1_maxheightd.ToString(), 0));
			form.AddField(encryptString("dancingmultiplier", 0), encryptString(Globals.dancingmultiplier.ToString(), 0));
			
			finalcash = (int.Parse(Globals.c1_maxheightd) * Globals.dancingmultiplier);
			form.AddField(encryptString("finalcash", 0), encryptString(finalcash.ToString(), 0));
		}	
		
		var www = new WWW(url, form);
		
		// Execution resumes only after WaitForWWW, called with 60f, finishes; the request result
		// is read after that.
		yield return StartCoroutine(WaitForWWW(www, 60f));
				
		// A reported error and a request that is still not done both end in the same Timed out
		// message and state 93.3f.
		if(string.IsNullOrEmpty(www.error)) {
			
				
			if (www.isDone) {
				
				// WRONGUSER may appear anywhere in the reply; the local username is reset to User1
				// and nothing is saved.
				if(www.text.Contains("WRONGUSER")) {
					Globals.logindata["username"] = "User1";
					Globals.message = "Username already taken. Please enter another name.";
					Globals.started = 93.5f;		
				} else if(www.text.TrimEnd() == "PASS") {
					Globals.message = "Please enter a password and email to secure your account.";
					Globals.started = 93.6f;										
				} else {
					// Any other reply counts as success. Settings 1, 3 and 4 store the sent
					// credentials in both the save object and the logindata mirror, then write
					// User.xml; password here is the possibly hashed or marker value that was
					// sent.
					if(Equals(setting, 1) || Equals(setting, 3) || Equals(setting, 4)) {
						Globals.usersavedata.username = (string)username;
						Globals.logindata["username"] = username;
						Globals.usersavedata.password = (string)password;
						Globals.logindata["password"] = password;
						Globals.usersavedata.email = (string)email;
						Globals.logindata["email"] = email;
						GetComponent<SaveGame>().Save("User.xml", Globals.usersavedata);
					}						
						
					// Settings 2, 3 and 4 attach the car name to the current car slot and to the
					// current username.
					if(Equals(setting, 2) || Equals(setting, 3) || Equals(setting, 4)) {
						Globals.carsavedata.name = (string)car;
						Globals.carsavedata.username = (string)Globals.logindata["username"];
						Globals.loaddata["username"] = Globals.logindata["username"];
						Globals.loaddata["name"] = car;

						// Colors and upgrades are encoded with mode 1 only for the write and
						// decoded right after, so memory keeps the plain form; skipping the decode
						// would make the next save encode already encoded text.
						Globals.carsavedata.c1_carcolors = encryptString(Globals.carsavedata.c1_carcolors, 1);
						Globals.carsavedata.c1_carupgrades = encryptString(Globals.carsavedata.c1_carupgrades, 1);						
						
						GetComponent<SaveGame>().Save("Car"+Globals.carnum+".xml", Globals.carsavedata);

						Globals.carsavedata.c1_carcolors = decryptString(Globals.carsavedata.c1_carcolors);
						Globals.carsavedata.c1_carupgrades = decryptString(Globals.carsavedata.c1_carupgrades);
						
												
						// Globals.carnum selects one of twenty carname slots; Equals needs a boxed
						// int from 1 to 20, and any other value updates no slot.
						if (Equals(Globals.carnum, 1)) {
							Globals.usersavedata.carname_1 = (string)car;
							Globals.logindata["carname_1"] = car;
						} else if (Equals(Globals.carnum, 2)) {
							Globals.usersavedata.carname_2 = (string)car;
							Globals.logindata["carname_2"] = car;
						} else if (Equals(Globals.carnum, 3)) {
							Globals.usersavedata.carname_3 = (string)car;
							Globals.logindata["carname_3"] = car;
						} else if (Equals(Globals.carnum, 4)) {
							Globals.usersavedata.carname_4 = (string)car;
							Globals.logindata["carname_4"] = car;
						} else if (Equals(Globals.carnum, 5)) {
							Globals.usersavedata.carname_5 = (string)car;
							Globals.logindata["carname_5"] = car;
						} else if (Equals(Globals.carnum, 6)) {
							Globals.usersavedata.carname_6 = (string)car;
							Globals.logindata["carname_6"] = car;
						} else if (Equals(Globals.carnum, 7)) {
							Globals.usersavedata.carname_7 = (string)car;
							Globals.logindata["carname_7"] = car;
						} else if (Equals(Globals.carnum, 8)) {
							Globals.usersavedata.carname_8 = (string)car;
							Globals.logindata["carname_8"] = car;
						} else if (Equals(Globals.carnum, 9)) {
							Globals.usersavedata.carname_9 = (string)car;
							Globals.logindata["carname_9"] = car;
						} else if (Equals(Globals.carnum, 10)) {
							Globals.usersavedata.carname_10 = (string)car;
							Globals.logindata["carname_10"] = car;
						} else if (Equals(Globals.carnum, 11)) {
							Globals.usersavedata.carname_11 = (string)car;
							Globals.logindata["carname_11"] = car;
						} else if (Equals(Globals.carnum, 12)) {
							Globals.usersavedata.carname_12 = (string)car;
							Globals.logindata["carname_12"] = car;
						} else if (Equals(Globals.carnum, 13)) {
							Globals.usersavedata.carname_13 = (string)car;
							Globals.logindata["carname_13"] = car;
						} else if (Equals(Globals.carnum, 14)) {
							Globals.usersavedata.carname_14 = (string)car;
							Globals.logindata["carname_14"] = car;
						} else if (Equals(Globals.carnum, 15)) {
							Globals.usersavedata.carname_15 = (string)car;
							Globals.logindata["carname_15"] = car;
						} else if (Equals(Globals.carnum, 16)) {
							Globals.usersavedata.carname_16 = (string)car;
							Globals.logindata["carname_16"] = car;
						} else if (Equals(Globals.carnum, 17)) {
							Globals.usersavedata.carname_17 = (string)car;
							Globals.logindata["carname_17"] = car;
						} else if (Equals(Globals.carnum, 18)) {
							Globals.usersavedata.carname_18 = (string)car;
							Globals.logindata["carname_18"] = car;
						} else if (Equals(Globals.carnum, 19)) {
							Globals.usersavedata.carname_19 = (string)car;
							Globals.logindata["carname_19"] = car;
						} else if (Equals(Globals.carnum, 20)) {
							Globals.usersavedata.carname_20 = (string)car;
							Globals.logindata["carname_20"] = car;
						}
						
						// Credentials are copied in only if no password is stored yet, so an
						// existing account password is not replaced here.
						if (Globals.usersavedata.password == null) {
							Globals.usersavedata.password = (string)password;
							Globals.logindata["password"] = password;
							Globals.usersavedata.email = (string)email;
							Globals.logindata["email"] = email;
						}
						GetComponent<SaveGame>().Save("User.xml", Globals.usersavedata);
					}
					
					
					// Scores are compared as parsed integers, and each record, user-wide and per
					// car, is updated on its own. With a score of 40, a user best of 50 and a car
					// best of 30, only the car record changes.
					if(Globals.gametype == 2) {
						if(finalcash > int.Parse(Globals.usersavedata.dancingfinalscore.ToString())) {
							Globals.usersavedata.dancingscore = Globals.c1_maxheightd;
							Globals.usersavedata.dancingmultiplier = Globals.dancingmultiplier.ToString();
							Globals.usersavedata.dancingfinalscore = finalcash.ToString();
							Globals.logindata["dancingscore"] = Globals.c1_maxheightd;
							Globals.logindata["dancingmultiplier"] = Globals.dancingmultiplier.ToString();
							Globals.logindata["dancingfinalscore"] = finalcash;
						}	
						if(finalcash > int.Parse(Globals.carsavedata.dancingfinalscore.ToString())) {
							Globals.carsavedata.dancingscore = Globals.c1_maxheightd;
							Globals.carsavedata.dancingmultiplier = Globals.dancingmultiplier.ToString();
							Globals.carsavedata.dancingfinalscore = finalcash.ToString();
							Globals.loaddata["dancingscore"] = Globals.c1_maxheightd;
							Globals.loaddata["dancingmultiplier"] = Globals.dancingmultiplier.ToString();
							Globals.loaddata["dancingfinalscore"] = finalcash;
						}
					} else if(Globals.gametype == 1) {
						// Game type 1 tracks backbumperhits; the second if follows the closing
						// brace on the same line but is not an else, so both checks always run.
						if(int.Parse(Globals.c1_maxheightc.ToString()) > int.Parse(Globals.usersavedata.backbumperhits.ToString())) {
							Globals.usersavedata.backbumperhits = Globals.c1_maxheightc.ToString();
							Globals.logindata["backbumperhits"] = Globals.c1_maxheightc.ToString();
						} if(int.Parse(Globals.c1_maxheightc.ToString()) > int.Parse(Globals.carsavedata.backbumperhits.ToString())) {
							Globals.carsavedata.backbumperhits = Globals.c1_maxheightc.ToString();
							Globals.loaddata["backbumperhits"] = Globals.c1_maxheightc.ToString();
						}
					} else if(Globals.loaddata["c1_carclass"].ToString() == "2") {
						if(int.Parse(Globals.c1_maxheightc.ToString()) > int.Parse(Globals.usersavedata.highscoredp.ToString())) {
							Globals.usersavedata.highscoredp = Globals.c1_maxheightc.ToString();
							Globals.logindata["highscoredp"] = Globals.c1_maxheightc.ToString();
						} if(int.Parse(Globals.c1_maxheightc.ToString()) > int.Parse(Globals.carsavedata.dp.ToString())) {
							Globals.carsavedata.dp = Globals.c1_maxheightc.ToString();
							Globals.loaddata["dp"] = Globals.c1_maxheightc.ToString();
						}						
					} else {
						if(int.Parse(Globals.c1_maxheightc.ToString()) > int.Parse(Globals.usersavedata.highscoresp.ToString())) {
							Globals.usersavedata.highscoresp = Globals.c1_maxheightc.ToString();
							Globals.logindata["highscoresp"] = Globals.c1_maxheightc.ToString();
						} if(int.Parse(Globals.c1_maxheightc.ToString()) > int.Parse(Globals.carsavedata.sp.ToString())) {
							Globals.carsavedata.sp = Globals.c1_maxheightc.ToString();
							Globals.loaddata["sp"] = Globals.c1_maxheightc.ToString();
						}
					}
					
					// Only setting 4 overwrites stored credentials unconditionally, and it does so
					// after the score updates.
					if(Equals(setting, 4)) {
						Globals.usersavedata.password = (string)password;
						Globals.logindata["password"] = password;
						Globals.usersavedata.email = (string)email;
						Globals.logindata["email"] = email;
					}
					
					// This final save runs for every successful setting so the score updates reach
					// disk; it repeats the encode, save, decode order used above for the car file.
					GetComponent<SaveGame>().Save("User.xml", Globals.usersavedata);
					Globals.carsavedata.c1_carcolors = encryptString(Globals.carsavedata.c1_carcolors, 1);
					Globals.carsavedata.c1_carupgrades = encryptString(Globals.carsavedata.c1_carupgrades, 1);	
					GetComponent<SaveGame>().Save("Car"+Globals.carnum+".xml", Globals.carsavedata);
					Globals.carsavedata.c1_carcolors = decryptString(Globals.carsavedata.c1_carcolors);
					Globals.carsavedata.c1_carupgrades = decryptString(Globals.carsavedata.c1_carupgrades);
					
					// The high score refresh is started but not waited on, so state 93.1f is set
					// before it completes.
					StartCoroutine(pullhighscores());			
										
					Globals.started = 93.1f;					
				}					
			} else {
				print(www.text);
				Globals.message = "Timed out.";
				Globals.started = 93.3f;
			}
		} else {
			print(www.text);
			Globals.message = "Timed out.";
			Globals.started = 93.3f;
		}
		
	}
}
