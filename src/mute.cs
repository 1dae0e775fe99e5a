/*
 * On click, reads the muteonabt preference and inverts it: volume goes to 0 or 1, and
 * mute_sprite.instance toggles the icon, which also writes the preference.
 */
using UnityEngine;

public class mute : MonoBehaviour {
	public Texture2D muteTex;
	public Texture2D unMuteTex;
	public static bool muted=false;
	// Use this for initialization
	void Start () {
	}

	void OnMouseDown() {
		print("OnMouseDown");
		
		if(PlayerPrefs.GetString("muteonabt")!="true")
		{
			muted=true;
			AudioListener.volume = 0f;
			mute_sprite.instance.ChangeTheDamnSprite();
		}
		else
		{
			muted=false;
			AudioListener.volume = 1f;
			mute_sprite.instance.ChangeTheDamnSprite();
		}
	}
}
