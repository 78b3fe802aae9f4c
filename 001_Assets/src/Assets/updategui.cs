using UnityEngine;

public class updategui : MonoBehaviour
{
	public GameObject lowrider;
	public GameObject pcar;
	public controlstouch controlstouch;
    public functions functions;
    public guiupdate guiupdate;
    public UIToolkit textToolkit;
	public UIText text;
	public UITextInstance text1;
	public UITextInstance text2;
	public UITextInstance text3;
	public UITextInstance text4;
    /// <summary>
    /// Last max-height text written to text1, so text1 is only rewritten in Update when
    /// Globals.c1_maxheightd changes; c2_maxheightd does the same for text2.
    /// </summary>
    public string c1_maxheightd;
	public string c2_maxheightd;
    public int dancingmultiplier;
    /// <summary>
    /// Last countdown digits shown in text3, compared each frame so "Time Left" is only rewritten
    /// when the whole-second part changes.
    /// </summary>
    public string timer5;
	public float x;
	public float y;
	public int started;
    public UIToolkit buttonToolkit;
    public GameObject UICHECK;
    public UI UI;

	/// <summary>
	/// Requires scene objects named "Lowrider", "c1_pcar" and "UIToolkit - Text"; if any is
	/// missing, the GetComponent call on the null result throws before the HUD texts exist.
	/// </summary>
	void  Start (){
		if(Globals.fullmobile != 1){
			EnableAds ();
		}
		lowrider = GameObject.Find("Lowrider");
		pcar = GameObject.Find("c1_pcar");	
		functions = (functions)lowrider.GetComponent("functions");
		guiupdate = (guiupdate)lowrider.GetComponent("guiupdate");
		controlstouch = (controlstouch)pcar.GetComponent("controlstouch");
		textToolkit = (UIToolkit)GameObject.Find("UIToolkit - Text").GetComponent("UIToolkit");	
		text = new UIText(textToolkit, "prototype", "prototype.png");
		// Four HUD labels share one UIText font: player max at top left, AI max at top right,
		// timer at bottom, cash at bottom right.
		text1 = text.addTextInstance("Max: " + Globals.c1_maxheightd, 0f, 0f, 1.2f, 1, Color.white, UITextAlignMode.Left, UITextVerticalAlignMode.Top );
        text1.positionFromTopLeft(0.05f, 0.05f);
		text2 = text.addTextInstance("AI Max: " + Globals.c2_maxheightd, 0.0f, 0.0f, 1.2f, 1, Color.white, UITextAlignMode.Right, UITextVerticalAlignMode.Top);
        text2.positionFromTopRight(0.05f, 0.05f);	
		text3 = text.addTextInstance(" ", 0f, 0f, 1.2f, 1, Color.white, UITextAlignMode.Right, UITextVerticalAlignMode.Top);		
        text3.positionFromBottom(0.05f, 0.05f);
		text4 = text.addTextInstance("Cash: " + Globals.cash, 0f, 0.0f, 1.2f, 1, Color.white, UITextAlignMode.Right, UITextVerticalAlignMode.Top);
        text4.positionFromBottomRight(0.05f, 0.05f);	
		// In screenshot mode the labels are created and then emptied, so the HUD stays blank.
		if(Globals.screenshot == 1)
		{
			text1.clear ();
			text2.clear ();
			text3.clear ();
			text4.clear ();			
		}
	}
	
	/// <summary>
	/// Swaps the shared "UIToolkit - Buttons" and "UIToolkit - Text" objects under "UI" for freshly
	/// built ones as this object is destroyed.
	/// </summary>
	void OnDestroy ()
    {
        UICHECK = GameObject.Find("UI");
        UI = (UI)UICHECK.GetComponent("UI");
        GameObject buttonObject = new GameObject("UIToolkit - Buttons2");
        // The object stays inactive while the toolkit is added and given its sheet name and
        // material, so it only wakes up once configured.
        buttonObject.SetActive(false);
        buttonObject.transform.parent = UICHECK.transform;
        buttonObject.layer = 8;
        // The same buttonToolkit field is reused for the text toolkit below; after this method it
        // refers to the text one.
        buttonToolkit = (UIToolkit)buttonObject.AddComponent("UIToolkit");
        buttonToolkit.texturePackerConfigName = "TLGsheet";
        Material buttonMaterial = new Material(Shader.Find("UIToolkit/Alpha Enabled (Default)"));
        buttonToolkit.material = buttonMaterial;
        buttonObject.SetActive(true);
        buttonToolkit.loadTextureAndPrepareForUse();
        // The old object is found by name before the new one is renamed, so Find cannot return the
        // replacement; after the rename, later lookups of this name get the new toolkit.
        Destroy(GameObject.Find("UIToolkit - Buttons"));
        buttonObject.name = "UIToolkit - Buttons";

        GameObject textObject = new GameObject("UIToolkit - Text2");
        textObject.SetActive(false);
        textObject.transform.parent = UICHECK.transform;
        textObject.layer = 8;
        buttonToolkit = (UIToolkit)textObject.AddComponent("UIToolkit");
        buttonToolkit.texturePackerConfigName = "textDemoSheet";
        Material textMaterial = new Material(Shader.Find("UIToolkit/Alpha Enabled (Default)"));
        buttonToolkit.material = textMaterial;
        textObject.SetActive(true);
        buttonToolkit.loadTextureAndPrepareForUse();
        Destroy(GameObject.Find("UIToolkit - Text"));
        textObject.name = "UIToolkit - Text";
    }
	
