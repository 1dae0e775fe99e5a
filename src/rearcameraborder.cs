using UnityEngine;

public class rearcameraborder : MonoBehaviour 
{
	GUITexture border;

	// Use this for initialization
	void Start () 
	{
		border = GameObject.Find("cameraborder").guiTexture;

		// The border covers the whole screen, but it is sized only once in Start.
		border.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
