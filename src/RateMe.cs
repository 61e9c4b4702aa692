/*
 * Drives a rating panel made of a row of star sprites and a button whose sprite is "contact" at
 * two stars or fewer and "rate" above that. Hovering a star sets the count, then OnRate opens a
 * feedback email or the store page by that count, and OnDismiss hides the panel and restores
 * GameManager panels.
 */
using UnityEngine;

public class RateMe : MonoBehaviour {

	private int Starval;
    public UISprite rateSprite;
	public UISprite[] StarSprites;
    public GameObject RateButton;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


    void OnEnable()
    {
        RateButton.SetActive(true);
		// Each opening resets to four stars, whatever was hovered before.
		Starval = 4;
		if (Starval <= 2) {
			rateSprite.spriteName = "contact";
		} else {
			rateSprite.spriteName = "rate";		
		}
		
		for (int i = 0; i < Starval; i++) {
			StarSprites[i].spriteName = "yellow star";
		}
		for (int i = Starval; i < StarSprites.Length; i++) {
			StarSprites[i].spriteName = "dull star";
		}
    }
	
	void OnStar (GameObject button)
	{

	}
	void OnStarHover (GameObject button)
	{
        RateButton.SetActive(true);
		// Button names must be digits; for example "3" lights indices 0 to 2, and int.Parse throws
		// on any other name.
		Starval = int.Parse(button.name);
		if (Starval <= 2) {
			rateSprite.spriteName = "contact";
		} 
        else 
        {
			rateSprite.spriteName = "rate";		
		}
		for (int i = 0; i < Starval; i++) {
			StarSprites[i].spriteName = "yellow star";
		}
		for (int i = Starval; i < StarSprites.Length; i++) {
			StarSprites[i].spriteName = "dull star";
		}
	}

	public void OnRate ()
	{
		if (Starval <= 2) {
			string email = WWW.EscapeURL("feedback@studio.example");
			string subject = WWW.EscapeURL("Basketball X Feedback");
			string body = WWW.EscapeURL("Please share your valuable feedback and suggestions so that we can improve the game.");


			
			Application.OpenURL("mailto:" + email + "?subject=" + subject + "&body=" + body);
		}
		else
		{
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.basketballgame&hl=en");
		}
        OnDismiss();
	}




    public void OnDismiss()
    {
        gameObject.SetActive(false);
		// Level 0 restores the header and side panel; other levels restore the game-over panel.
		if (Application.loadedLevel == 0) {
		    GameManager._instance.panelHeader.SetActive(true);
            GameManager._instance.sidePanelObject.SetActive(true);
		}else {
		    GameManager._instance.panelGameOver.SetActive(true);
		}
        GameManager._instance.isRateFocused = false;
        
    }
}
