using UnityEngine;

public class promoAllignment : MonoBehaviour 
{
	GUITexture promoAd;

	// Use this for initialization
	void Start () 
	{
		promoAd = GameObject.Find("promo").guiTexture;
		// The inset is half the screen width wide and a quarter tall, so 800 wide gives 400 by
		// 200.
		promoAd.pixelInset = new Rect(0, 0, (Screen.width/2), (Screen.width/4));
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
