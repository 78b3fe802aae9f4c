/*
 * Asks the game server for the current challenge's outcome and applies it to the shared Globals
 * state, or tells the server the player declined that challenge. Both coroutines pick a
 * platform-specific endpoint, post a form whose field names and values pass through encryptString,
 * wait for the reply through WaitForWWW, and on failure set the same time-out message and
 * Globals.started value. loadcar parses a semicolon-separated reply, stores the result under keys
 * suffixed with the challenge id, and calls finalizechallenge so that id is not applied again.
 * decline marks the id done directly when the server answers with "Saved".
 */
using UnityEngine;
using System.Collections;
public partial class functions : MonoBehaviour {
	/// <summary>
	/// Set to true when loadcar applies a win and to false when it applies a loss; left untouched
	/// when no result is applied.
	/// </summary>
	public bool boutwon;
	// The challenge whose result loadcar has applied is done, as decline marks a declined one.
	 virtual public void finalizechallenge (  )  {
		// The key is built from the current id, so an id of "42" writes "challengedone42"; loadcar
		// reads this same key to skip a challenge whose result is already applied.
		Globals.logindata [ ("challengedone" + Globals.logindata [ "currentchallenge"])] = "1";
	}
	 /// <summary>
	 /// Coroutine: every change to Globals happens only after the reply arrives, so callers must
	 /// run it through StartCoroutine and wait on it before reading those values.
	 /// </summary>
	 virtual public IEnumerator  loadcar ( object number  )  {
		string line;
		string url = "";
		// iPhone player builds post to the ios endpoint; every other platform uses the other path.
		if ((Application.platform == RuntimePlatform.IPhonePlayer)) {
			url = "https://" + Globals.domain + "/mobile/ios/loadcar.php";
		}
		else {
			url = "https://" + Globals.domain + "/mobile/ouya/loadcar.php";
		}
		WWWForm form = new WWWForm ();
		// Plain marker field, added before and apart from the encoded fields.
		form.AddField ( "loadcar" , "1" );
		// Random.Range with int bounds excludes the maximum, giving 0 to 99, so each of the four
		// branches below has a one-in-four chance; all four send the same five fields and differ
		// only in their order.
		int fieldOrder = Random.Range ( 0 , 100 );
		if ((fieldOrder < 25)) {
			// Each name and value goes through encryptString with mode 0; ToString is called on
			// every entry, so challenger, password, username and pirata must hold non-null values
			// before this runs.
			form.AddField ( encryptString ( "challenger" , 0 ) , encryptString ( Globals.logindata [ "challenger"] .ToString() , 0 ) );
			form.AddField ( encryptString ( "password" , 0 ) , encryptString ( Globals.logindata [ "password"] .ToString() , 0 ) );
			form.AddField ( encryptString ( "version" , 0 ) , encryptString ( Globals.version .ToString() , 0 ) );
			form.AddField ( encryptString ( "username" , 0 ) , encryptString ( Globals.logindata [ "username"] .ToString() , 0 ) );
			form.AddField ( encryptString ( "pirata" , 0 ) , encryptString ( Globals.logindata [ "pirata"] .ToString() , 0 ) );
		}
		else if ((fieldOrder < 50)) {
			form.AddField ( encryptString ( "challenger" , 0 ) , encryptString ( Globals.logindata [ "challenger"] .ToString() , 0 ) );
			form.AddField ( encryptString ( "password" , 0 ) , encryptString ( Globals.logindata [ "password"] .ToString() , 0 ) );
			form.AddField ( encryptString ( "pirata" , 0 ) , encryptString ( Globals.logindata [ "pirata"] .ToString() , 0 ) );
			form.AddField ( encryptString ( "username" , 0 ) , encryptString ( Globals.logindata [ "username"] .ToString() , 0 ) );
			form.AddField ( encryptString ( "version" , 0 ) , encryptString ( Globals.version .ToString() , 0 ) );
		}
		else if ((fieldOrder < 75)) {
			form.AddField ( encryptString ( "pirata" , 0 ) , encryptString ( Globals.logindata [ "pirata"] .ToString() , 0 ) );
			form.AddField ( encryptString ( "username" , 0 ) , encryptString ( Globals.logindata [ "username"] .ToString() , 0 ) );
			form.AddField ( encryptString ( "version" , 0 ) , encryptString ( Globals.version .ToString() , 0 ) );
			form.AddField ( encryptString ( "challenger" , 0 ) , encryptString ( Globals.logindata [ "challenger"] .ToString() , 0 ) );
			form.AddField ( encryptString ( "password" , 0 ) , encryptString ( Globals.logindata [ "password"] .ToString() , 0 ) );
		}
		else {
			form.AddField ( encryptString ( "username" , 0 ) , encryptString ( Globals.logindata [ "username"] .ToString() , 0 ) );
			form.AddField ( encryptString ( "pirata" , 0 ) , encryptString ( Globals.logindata [ "pirata"] .ToString() , 0 ) );
			form.AddField ( encryptString ( "version" , 0 ) , encryptString ( Globals.version .ToString() , 0 ) );
			form.AddField ( encryptString ( "challenger" , 0 ) , encryptString ( Globals.logindata [ "challenger"] .ToString() , 0 ) );
			form.AddField ( encryptString ( "password" , 0 ) , encryptString ( Globals.logindata [ "password"] .ToString() , 0 ) );
		}
		WWW download = new WWW ( url , form );
		// Suspends until WaitForWWW, given the request and 60f, finishes; the checks below read
		// download only after that.
		yield return StartCoroutine ( WaitForWWW ( download , 60f ) );
		// Accepts the reply only with no error, a finished request and at least eight
		// semicolon-separated fields; for example "7;a;b;c;d;e;f" has seven and falls to the
		// time-out branch.
		if (System.String.IsNullOrEmpty ( download.error ) && download.isDone && download.text.Split ( ';' ).Length > 7) {
			line = download.text;
			string[] tokens = line.Split ( ';' );
			// Fields 1 to 6 and 9 to 11 are read only when there are at least twelve; with eight
			// to eleven, msg, challenger, chopprated, customerid and the car kit values keep
			// whatever earlier code left in them.
			if ((((tokens.Length > 11) && download.isDone))) {
				Globals.url = tokens [ 9];
                Globals.usecarkit = tokens[10] as string;
                Globals.carkit = Globals.carselector.tuner;
                line = tokens [ 1];
                // Token 2 is stored twice, prefixed with "Msg: ", as both the general and the
                // challenge message.
                Globals.logindata["msg"] = "Msg: " + tokens [ 2];
				Globals.logindata ["challengemsg"] = "Msg: " + tokens [ 2];
				Globals.logindata ["challenger"] = tokens [ 3];
				Globals.logindata ["challengeto"] = tokens [ 4];
                Globals.logindata["loadClosest"] = tokens[11];
				Globals.logindata ["chopprated"] = tokens [ 5];
				Globals.logindata ["customerid"] = tokens [ 6];
			}
            // Index 7 cannot overrun here because the outer check guarantees at least eight
            // fields.
            Globals.logindata["carcolorhex"] = tokens[7] as string;
            // Copies the stored carreview entry into the challenge list, whose Count later caps
            // the pirata counter.
            Globals.challengelist ["Race Car Pro 0"] = (Globals.logindata ["carreview"] as string);
            // Token 0 is the challenge id; every per-challenge key below is built by appending it.
            Globals.logindata ["currentchallenge"] = tokens [ 0];
            string challengeId = (Globals.logindata [ "currentchallenge"] .ToString() as string);
            // Applies the result only if this id has no challengedone entry or that entry reads
            // "0"; once finalizechallenge or decline stores "1", a repeated reply for the same id
            // changes nothing.
            if ((Globals.logindata [ ("challengedone" + Globals.logindata [ "currentchallenge"])] == null || ("" + Globals.logindata [ ("challengedone" + Globals.logindata [ "currentchallenge"])]) == "0")) {
                line = download.text;
                string[] tokens2 = line.Split ( ';' );
				// Result handling also requires Globals.started above 98; the block ends by
				// setting it to 99, which keeps this condition true for later calls.
				if ((Globals.started > 98)) {
					// Branches test substrings of the whole reply in order and the first match
					// wins, so a reply containing "Pirata", "Drag" and "Win" counts as a Pirata
					// win; Contains is case-sensitive, so a reply with only "win" is a loss.
					if ((download.text.Contains ( "Pirata" ) && download.text.Contains ( "Win" ))) {
						Globals.logindata ["challengesuccess"] = "1";
						boutwon = true;
						Globals.steal = "1";
						Globals.message = "Congratulations!!!, you have stolen a Pirata series ECU";
						// Caps the counter at challengelist.Count + 1: with three challenges,
						// pirata 3 becomes 4, while pirata 4 stays 4.
						if ((Globals.pirata < 1 + Globals.challengelist .Count)) {
							Globals.pirata = Globals.pirata+1;
						}
						// Reloads panel metadata for indices 0 and 1 after the counter may have
						// changed.
						Globals.panel .loadmetadata ( 0 );
						Globals.panel .loadmetadata ( 1 );
					}
					else if ((download.text.Contains ( "Drag" ) && download.text.Contains ( "Win" ))) {
						Globals.logindata ["challengesuccess"] = "1";
						boutwon = true;
						Globals.message = "You Just Won the Drag Race!";
					}
					else if ((download.text.Contains ( "Drift" ) && download.text.Contains ( "Win" ))) {
						Globals.logindata ["challengesuccess"] = "1";
						boutwon = true;
						Globals.message = "You Just Won the Drift Challenge!";
					}
					else if ((download.text.Contains ( "Win" ))) {
						Globals.logindata ["challengesuccess"] = "1";
						boutwon = true;
						Globals.message = "You Just Won the Quarter Mile!";
					}
					else {
						Globals.logindata ["challengesuccess"] = "0";
						boutwon = false;
						Globals.logindata [ ("chopprated" + Globals.logindata [ "currentchallenge"])] = Globals.logindata [ "chopprated"];
						Globals.message = "You Just lost the Quarter Mile!";
					}
				// Copies the outcome, customer id and rating to keys suffixed with the id, such as
				// "challengesuccess42", so results from different challenges do not overwrite each
				// other; finalizechallenge runs in between and marks the id done.
				Globals.logindata [ ("challengesuccess" + Globals.logindata [ "currentchallenge"])] = Globals.logindata [ "challengesuccess"];
                finalizechallenge();
				Globals.logindata [ ("customerid" + Globals.logindata [ "currentchallenge"])] = Globals.logindata [ "customerid"];
				Globals.logindata [ ("chopprated" + Globals.logindata [ "currentchallenge"])] = Globals.logindata [ "chopprated"];
				Globals.started = 99;
			}
            }
        }		else {
			// Reached on an error, an unfinished request or a reply of seven or fewer fields, not
			// only on a real time-out; both coroutines set started to 93.4 on failure.
			Globals.message = "Connection Time Out.";
			Globals.started = 93.4f;
		}
		yield break;
	}
	 /// <summary>
	 /// Sends eight fields, including cid, cuser and rategame, in one of four orders chosen as in
	 /// loadcar; each of these logindata entries must be non-null because ToString is called on it.
	 /// </summary>
	 virtual public IEnumerator  decline (  )  {
		string url = "";
		if ((Application.platform == RuntimePlatform.IPhonePlayer)) {
			url = "https://" + Globals.domain + "/mobile/ios/declinechallenge.php";
		}
		else {
			url = "https://" + Globals.domain + "/mobile/ouya/declinechallenge.php";
		}
		WWWForm form = new WWWForm ();
		form.AddField ( "declinechallenge" , "1" );
		int fieldOrder = Random.Range ( 0 , 100 );
		if ((fieldOrder < 25)) {
			form.AddField ( encryptString ( "password" , 0 ) , encryptString ( Globals.logindata [ "password"] .ToString() , 0 ) );
			form.AddField ( encryptString ( "cid" , 0 ) , encryptString ( Globals.logindata [ "cid"] .ToString() , 0 ) );
			form.AddField ( encryptString ( "username" , 0 ) , encryptString ( Globals.logindata [ "username"] .ToString() , 0 ) );
			form.AddField ( encryptString ( "challenger" , 0 ) , encryptString ( Globals.logindata [ "challenger"] .ToString() , 0 ) );
			form.AddField ( encryptString ( "version" , 0 ) , encryptString ( Globals.version .ToString() , 0 ) );
			form.AddField ( encryptString ( "rategame" , 0 ) , encryptString ( Globals.logindata [ "rategame"] .ToString() , 0 ) );
			form.AddField ( encryptString ( "pirata" , 0 ) , encryptString ( Globals.logindata [ "pirata"] .ToString() , 0 ) );
			form.AddField ( encryptString ( "cuser" , 0 ) , encryptString ( Globals.logindata [ "cuser"] .ToString() , 0 ) );
		}
		else if ((fieldOrder < 50)) {
			form.AddField ( encryptString ( "username" , 0 ) , encryptString ( Globals.logindata [ "username"] .ToString() , 0 ) );
			form.AddField ( encryptString ( "version" , 0 ) , encryptString ( Globals.version .ToString() , 0 ) );
			form.AddField ( encryptString ( "cuser" , 0 ) , encryptString ( Globals.logindata [ "cuser"] .ToString() , 0 ) );
			form.AddField ( encryptString ( "rategame" , 0 ) , encryptString ( Globals.logindata [ "rategame"] .ToString() , 0 ) );
			form.AddField ( encryptString ( "pirata" , 0 ) , encryptString ( Globals.logindata [ "pirata"] .ToString() , 0 ) );
			form.AddField ( encryptString ( "cid" , 0 ) , encryptString ( Globals.logindata [ "cid"] .ToString() , 0 ) );
			form.AddField ( encryptString ( "challenger" , 0 ) , encryptString ( Globals.logindata [ "challenger"] .ToString() , 0 ) );
			form.AddField ( encryptString ( "password" , 0 ) , encryptString ( Globals.logindata [ "password"] .ToString() , 0 ) );
		}
		else if ((fieldOrder < 75)) {
			form.AddField ( encryptString ( "cid" , 0 ) , encryptString ( Globals.logindata [ "cid"] .ToString() , 0 ) );
			form.AddField ( encryptString ( "challenger" , 0 ) , encryptString ( Globals.logindata [ "challenger"] .ToString() , 0 ) );
			form.AddField ( encryptString ( "username" , 0 ) , encryptString ( Globals.logindata [ "username"] .ToString() , 0 ) );
			form.AddField ( encryptString ( "cuser" , 0 ) , encryptString ( Globals.logindata [ "cuser"] .ToString() , 0 ) );
			form.AddField ( encryptString ( "version" , 0 ) , encryptString ( Globals.version .ToString() , 0 ) );
			form.AddField ( encryptString ( "rategame" , 0 ) , encryptString ( Globals.logindata [ "rategame"] .ToString() , 0 ) );
			form.AddField ( encryptString ( "pirata" , 0 ) , encryptString ( Globals.logindata [ "pirata"] .ToString() , 0 ) );
			form.AddField ( encryptString ( "password" , 0 ) , encryptString ( Globals.logindata [ "password"] .ToString() , 0 ) );
		}
		else {
			form.AddField ( encryptString ( "password" , 0 ) , encryptString ( Globals.logindata [ "password"] .ToString() , 0 ) );
			form.AddField ( encryptString ( "cid" , 0 ) , encryptString ( Globals.logindata [ "cid"] .ToString() , 0 ) );
			form.AddField ( encryptString ( "rategame" , 0 ) , encryptString ( Globals.logindata [ "rategame"] .ToString() , 0 ) );
			form.AddField ( encryptString ( "pirata" , 0 ) , encryptString ( Globals.logindata [ "pirata"] .ToString() , 0 ) );
			form.AddField ( encryptString ( "challenger" , 0 ) , encryptString ( Globals.logindata [ "challenger"] .ToString() , 0 ) );
			form.AddField ( encryptString ( "version" , 0 ) , encryptString ( Globals.version .ToString() , 0 ) );
			form.AddField ( encryptString ( "username" , 0 ) , encryptString ( Globals.logindata [ "username"] .ToString() , 0 ) );
			form.AddField ( encryptString ( "cuser" , 0 ) , encryptString ( Globals.logindata [ "cuser"] .ToString() , 0 ) );
		}
		WWW download = new WWW ( url , form );
		yield return StartCoroutine ( WaitForWWW ( download , 60f ) );
		// Success needs "Saved" anywhere in the reply; any other text, even with no network error,
		// takes the time-out branch.
		if (System.String.IsNullOrEmpty ( download.error ) && download.isDone && download.text.Contains ( "Saved" )) {
			// Writes the same key finalizechallenge writes, so a later loadcar reply for this id
			// applies no result.
			Globals.logindata [ ("challengedone" + Globals.logindata [ "currentchallenge"])] = "1";
		}
		else {
			Globals.message = "Connection Time Out.";
			Globals.started = 93.4f;
		}
		yield break;
	}
}
