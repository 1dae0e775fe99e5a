/*
 * Runs the pause panel. It lays out its buttons from the screen width, and on a left click it
 * either closes the panel and resumes, returns to the "Menu" scene, or reloads the current scene.
 * Each of these three exits sets Time.timeScale back to 1 and sets AudioListener.volume from
 * mute.muted.
 */
using UnityEngine;

public class pausescreen : MonoBehaviour {
	
	
	private GUITexture menuBg;
    private GUITexture audioBtn;
    private GUITexture resetBtn;
    private GUITexture homeBtn;
    private GUITexture mGamesBtn;
    private GUITexture closeBtn;

	public string levelName;

    private bool mgamesclicked;
	
	public Color selectedOverColor;
	
	// Use this for initialization
	void Start () {
		
		levelName = Application.loadedLevelName;
		resetBtn = GameObject.Find("retry").guiTexture;
		// Offsets and sizes are fractions of the width only, so buttons keep their shape at any
		// resolution. At width 1100 the retry button is 122x110 at (231,-100).
		resetBtn.pixelInset = new Rect(Screen.width / 4.75f, -Screen.width/11, Screen.width/9, Screen.width/10);

		audioBtn = GameObject.Find("mute").guiTexture;
		audioBtn.pixelInset = new Rect(Screen.width / 2.85f, -Screen.width/11, Screen.width/9, Screen.width/10);
		homeBtn = GameObject.Find("home").guiTexture;
		homeBtn.pixelInset = new Rect(Screen.width / 13, -Screen.width/12, Screen.width/9, Screen.width/10);

		mGamesBtn = GameObject.Find("mgames").guiTexture;
		mGamesBtn.pixelInset = new Rect(Screen.width / 2.1f, -Screen.width/11, Screen.width/9, Screen.width/10);
		closeBtn = GameObject.Find("close").guiTexture;
		closeBtn.pixelInset = new Rect(Screen.width / 1.8f, Screen.width/15, Screen.width/20, Screen.width/20);
	}
	
	
	// Update is called once per frame
	void Update () {
	
	
		if(Input.GetMouseButtonDown (0)) {
			Ray clickRay = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit rayHit;
            // Clicks are ignored entirely while the more-games overlay is showing, before any
            // button is checked.
            if (IntegerAdsManager.Instance.IsMoreGamesShowing)
                return;
			// Close is tested by screen rect alone. Home and retry below act only when the click
			// ray also hits a collider within 100 units.
			MovementControl(Input.mousePosition);
			
			if (Physics.Raycast (clickRay, out rayHit, 100f)) {
				
				if(homeBtn.HitTest (Input.mousePosition)){
					
					// timeScale carries over between scenes, so it is reset before leaving.
					Time.timeScale = 1;
					Application.LoadLevel("Menu");

                    if (!mute.muted)
                    {
                        AudioListener.volume = 1;

                    }
                    else
                    {
                        AudioListener.volume = 0;

                    }
				}
				
				if(closeBtn.HitTest (Input.mousePosition))
				{
                    
				}
				
				if(resetBtn.HitTest (Input.mousePosition))
				{
					
					
                     
					// These statics outlive the reload, so they are set back before the current
					// scene index loads again. showbtns is cleared so the controls stay hidden
					// until smooth shows them.
					JControlledCar.passcamera=false;
                    JControlledCar.camview = 5;
					
					Application.LoadLevel(Application.loadedLevel);
                    smooth.showbtns = false;
					Time.timeScale=1;
                    if (!mute.muted)
                    {
                        AudioListener.volume = 1;

                    }
                    else
                    {
                        AudioListener.volume = 0;

                    }
				}
			
				
			}
		}
	}
	
	void MovementControl(Vector2 position){

		
		if(resetBtn.GetScreenRect().Contains(position)){
			
			
		}
		
		if(closeBtn.GetScreenRect().Contains(position)){
			// Resumes in place: the pause flag is cleared, time runs again and this panel's
			// GameObject is switched off. showbtns then re-enables the driving controls through
			// smooth.Update.
			JControlledCar.gamepause = false;
			Time.timeScale=1;
			gameObject.SetActive(false);
            if (!mute.muted)
            {
                AudioListener.volume = 1;

            }
            else
            {
                AudioListener.volume = 0;
            }
            smooth.showbtns = true;
			
		}
		if(homeBtn.GetScreenRect().Contains(position)){
			
			
		}

		if(audioBtn.GetScreenRect().Contains(position)){
			
		}
		
	}
}
