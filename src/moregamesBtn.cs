using UnityEngine;

public class moregamesBtn : MonoBehaviour {

	GameObject count;
	GUIText countext;
	GUITexture notification;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Taps are ignored while the more-games page is open, so it cannot be requested twice.
		if(Input.GetMouseButtonDown(0) && !IntegerAdsManager.Instance.IsMoreGamesShowing)
		{
			downFun();
		}
	}

	void downFun()
	{
		if (guiTexture.HitTest(Input.mousePosition))
		{
			IntegerAdsManager.Instance.ShowMoreGames() ;
			
		}
	}

	
}
