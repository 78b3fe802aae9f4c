using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public partial class functions : MonoBehaviour {
	
	//gets the account info
	public IEnumerator retrieveAccount(object user, object password, object resetcode)
	{
		
		var url = "";
		// The iPhone player posts to the ios path, and every other platform, the editor included,
		// posts to the ouya path.
		if(Application.platform == RuntimePlatform.IPhonePlayer)
		{
			url = "https://"+Globals.domain+"/mobile/ios/retrieveaccount.php";
		}else
		{
			url = "https://"+Globals.domain+"/mobile/ouya/retrieveaccount.php";
		}
		
		var form = new WWWForm();
		// This flag field is the only one added unencrypted.
		form.AddField("retrieveaccount","1");
		// Range with int arguments returns 0 to 99, so each of the four branches below covers 25
		// values; for example, 37 picks the second branch. Every branch adds the same seven
		// encrypted fields, and only their order differs.
		var fieldOrder = UnityEngine.Random.Range(0,100);
		// cleanpass keeps the password as typed before the next line replaces password with its
		// MD5 hash, which is the value stored on success. The (string) cast throws if password is
		// not a string.
		var cleanpass = password;
		password = GetMD5HashString((string)password);
		if(fieldOrder < 25)
		{
			form.AddField(encryptString("username", 0),encryptString(user.ToString(), 0));
			form.AddField(encryptString("resetcode", 0),encryptString(resetcode.ToString(), 0));
			form.AddField(encryptString("password", 0),encryptString(password.ToString(), 0));
			form.AddField(encryptString("version", 0), encryptString((string)Globals.version, 0));
			form.AddField(encryptString("rategame", 0), encryptString(Globals.logindata["rategame"].ToString(), 0));
			form.AddField(encryptString("pirata", 0), encryptString(Globals.logindata["pirata"].ToString(), 0));
			form.AddField(encryptString("cleanpass", 0),encryptString(cleanpass.ToString(), 0));
		}else if(fieldOrder < 50)
		{
			form.AddField(encryptString("password", 0),encryptString(password.ToString(), 0));
			form.AddField(encryptString("cleanpass", 0),encryptString(cleanpass.ToString(), 0));
			form.AddField(encryptString("version", 0), encryptString((string)Globals.version, 0));
			form.AddField(encryptString("resetcode", 0),encryptString(resetcode.ToString(), 0));
			form.AddField(encryptString("username", 0),encryptString(user.ToString(), 0));
			form.AddField(encryptString("rategame", 0), encryptString(Globals.logindata["rategame"].ToString(), 0));
			form.AddField(encryptString("pirata", 0), encryptString(Globals.logindata["pirata"].ToString(), 0));
		}else if(fieldOrder < 75)
		{
			form.AddField(encryptString("username", 0),encryptString(user.ToString(), 0));
			form.AddField(encryptString("password", 0),encryptString(password.ToString(), 0));
			form.AddField(encryptString("rategame", 0), encryptString(Globals.logindata["rategame"].ToString(), 0));
			form.AddField(encryptString("pirata", 0), encryptString(Globals.logindata["pirata"].ToString(), 0));
			form.AddField(encryptString("resetcode", 0),encryptString(resetcode.ToString(), 0));
			form.AddField(encryptString("cleanpass", 0),encryptString(cleanpass.ToString(), 0));
			form.AddField(encryptString("version", 0), encryptString((string)Globals.version, 0));
		}else
		{
			form.AddField(encryptString("cleanpass", 0),encryptString(cleanpass.ToString(), 0));
			form.AddField(encryptString("version", 0), encryptString((string)Globals.version, 0));
			form.AddField(encryptString("rategame", 0), encryptString(Globals.logindata["rategame"].ToString(), 0));
			form.AddField(encryptString("pirata", 0), encryptString(Globals.logindata["pirata"].ToString(), 0));
			form.AddField(encryptString("username", 0),encryptString(user.ToString(), 0));
			form.AddField(encryptString("resetcode", 0),encryptString(resetcode.ToString(), 0));
			form.AddField(encryptString("password", 0),encryptString(password.ToString(), 0));
		}

		WWW www = new WWW(url, form);
		// The request runs inside the WaitForWWW coroutine with 60f as its second argument. The
		// checks below still test isDone and do not assume the request finished.
		yield return StartCoroutine(WaitForWWW(www, 60f));

		if(string.IsNullOrEmpty(www.error))
		if(www.isDone)
		if(www.text.Contains("{PASSED}"))
		if(www.text.Replace("{PASSED}",string.Empty).Length > 100)
		{
			// A reply longer than 100 characters once the marker is removed counts as a failed
			// login, even when it contains {PASSED}.
			Globals.message = "Incorrect username or password.";
			GetComponent<guiupdate>().user = string.Empty;
			GetComponent<guiupdate>().password = string.Empty;
			Globals.started = 93.51f;
		}else if(!www.text.Replace("{PASSED}",string.Empty).Contains("@"))
		{
			// The test looks at the whole remaining reply, not just the email value; it must
			// contain '@' and then '.' to reach the loading branch.
			Globals.message = "Incorrect username or password.";
			GetComponent<guiupdate>().user = string.Empty;
			GetComponent<guiupdate>().password = string.Empty;
			Globals.started = 93.51f;
		}else if(!www.text.Replace("{PASSED}",string.Empty).Contains("."))
		{
			Globals.message = "Incorrect username or password.";
			GetComponent<guiupdate>().user = string.Empty;
			GetComponent<guiupdate>().password = string.Empty;
			Globals.started = 93.51f;
		}else
		{
			//loaddata
			var pairs = www.text.Split(";"[0]);
			for(i = 1; i < pairs.Length; i++)
			{
				var pair = pairs[i].Split("="[0]);

				if(pair[0] == "email")
				{
					// The email pair takes the username from the caller's argument and stores the
					// hashed password. A username pair later in the reply overwrites that username
					// with the server's value, so the order of pairs decides which name is kept.
					Globals.usersavedata.username = (string)user;
					Globals.logindata["username"] = Globals.usersavedata.username;
					Globals.usersavedata.password = (string)password;
					Globals.logindata["password"] = Globals.usersavedata.password;
					// TrimEnd strips trailing whitespace, such as a newline at the end of the
					// reply.
					Globals.usersavedata.email = pair[1].TrimEnd();
					Globals.logindata["email"] = Globals.usersavedata.email;
				}else if(pair[0] == "username")
				{
					Globals.usersavedata.username = pair[1].TrimEnd();
					Globals.logindata["username"] = Globals.usersavedata.username;
					Globals.usersavedata.password = (string)password;
					Globals.logindata["password"] = Globals.usersavedata.password;
				}
			}
			// Saving happens once, after every pair has been applied. 93.5f marks success, 93.51f
			// a rejected attempt, and 93.3f a failed request.
			GetComponent<SaveGame>().Save("User.xml", Globals.usersavedata);
			Globals.started = 93.5f;
		}else if(www.text.Contains("{BADRESET}"))
		{
			// The reset-code message is reached only when the reply lacks {PASSED}.
			Globals.message = "Bad Reset Code. Please reset your password again.";
			GetComponent<guiupdate>().user = string.Empty;
			GetComponent<guiupdate>().password = string.Empty;
			Globals.started = 93.51f;
		}
		else
		{
			Globals.message = "Incorrect username or password.";
			GetComponent<guiupdate>().user = string.Empty;
			GetComponent<guiupdate>().password = string.Empty;
			Globals.started = 93.51f;
		}
		else 
		{
			// Logs the raw reply before reporting a timeout in the case where isDone was false.
			print(www.text);
			Globals.message = "Timed out.";
			GetComponent<guiupdate>().user = string.Empty;
			GetComponent<guiupdate>().password = string.Empty;
			Globals.started = 93.3f;
		}
		else 
		{
			print(www.text);
			Globals.message = "Timed out.";
			GetComponent<guiupdate>().user = string.Empty;
			GetComponent<guiupdate>().password = string.Empty;
			Globals.started = 93.3f;
		}
	}
	
	//requests a password reset
	public IEnumerator resetPassword(object user, object password)
	{
		
		var url = "";
		if(Application.platform == RuntimePlatform.IPhonePlayer)
		{
			// The URLs follow the same platform split as retrieveAccount.
			url = "https://"+Globals.domain+"/mobile/ios/resetpassword.php";
		}else
		{
			url = "https://"+Globals.domain+"/mobile/ouya/resetpassword.php";
		}
		
		var form = new WWWForm();
		// The flag field again goes unencrypted, ahead of the randomized fields.
		form.AddField("resetpassword","1");
		// The same four-way random order is used, but with six fields, because a reset request
		// sends no resetcode.
		var fieldOrder = UnityEngine.Random.Range(0,100);
		var cleanpass = password;
		// As in retrieveAccount, the hash replaces password while cleanpass keeps the typed value.
		password = GetMD5HashString((string)password);
		if(fieldOrder < 25)
		{
			form.AddField(encryptString("username", 0),encryptString(user.ToString(), 0));
			form.AddField(encryptString("password", 0),encryptString(password.ToString(), 0));
			form.AddField(encryptString("version", 0), encryptString((string)Globals.version, 0));
			form.AddField(encryptString("rategame", 0), encryptString(Globals.logindata["rategame"].ToString(), 0));
			form.AddField(encryptString("pirata", 0), encryptString(Globals.logindata["pirata"].ToString(), 0));
			form.AddField(encryptString("cleanpass", 0),encryptString(cleanpass.ToString(), 0));
		}else if(fieldOrder < 50)
		{
			form.AddField(encryptString("password", 0),encryptString(password.ToString(), 0));
			form.AddField(encryptString("cleanpass", 0),encryptString(cleanpass.ToString(), 0));
			form.AddField(encryptString("version", 0), encryptString((string)Globals.version, 0));
			form.AddField(encryptString("username", 0),encryptString(user.ToString(), 0));
			form.AddField(encryptString("rategame", 0), encryptString(Globals.logindata["rategame"].ToString(), 0));
			form.AddField(encryptString("pirata", 0), encryptString(Globals.logindata["pirata"].ToString(), 0));
		}else if(fieldOrder < 75)
		{
			form.AddField(encryptString("username", 0),encryptString(user.ToString(), 0));
			form.AddField(encryptString("password", 0),encryptString(password.ToString(), 0));
			form.AddField(encryptString("rategame", 0), encryptString(Globals.logindata["rategame"].ToString(), 0));
			form.AddField(encryptString("pirata", 0), encryptString(Globals.logindata["pirata"].ToString(), 0));
			form.AddField(encryptString("cleanpass", 0),encryptString(cleanpass.ToString(), 0));
			form.AddField(encryptString("version", 0), encryptString((string)Globals.version, 0));
		}else
		{
			form.AddField(encryptString("cleanpass", 0),encryptString(cleanpass.ToString(), 0));
			form.AddField(encryptString("version", 0), encryptString((string)Globals.version, 0));
			form.AddField(encryptString("rategame", 0), encryptString(Globals.logindata["rategame"].ToString(), 0));
			form.AddField(encryptString("pirata", 0), encryptString(Globals.logindata["pirata"].ToString(), 0));
			form.AddField(encryptString("username", 0),encryptString(user.ToString(), 0));
			form.AddField(encryptString("password", 0),encryptString(password.ToString(), 0));
		}

		WWW www = new WWW(url, form);
		yield return StartCoroutine(WaitForWWW(www, 60f));

		if(string.IsNullOrEmpty(www.error))
		if(www.isDone)
		if(www.text.Contains("{PASSED}"))
		{
			// Only the password is cleared here, so the username stays filled in for the next
			// login attempt.
			Globals.message = "You will receive a reset email shortly. Please follow the instructions in the email.";
			GetComponent<guiupdate>().password = string.Empty;
			Globals.started = 93.51f;
		}else if(www.text.Contains("{NOUSER}"))
		{
			// Both fields are cleared when the server reports no matching account.
			Globals.message = "Could not find account.";
			GetComponent<guiupdate>().user = string.Empty;
			GetComponent<guiupdate>().password = string.Empty;
			Globals.started = 93.51f;
		}else
		{
			Globals.message = "Fatal Error. Please try again later.";
			GetComponent<guiupdate>().user = string.Empty;
			GetComponent<guiupdate>().password = string.Empty;
			Globals.started = 93.51f;
		}
		else 
		{
			// Logs the reply when the request had not finished.
			print(www.text);
			Globals.message = "Timed out.";
			GetComponent<guiupdate>().user = string.Empty;
			GetComponent<guiupdate>().password = string.Empty;
			Globals.started = 93.3f;
		}
		else 
		{
			print(www.text);
			Globals.message = "Timed out.";
			GetComponent<guiupdate>().user = string.Empty;
			GetComponent<guiupdate>().password = string.Empty;
			Globals.started = 93.3f;
		}
	}

}
