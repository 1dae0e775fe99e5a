using UnityEngine;

public class mute : MonoBehaviour {
	public Texture2D muteTex;
	public Texture2D unMuteTex;
	public static bool mute1=false;
	// Use this for initialization
	void Start () {
	}

	void OnMouseDown() {
		print("OnMouseDown");
		
		if(PlayerPrefs.GetString("muteonabt")!="true")
		{
			mute1=true;
			AudioListener.volume = 0f;
			mute_sprite.mee.ChangeTheDamnSprite();
		}
		else
		{
			mute1=false;
			AudioListener.volume = 1f;
			mute_sprite.mee.ChangeTheDamnSprite();
		}
	}
}
