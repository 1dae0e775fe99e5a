/*
 * Shows a level-select grid of ten IMGUI buttons and loads the matching scene when a pressed
 * button's level is unlocked. Progress is one integer read from PlayerPrefs under
 * "levelcompletecheck1". Level N opens when that value is at least N, and level 1 always opens.
 */
using UnityEngine;

public class levels : MonoBehaviour {
	/// <summary>
	/// Highest unlocked level number. GetInt yields 0 when the key was never saved, which leaves
	/// only level 1 playable.
	/// </summary>
	int levelcompletecheck1;
	// Use this for initialization
	void Start () {
		// Read only here, so a value saved later during this scene is not seen until the scene
		// loads again.
		levelcompletecheck1 = PlayerPrefs.GetInt("levelcompletecheck1");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnGUI()
	{
		// Rects are rebuilt on every OnGUI call from the current screen size. Columns sit at 1/6,
		// 1/3 and 1/2 of the width, and each button is 1/8 of the width and height. On 1200x800
		// the first button is 150x100 at (200,100).
		Rect level1rect=new Rect(Screen.width/6,Screen.height/8,Screen.width/8,Screen.height/8);
		Rect level2rect=new Rect(Screen.width/3,Screen.height/8,Screen.width/8,Screen.height/8);
		Rect level3rect=new Rect(Screen.width/2,Screen.height/8,Screen.width/8,Screen.height/8);



		Rect level4rect=new Rect(Screen.width/6,Screen.height/3.5f,Screen.width/8,Screen.height/8);
		Rect level5rect=new Rect(Screen.width/3,Screen.height/3.5f,Screen.width/8,Screen.height/8);
		Rect level6rect=new Rect(Screen.width/2,Screen.height/3.5f,Screen.width/8,Screen.height/8);

		Rect level7rect=new Rect(Screen.width/6,Screen.height/2.25f,Screen.width/8,Screen.height/8);
		Rect level8rect=new Rect(Screen.width/3,Screen.height/2.25f,Screen.width/8,Screen.height/8);
		Rect level9rect=new Rect(Screen.width/2,Screen.height/2.25f,Screen.width/8,Screen.height/8);
		// The last button sits alone in the middle column, on a fourth row.
		Rect level10rect=new Rect(Screen.width/3,Screen.height/1.6f,Screen.width/8,Screen.height/8);

		if(GUI.Button(level1rect,"LEVEL 1"))
		{
			Application.LoadLevel("LEVEL1");
		}

		if(GUI.Button(level2rect,"LEVEL 2"))
		{
			// Either test passes for any value of 2 or more. With a stored 1 the press is ignored
			// and nothing loads.
			if(levelcompletecheck1 > 1|| levelcompletecheck1 == 2)
			{
				Application.LoadLevel("LEVEL2");
			}
		}
		if(GUI.Button(level3rect,"LEVEL 3"))
		{
			if(levelcompletecheck1 > 2 || levelcompletecheck1 == 3)
			{
				Application.LoadLevel("LEVEL3");
			}
		}
		if(GUI.Button(level4rect,"LEVEL 4"))
		{
			if(levelcompletecheck1 > 3 || levelcompletecheck1 == 4)
			{
				Application.LoadLevel("LEVEL4");
			}
		}
		if(GUI.Button(level5rect,"LEVEL 5"))
		{
			if(levelcompletecheck1 > 4 || levelcompletecheck1 == 5)
			{
				Application.LoadLevel("LEVEL5");
			}
		}
		if(GUI.Button(level6rect,"LEVEL 6"))
		{
			if(levelcompletecheck1 > 5|| levelcompletecheck1 == 6)
			{
				Application.LoadLevel("LEVEL6");
			}
		}if(GUI.Button(level7rect,"LEVEL 7"))
		{
			if(levelcompletecheck1 > 6 || levelcompletecheck1 == 7)
			{
				Application.LoadLevel("LEVEL7");
			}
		}
		if(GUI.Button(level8rect,"LEVEL 8"))
		{
			if(levelcompletecheck1 > 7 || levelcompletecheck1 == 8)
			{
				Application.LoadLevel("LEVEL8");
			}
		}
		if(GUI.Button(level9rect,"LEVEL 9"))
		{
			if(levelcompletecheck1 > 8 || levelcompletecheck1 == 9)
			{
				Application.LoadLevel("LEVEL9");
			}
		}
		if(GUI.Button(level10rect,"LEVEL 10"))
		{
			if(levelcompletecheck1 > 9 || levelcompletecheck1 == 10)
			{
				Application.LoadLevel("LEVEL10");
			}
		}
	}
}