	void  Update (){
		if(Globals.screenshot != 1){
			// Only states 9 and 32 drive the labels; state 32 counts down a round and state 9
			// shows the player max and cash.
			if((int)Globals.started == 9 || (int)Globals.started == 32)
			{
				// A redrawgui value of 2 forces all labels to be rebuilt and repositioned, and is
				// reset to 0 below so this runs once per request.
				if(Globals.redrawgui == 2)
				{
                    text1.clear();
                    text2.clear();
                    text3.clear();
                    text4.clear();
					text1.text = "Max: " + Globals.c1_maxheightd;
                    text1.positionFromTopLeft(0.05f, 0.05f);
                    // Game types 2 and 3 have no AI, so the AI label is blanked.
                    if(Globals.gametype == 2 || Globals.gametype == 3)
                    {
                        text2.text = " ";
                        text2.positionFromTopRight(0.05f, 0.05f);
                    }
                    else
                    {
					    text2.text = "AI Max: " + Globals.c2_maxheightd;
                        text2.positionFromTopRight(0.05f, 0.05f);
                    }
					if(Globals.started == 9)
					{
						text2.text = " ";
						text3.positionFromBottom(0.05f, 0.05f);					
					}
					if(Globals.redrawgui == 2 )
					{
						Globals.redrawgui = 0 ;
					}
				}
				if(Globals.started == 9)
				{
					if(Globals.countdown9 == 1)
					{			
						// Shows only the first character of the timer, e.g. timer9 3.72 gives "3".
						text1.text = "One or more cars are not on the ground or are broken. " + Globals.timer9.ToString()[0].ToString() + "\nYou may need to reset the game.";													
					}
					else if (Globals.started == 9)
					{
						text1.text = "Max: " + Globals.c1_maxheightd;
					}
					else
					{
						text1.text = string.Empty;
					}
					text4.text = "Cash: " + Globals.cash;
				}	
				if((int)Globals.started == 32 && Globals.screenshot != 1)
				{


					// Reaching zero ends the round: gameend runs on functions, the state moves to
					// 33 so this branch stops, and guiupdate takes over the screen.
					if(Globals.timer5 == 0)
					{
						functions.SendMessage("gameend");
						Globals.started = 33;
						guiupdate.enabled = true;
                        text1.clear();
                        text2.clear();
                        text3.clear();
                        text4.clear();
                    }
					else
					{
						
						
						// The whole seconds are read from the timer's text: 7.53 has "." second
						// and shows "7", while 42.1 shows "42".
						if(Globals.timer5.ToString()[1].ToString() == ".")
						{
							if(Globals.timer5.ToString()[0].ToString() != timer5)
							{
								text3.text = "Time Left: " + Globals.timer5.ToString()[0];
								timer5 = Globals.timer5.ToString()[0].ToString();		
							}
						}
						else
						{

							if(Globals.timer5.ToString()[0]+ string.Empty + Globals.timer5.ToString()[1].ToString() != timer5)
							{
								text3.text = "Time Left: "  + Globals.timer5.ToString()[0] + string.Empty + Globals.timer5.ToString()[1];
						
								timer5 = Globals.timer5.ToString()[0]+ string.Empty + Globals.timer5.ToString()[1].ToString();
							
							}
						}
					}
					
					
					
					
				}

				if(Globals.started == 9 && Globals.screenshot != 1 || Globals.started == 32 && Globals.screenshot != 1)
				{

				
					// In game type 2 during a round, text1 shows the max as money with the
					// multiplier, e.g. "Max: $120 X3", and is redrawn when either value changes.
					if(Globals.gametype == 2 && Globals.started == 32)
					{
						if(Globals.c1_maxheightd != c1_maxheightd || Globals.dancingmultiplier != dancingmultiplier)
						{
							text1.text = "Max: $" + Globals.c1_maxheightd + " X" + Globals.dancingmultiplier;
							dancingmultiplier = Globals.dancingmultiplier;
							c1_maxheightd = Globals.c1_maxheightd;
						}
					}
					else if(Globals.c1_maxheightd != c1_maxheightd)
					{
						text1.text = "Max: " + Globals.c1_maxheightd;
						c1_maxheightd = Globals.c1_maxheightd;
					}
					if(Globals.gametype != 2 && Globals.gametype != 3 && Globals.started == 32 && Globals.c2_maxheightd != c2_maxheightd)
					{
						text2.text = "AI Max: " + Globals.c2_maxheightd;
						c2_maxheightd = Globals.c2_maxheightd;
					}

					if(Globals.started == 32 && Globals.gametype != 2)
					{
						// Heights are compared as truncated ints, so 5.9 against 5.2 is a tie and
						// a tie turns the AI label green.
						if((int)Globals.c1_maxheightc > (int)Globals.c2_maxheightc)
						{		
							text1.setColorForAllLetters(Color.green);
							text2.setColorForAllLetters(Color.white);
						}
						else
						{
							text1.setColorForAllLetters(Color.white);	
							text2.setColorForAllLetters(Color.green);							
						}
					}
				}
				// Runs last, so while the wall timer is above 0.09 this message replaces any text1
				// set earlier in the frame; e.g. timer4 2.4 shows "2".
				if(Globals.onwall == 1 && Globals.screenshot != 1){
					if(Globals.timer4 > 0.09){
						text1.text = "Car hit wall or AI, please wait " + Globals.timer4.ToString()[0];									
					}
					else if(Globals.started == 9 || Globals.started == 32)
					{
						text1.text = "Max: " + Globals.c1_maxheightd;
					}
					else
					{
						text1.text = string.Empty;
					}
					
				}
			}
			else if(Globals.redrawgui == 2)
			{
                text1.clear();
                text2.clear();
                text3.clear();
                text4.clear();
            }
		}
	}

	public void EnableAds () {
    }
	
	public void DisableAds () {
    }
}
