/*
 * Draws a full-screen notice with a Buy Now button that opens a platform store search and, once
 * the shared timer12 reaches zero, a Continue button that removes the piratanotify component from
 * the c1_pcar object.
 */
using UnityEngine;

[System.Serializable]
public class piratanotify : MonoBehaviour
{
    // Variables for presentation.
    public Texture2D background;
    public int bwidth = 0;
    public int bheight = 0;

    public virtual void OnGUI()
    {

        // These are recomputed on every GUI call so the buttons follow the resolution; a 1920x1080
        // screen gives 384 by 108.
        bwidth = Screen.width / 5;
        bheight = Screen.height / 10;
		
		// The texture is loaded lazily; a failed load leaves it null, so it is tried again on the
		// next call.
		if(background == null) background = (Texture2D) Resources.Load("background");
		GUI.DrawTexture(new Rect (0, 0, Screen.width, Screen.height), background);
		
		// This style belongs to the shared skin, so the centred alignment is set back to
		// upper-left once the message is drawn.
		GUIStyle label = GUI.skin.GetStyle("Label");
		label.alignment = TextAnchor.UpperCenter;
		
		// Only the first character of the timer's text is shown, so 4.7 displays as 4.
		GUI.Label(new Rect(0, 2, Screen.width, 350),"Wait a second:\n\nYou are receiving this message because you are using a pirated version of this app.\n Calm down... I am still going to let you play it.\n\nI just wanted to ask you to please support the app by buying a copy below.\n\nI am just one person making this app and I don't really want you to pirate it, but I understand you have your reasons for doing it.\n\nIf you do not plan on buying it please recommend the app to other people that you believe will enjoy it and would like to purchase it.\n\nThere will be some limitations when you continue to play this pirated version.\nYou can click on the Continue button below after " + Globals.timer12.ToString()[0] + " seconds to get back to the game.");
		
		label.alignment = TextAnchor.UpperLeft;
		if (GUI.Button(new Rect(Screen.width/2 - bwidth - 5, Screen.height - bheight - 5, bwidth, bheight), "Buy Now"))
        {
			if(Application.platform == RuntimePlatform.IPhonePlayer)
			{
				Application.OpenURL ("itms-apps://ax.search.itunes.apple.com/WebObjects/MZSearch.woa/wa/search?media=software&term=Lowrider+Car+Game");
			}
			else
			{
				Application.OpenURL ("market://search?q=Lowrider Car Game");
			}
        }
		if(Globals.timer12 <= 0)
		{
			if (GUI.Button(new Rect(Screen.width/2 + 5, Screen.height - bheight - 5, bwidth, bheight), "Continue"))
			{
				Destroy(fixedupdate.gameobjects["c1_pcar"].GetComponent("piratanotify"));
			}
		}
    }

    // Called at the start.
    public virtual void Main()
    {

    }
}
