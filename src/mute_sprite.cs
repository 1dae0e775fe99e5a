/*
 * Shows a mute icon whose sprite mirrors the muteonabt preference. Start registers the static
 * instance, applies the saved setting to AudioListener volume, and picks sprite2 for muted or
 * sprite1 otherwise.
 */
using UnityEngine;

public class mute_sprite : MonoBehaviour {

	
	public Sprite sprite1;
	public Sprite sprite2;
	public SpriteRenderer spriteRenderer;
	public static mute_sprite instance;


	// Use this for initialization
	void Start () {
		instance=this;
		spriteRenderer = GetComponent<SpriteRenderer>();
		if(spriteRenderer.sprite == null) {
			spriteRenderer.sprite = sprite1;
		}
		if(PlayerPrefs.GetString("muteonabt")=="true")
		{
			print("in muteeeeeeeeee");
			
			AudioListener.volume = 0f;
			spriteRenderer.sprite=sprite2;
		}

		else
		{
			AudioListener.volume = 1f;
			print("sounddddddddddd");
			spriteRenderer.sprite=sprite1;
		}
	}
	

	// Update is called once per frame
	void Update ()
	{
		if(Input.GetMouseButtonDown(0))
		{
			
			
		}
	}

	/// <summary>
	/// Toggles by the current sprite, not by the stored preference, and saves "true" when switching
	/// to sprite2.
	/// </summary>
	public void ChangeTheDamnSprite()
	{
		if(spriteRenderer.sprite == sprite1)
		{
			PlayerPrefs.SetString("muteonabt","true");
			spriteRenderer.sprite=sprite2;
		}
		else
		{
			PlayerPrefs.SetString("muteonabt","false");
			spriteRenderer.sprite=sprite1;
		}



	}
}
