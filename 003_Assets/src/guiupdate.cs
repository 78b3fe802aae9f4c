using UnityEngine;

public partial class guiupdate : MonoBehaviour
{
	public virtual void ClickedButton(int num)
	{
		ActiveButton[MyCount] = false;
        SubmitedButton[MyCount] = true;
        Submited = false;
	}

    // Called every frame.
    public virtual void Update()
    {		
		// Acceptable range check
		if(MyCount >= ButtonNames.Count)
			MyCount = 0;
		
		// Loop through the items to see if anything is being bought
        if (Globals.started == 22.2f && oneitemonly == 1)
        {
            int found = 0;
            for (v = 0; v < int.Parse(Globals.items["items"].ToString()); v++)
            {
                if (Globals.buying["upgrade" + v] == null)
                {
                    if (Globals.items["type" + v] == null) Globals.items["type" + v] = "1";
                    if (int.Parse(Globals.items["type" + v]) == 1) Globals.buying["upgrade" + v] = 4;
                    else if (int.Parse(Globals.items["type" + v]) == 2) Globals.buying["upgrade" + v] = 4;
                    else if (int.Parse(Globals.items["type" + v]) == 3) Globals.buying["upgrade" + v] = 1;
                    else if (int.Parse(Globals.items["type" + v]) == 4) Globals.buying["upgrade" + v] = 1;
                }
                if (Globals.items["ignore" + v] != "1")
                {
                    if (found != 1)
                    {
                        if (int.Parse(Globals.items["type" + v]) == 1 || int.Parse(Globals.items["type" + v]) == 2)
                        {
                            if (Globals.buying["upgrade" + v] != null)
                            {
                                // If an item is currently being bought...
                                if (!Equals(Globals.buying["upgrade" + v], 4))
                                {
                                    // If this item is not the same as the current purchase...
                                    if (currentpurchase != v)
                                    {
                                        // We set the newly found item to the current purchase.
                                        currentpurchase = v;
										// Switch the current status to 'found++'
                                        found++;
                                    }
                                }
                            }
                        }
                        else if (int.Parse(Globals.items["type" + v]) == 3)
                        {
                            // If an item is currently being bought...
                            if (Globals.buying["upgrade" + v] != null)
                            {
                                // If an item is currently being bought...
                                if (!Equals(Globals.buying["upgrade" + v], 1))
                                {
                                    // If this item is not the same as the current purchase...
                                    if (currentpurchase != v)
                                    {
                                        // We set the newly found item to the current purchase.
                                        currentpurchase = v;
                                        // Switch the current status to 'found++'
                                        found++;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Loop through the items to see if anything is being bought
            for (v = 0; v < int.Parse(Globals.items["items"].ToString()); v++)
            {
                if (Globals.items["ignore" + v] != "1" && oneitemonly == 1)
                {
                    if (int.Parse(Globals.items["type" + v]) == 1 || int.Parse(Globals.items["type" + v]) == 2)
                    {
                        if (currentpurchase != v && int.Parse(Globals.buying["upgrade" + v].ToString()) != 4)
                        {
                            // We cancel the buy.
                            Globals.buying["upgrade" + v] = 4;
                        }
                    }
                    else if (int.Parse(Globals.items["type" + v]) == 3)
                    {
                        if (currentpurchase != v && int.Parse(Globals.buying["upgrade" + v].ToString()) != 1)
                        {
                            // We cancel the buy.
                            Globals.buying["upgrade" + v] = 1;
                        }
                    }
                }
            }
        }

        if (Globals.countdown11 == 1)
        {
            Globals.timer11 -= Time.deltaTime;
            if (Globals.timer11 < 0)
            {
                Globals.timer11 = 0;
                Globals.countdown11 = 2;
            }
        }
	}

    // Function that edits the RGB values for the the custom color option.
    public Color RGBLabelSlider(Rect screenRect, Color rgb)
    {
        rgb.r = CompoundControls.LabelSlider(screenRect, rgb.r, 1f, "Red");
        screenRect.y = screenRect.y + 60;
        rgb.g = CompoundControls.LabelSlider(screenRect, rgb.g, 1f, "Green");
        screenRect.y = screenRect.y + 60;
        rgb.b = CompoundControls.LabelSlider(screenRect, rgb.b, 1f, "Blue");
        return rgb;
    }

    // Called at the start of the script.
    public virtual void Main()
    {
		/**************************
		*     DEFINE VARIABLES    *
		** DO NOT EDIT BELOW THIS **
		*** NUMERIC VAR INT = 0 ***
		*** TEXT VAR STRING = '' **
		*** TRUE FALSE VAR = 2   **
		***************************/
		// Temporary variables for upgrades.
		Globals.tempflpump = 0;
        Globals.tempfrpump = 0;
        Globals.tempblpump = 0;
        Globals.tempbrpump = 0;
		
		// Variable that stores the drawing text.
        Globals.drawing = "";
		// Variable that stores the drawing function.
		Globals.drawingfunction = "";
        // The width of the paint pen.
        Globals.drawwidth = 0;
        // The speed of the paint.
        Globals.drawspeed = 0.005f;
		
		// Dictionary for the hop data.
        Globals.hopdata["entries"] = 0;
		// The debug variable shows the debug information.
		Globals.debug = 0;

		// Variable that shows if the user is underground.
		Globals.underground = 0;
		
		// Variables that count the bumpercounts of the cars.
        Globals.c1_bumpercount = 0;
        Globals.c2_bumpercount = 0;
		// Record of max bbhits for the cars.
        Globals.c1_maxbbhits = 0;
        Globals.c2_maxbbhits = 0;
		// The limit on cars to spawn in the overworld.
		Globals.carmax = 7;
		
		// Variable that gets set when initialization is complete.
		Globals.started = 0;
		
		// The current username that is logged in.
        Globals.username = "";
		// The amount of credits the user currently has.
        Globals.cash = 0;
		// User total wins count.
        Globals.wins = 0;
		// If player 2 is a computer the opponent total wins count.
		Globals.aiwins = 0;
		// The user racing wins count.
        Globals.winsr = 0;
		// If player 2 is a computer the racers total wins count.
		Globals.aiwinsr = 0;
		
		// The string that is displayed while on the loading screen before the game loads.
		Globals.loaded = "";
		// Variable that gets set when textures in the game are loaded.
		Globals.textures = 0;
		
		// Variable that gets set when the racers opponent scrapes you.
		Globals.scrape = 0;
		
		// Variable that gets disabled when performance is under a certain amount.
        Globals.reflections = 1;
		
		// The interval for checking the currently saved screenshot.
		Globals.screenshotstatus = 0;

        // Gametype variable that checks the current mode you are playing in.
        Globals.gametype = 0;
		// Variable that stores the amount of credits inputted on the betting the race screen.
		Globals.betamount = "0";
		
		// Timers in the game.
		Globals.timer1 = 3;
        Globals.timer2 = 0;
        Globals.timer3 = 0;
        Globals.timer4 = 0;
        Globals.timer5 = 0;
		
		// Variable that gets set when cars are loaded.
        Globals.ccheck = 0;
		
		// Variables that control the Kill Timer
		Globals.countdown7 = 0;
        Globals.timer7 = 0;
		Globals.countdown8 = 0;
        Globals.timer8 = 0;
		
		// Variable that reloads the cars if the Profile Selection screen is on.
		Globals.reloadcars = 0;
		
		// Variables that show the power on the remote control.
		Globals.p1power = 0;
		Globals.p2power = 0;
		Globals.p3power = 0;
		Globals.p4power = 0;
		
		// Variable used for Car Rightclick. Shows changable property.
		Globals.colorchange = "temp";
		// Variable used for the Guest account. Gets set to 1 if the user is a guest.
        Globals.guest = 0;
		
		/****************************
		***** INITALIZE VARIABLES ***
		******** (OPTIONAL) ********
		****************************/
		
		// Initialize Audio Volume to 50%.
		// This is the setting used for the whole game.
        AudioListener.volume = 0.5f;
		
		// These are globally used colors are need to be initialized.
		drawcolor = new Texture2D(128, 128, TextureFormat.ARGB32, false);
		color1 = new Texture2D(128, 128, TextureFormat.ARGB32, false);
        color2 = new Texture2D(128, 128, TextureFormat.ARGB32, false);
        color3 = new Texture2D(128, 128, TextureFormat.ARGB32, false);
        color4 = new Texture2D(128, 128, TextureFormat.ARGB32, false);
        color5 = new Texture2D(128, 128, TextureFormat.ARGB32, false);
		color6 = new Texture2D(128, 128, TextureFormat.ARGB32, false);
        color7 = new Texture2D(128, 128, TextureFormat.ARGB32, false);
        tempcolor = new Texture2D(128, 128, TextureFormat.ARGB32, false);
		// These are globally used textures that are need to be initialized.
		poor = new Texture2D(128, 128, TextureFormat.ARGB32, false);
		common = new Texture2D(128, 128, TextureFormat.ARGB32, false);
        uncommon = new Texture2D(128, 128, TextureFormat.ARGB32, false);
        rare = new Texture2D(128, 128, TextureFormat.ARGB32, false);
		legendary = new Texture2D(128, 128, TextureFormat.ARGB32, false);
        shot1 = new Texture2D(width, height, TextureFormat.ARGB32, false);
		shot2 = new Texture2D(100, 100, TextureFormat.ARGB32, false);
		spcar = new Texture2D(100, 100, TextureFormat.ARGB32, false);
		dpcar = new Texture2D(100, 100, TextureFormat.ARGB32, false);
    }
}
