/*
 * Fetches the high score list for the current car class and game type from a server, then fills
 * the shared Globals.highscores table for display. After the WaitForWWW coroutine finishes, the
 * reply is split into "key=value" segments, score values get thousands separators, each listed
 * user's championship titles are counted and named, and numeric car model codes are swapped for
 * names. Globals.started ends as 93.2f when the reply's "complete" value is 1, or 93.3f on a
 * request error, an unfinished request, a reply without ";" and "=", or any other "complete"
 * value. Loop counters are the instance fields i and v.
 */
using UnityEngine;
using System.Collections;
using System;

public partial class functions : MonoBehaviour
{
	public virtual IEnumerator GetHighscoreList()
	{
		string url = string.Empty;

		// link URL for mobile only
		if(Application.platform == RuntimePlatform.IPhonePlayer){
			url = "http://" + Globals.domain + "/mobile/ios/pullhighscores.php";
		}
		else{
			url = "http://" + Globals.domain + "/mobile/ouya/pullhighscores.php";
		}
		
		// build post data
		WWWForm form = new WWWForm();
		form.AddField("pullhighscores", "1");
		form.AddField("carclass", Globals.loaddata["c1_carclass"].ToString());
		// Game type 3 is sent as "0", so it shares the list of type 0; other types are sent
		// unchanged.
		if(Globals.gametype == 3){
			form.AddField("gametype", "0");
		}
		else{
			form.AddField("gametype", Globals.gametype.ToString());
		}
		form.AddField("version", Globals.version.ToString());
		
		// pull stuff from server
		WWW www = new WWW(url, form);
		yield return StartCoroutine(WaitForWWW(www, 60f));
		
		// a WWW error occurred
		if(!string.IsNullOrEmpty(www.error)){
			Globals.started = (93.3f);
		}
		else{
			if(www.isDone){
				// sucessful post
				if(www.text.Contains(";") && www.text.Contains("=")){
					// loop through and save the stuff
					String[] pairs = www.text.Split(new[]{";"[0]});
					
					// Starts at 1, so the text before the first ";" is never stored.
					for(this.i = 1; this.i < pairs.Length; this.i++){
						String[] pair = pairs[this.i].Split(new[]{"="[0]});
						// Game type 2 keeps scores exactly as received.
						if(pair[0].Contains("score") && Globals.gametype != 2){
							// format score with a thousands separator
							if(pair[1].Length == 6){
								// Six digits, e.g. "123456" becomes "123,456"; the five- and
								// four-digit branches give "12,345" and "1,234", and any other
								// length stays unchanged.
								pair[1] = pair[1][0] + "" + pair[1][1] + "" + pair[1][2] + "," + pair[1][3] + "" + pair[1][4] + "" + pair[1][5];
							}
							else if(pair[1].Length == 5){
								pair[1] = pair[1][0] + "" + pair[1][1] + "," + pair[1][2] + "" + pair[1][3] + "" + pair[1][4];
							}
							else if(pair[1].Length == 4){
								pair[1] = pair[1][0] + "," + pair[1][1] + "" + pair[1][2] + "" + pair[1][3];
							}
						}
						// TrimEnd drops trailing whitespace; a repeated key keeps its last value.
						Globals.highscores[pair[0]] = pair[1].TrimEnd();
					}
					
					// Needs "total", "champtotal", "user", "champion", "champname" and "carmodel"
					// entries from this reply or an earlier one, since missing ones are not
					// defaulted.
					for(this.i = 0; this.i < int.Parse(Globals.highscores["total"].ToString()); this.i++){
						// set it up
						Globals.highscores["usertitlenames" + this.i] = string.Empty;
						Globals.highscores["usertitles" + this.i] = "0";
						
						// count their titles
						for(this.v = 0; this.v < int.Parse(Globals.highscores["champtotal"].ToString()); this.v++){
							// the person's champ
							if(Globals.highscores["champion" + this.v] == Globals.highscores["user" + this.i]){
								// save their name
								if(Globals.highscores["usertitlenames" + this.i] == string.Empty){
									Globals.highscores["usertitlenames" + this.i] = Globals.highscores["champname" + this.v];
								}
								else{
									// Several titles for one user are joined with newlines, one
									// name per line.
									Globals.highscores["usertitlenames" + this.i] = Globals.highscores["usertitlenames" + this.i] + "\n" + Globals.highscores["champname" + this.v];
								}
								
								// add title count
								Globals.highscores["usertitles" + this.i] = (int.Parse(Globals.highscores["usertitles" + this.i]) + 1).ToString();
							}
						}
						
						// rename the cars
						if(Globals.highscores["carmodel" + this.i] == "5"){
							// Only codes "1" to "5" are renamed; other codes stay as sent.
							Globals.highscores["carmodel" + this.i] = "Monte Carlo";
						}
						else if(Globals.highscores["carmodel" + this.i] == "4"){
							Globals.highscores["carmodel" + this.i] = "Cadillac";
						}
						else if(Globals.highscores["carmodel" + this.i] == "3"){
							Globals.highscores["carmodel" + this.i] = "Caprice";
						}
						else if(Globals.highscores["carmodel" + this.i] == "2"){
							Globals.highscores["carmodel" + this.i] = "Town Car";
						}
						else if(Globals.highscores["carmodel" + this.i] == "1"){
							Globals.highscores["carmodel" + this.i] = "63 Impala";
						}
					}

					if(int.Parse(Globals.highscores["complete"].ToString()) == 1){
						Globals.started = (93.2f);
					}
					else{
						Globals.started = (93.3f);
					}
				}
				else{
					Globals.started = (93.3f);
				}
			}
			else{
				Globals.started = (93.3f);
			}
		}
	}
}
