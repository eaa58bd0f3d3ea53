/*
 * Draws a paged help screen over the whole display while the main menu's shared state is 3. The
 * screen lists icons with their descriptions in pages of SiteStep rows, plus four buttons. Update
 * copies that state into EnabledHelp every frame, and OnGUI draws only while it is set. Because
 * the Back button writes state 0, the screen disappears from the next frame on. Site is the
 * current page: it indexes SectionDescription directly and picks ICONS and ICONDescription entries
 * in blocks of SiteStep.
 */
using System;
using UnityEngine;

[Serializable]
public class HowToPlay : MonoBehaviour
{
	public  bool       EnabledHelp     ;
	public  GUISkin    GUIcustomSkin   ;
    public  Vector2    screen          = new Vector2(0,0);		
	public  int        MAinMenuGUIState                   ;
	public  float      xb              = 0               ;
	public  Texture    BalckBackgropund                   ;
	public  Texture    ButtonBackgropund                  ;
	public  Texture[]  ICONS                              ;
	public  string[]   ICONDescription                    ;
	public  string[]   SectionDescription                 ;
	public  int        Site                         = 0  ;
	public  int        SiteStep                     = 6  ;
	public  float      YStep                        = .13f;
	public  float      IconSize                     = .11f;	

	public void Start()
	{
		EnabledHelp   = false;	
		// Font size comes from integer division of the screen width, so a 1100-pixel-wide screen
		// gives 20.
		GUIcustomSkin . label  . fontSize = Screen.width/55;
		GUIcustomSkin . button . fontSize = Screen.width/55;
	}	
	
	public void Update()
	{
		if(MainMenu.MAinMenuGUIState==3)
			EnabledHelp = true;
		else
			EnabledHelp = false;
	}	
	
	public void OnGUI()
	{
		GUI.skin = GUIcustomSkin;
		if(EnabledHelp)
		{
			GUI.DrawTexture( new Rect(0, 0, Screen.width, Screen.height), BalckBackgropund);
		
			// This check lets pages run past the last section heading without an index error; such
			// pages simply show no heading.
			if(Site<SectionDescription.Length)
				GUI.Label(new Rect(Screen.width * .015f, Screen.height * .1f, Screen.width * .8f, Screen.height * .08f), SectionDescription[Site]);
			
			for(int iterator=0; iterator<SiteStep; iterator++)
			{
				// Maps the row to a global icon index: with SiteStep 6 and Site 1, rows 0..5 show
				// icons 6..11. ICONDescription is read at the same index, so it needs at least as
				// many entries as ICONS.
				int realValue = iterator + (Site*SiteStep);
				if(realValue<ICONS.Length)
				{
					// Draw icon
					GUI.DrawTexture(new Rect(Screen.width * .05f, Screen.height * .2f + (iterator * (Screen.height * YStep)), Screen.height*YStep, Screen.height*YStep), ICONS[realValue]);
					// Draw the help.
					GUI.Label(new Rect(Screen.width * .15f, Screen.height * .2f + (iterator * (Screen.height * YStep)) + Screen.height * YStep *.15f, Screen.width * .44f, Screen.height * YStep), ICONDescription[realValue]);
				}
				
			}
			
			// All four buttons share one right-hand column that starts at 64% of the width and is
			// 28% wide, stacked at 20, 40, 60 and 80% of the height.
			float ZSize = .28f;
			float ZX    = .64f;
			Rect URLButtonRect = new Rect(Screen.width *ZX, Screen.height * .4f, Screen.width * ZSize, Screen.height * .11f);
			
			Rect OfficialWebsiteButtonRect = new Rect(Screen.width *ZX, Screen.height * .2f, Screen.width * ZSize, Screen.height * .11f);
			
			Rect BackButtonRect = new Rect(Screen.width *ZX, Screen.height * .8f, Screen.width * ZSize, Screen.height * .11f);
			
			Rect NextPageButtonRect = new Rect(Screen.width *ZX, Screen.height * .6f, Screen.width * ZSize, Screen.height * .11f);

			// The backgrounds are drawn before the buttons so that the button skin and text appear
			// on top of them.
			GUI.DrawTexture( BackButtonRect, ButtonBackgropund);
			GUI.DrawTexture( NextPageButtonRect, ButtonBackgropund);			
			GUI.DrawTexture( URLButtonRect, ButtonBackgropund);
			GUI.DrawTexture( OfficialWebsiteButtonRect, ButtonBackgropund);
			
			if (GUI.Button(OfficialWebsiteButtonRect, "Official Website"))
			{
				Application.OpenURL("http://www.game-studio.example/wordpress/?page_id=172");
			}
			
			
			
			if (GUI.Button( URLButtonRect, "How to Play (Video)"))
			{
				Application.OpenURL("https://www.youtube.com/watch?v=QvMS8h5hOD4");
			}
			
			if (GUI.Button(BackButtonRect, "Back"))
			{
				MainMenu.MAinMenuGUIState = 0;
			}
			
			// The last page is (ICONS.Length-1)/SiteStep; with 13 icons and SiteStep 6 pages read
			// 0..2, and Site wraps to 0 after the last page.
			if (GUI.Button( NextPageButtonRect, "Next Page [" + Site + "/" + (ICONS.Length-1)/SiteStep +"]"))
			{
				Site++;
				if(Site>(ICONS.Length-1)/SiteStep)
					Site = 0;
			}
		}
	}
}
