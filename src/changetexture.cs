/*
 * Drives an on-screen gear selector by touch swipes over the gearset GUITexture. A touch's begin
 * and end positions give a swipe delta, and a delta of more than 10 pixels moves the gear knob
 * between a middle, a right and a down slot. Start sizes the background, gearset and knob from the
 * screen width. Update reads touches each frame only while multitouch.controls is active. The
 * static flags isMiddle, isright and swipegear expose the current slot to other scripts, and Start
 * resets them on each scene load.
 */
using UnityEngine;

public class changetexture : MonoBehaviour
{
	Vector2 pos1 = new Vector2(0,0);
	Vector2 pos2 = new Vector2(0, 0);

	public GameObject gear;
	public GUITexture gearset;
	
	bool isclicked=false;
	bool isdown=false;
	public static bool isright = false;
	bool isup=false;

	public static bool swipegear;
	public static bool park;
	static bool yesornot;

	GameObject Gearbackground;
	float swipex ;
	float swipey;
	public static bool isMiddle=true;

	// Use this for initialization
	void Start()
	{
		Input.multiTouchEnabled = true;
		
		if(JControlledCar.currentlevel !=5 && JControlledCar.currentlevel !=9)
		{
			gear.AddComponent<GUITexture>().texture = Resources.Load("bup")as Texture2D;
		}
		else
			gear.AddComponent<GUITexture>().texture = Resources.Load("bup")as Texture2D;
		
		Gearbackground = GameObject.Find("Gearbackground");
		
		Gearbackground.guiTexture.pixelInset = new Rect(-(Screen.width/100), (Screen.width/100), Screen.width/3.4f, (Screen.width/2.7f));

		gearset.texture= Resources.Load("GEARDOWN")as Texture2D;
		gearset.pixelInset = new Rect(-(Screen.width/100), (Screen.width/100), Screen.width/3.4f, (Screen.width/2.7f));

		gear.guiTexture.pixelInset = new Rect(Gearbackground.guiTexture.pixelInset.width/2, Gearbackground.guiTexture.pixelInset.height/1.5f,(Screen.width/20), (Screen.width/20));
		
		swipegear = false;
		isright = false;
		park = false;
		isMiddle =true;
	}
	
	
	// Update is called once per frame
	void Update() 
	{ 
		if(Input.touches.Length < 0)
			return;
		foreach(Touch touch in Input.touches)
		{
			for(int i=0; i < Input.touchCount ;i++)
			{
				if(gearset.HitTest(Input.GetTouch(i).position)&& multitouch.controls.activeInHierarchy)
				{
					if( Input.GetTouch(i).phase == TouchPhase.Began )
					{
						pos1 = Input.GetTouch(i).position;
					}
					if(Input.GetTouch(i).phase == TouchPhase.Ended )
					{
						pos2 = Input.GetTouch(i).position;
						// Start minus end, so a touch moving toward smaller x gives a positive
						// value; e.g. began at x=300 and ended at x=250 gives 50, which passes the
						// 10 threshold and moves the knob only if it sits in the middle slot.
						swipex = pos1.x - pos2.x;
						swipey = pos1.y - pos2.y;
						print("touchdata Ended xx"+(swipex) + " yy "+(swipey));
						
						if((swipex > 10) && isMiddle )
						{
							gear.guiTexture.pixelInset = new Rect(Gearbackground.guiTexture.pixelInset.width/6	, Gearbackground.guiTexture.pixelInset.height/1.5f, (Screen.width/20), (Screen.width/20));
							isright = true;
							isMiddle = false;
						}
						if((swipex < -10) && isright)
						{
							gear.guiTexture.pixelInset = new Rect(Gearbackground.guiTexture.pixelInset.width /2	, Gearbackground.guiTexture.pixelInset.height /1.5f, (Screen.width/20), (Screen.width/20));
							isright = false;
							isMiddle = true;
						}
						
						// A downward swipe works only from the middle slot and sets swipegear, so
						// a knob in the right slot must be swiped back to the middle first; the
						// earlier sideways branch clears isMiddle, so one swipe never moves the
						// knob twice.
						if((swipey > 10) && isMiddle)
						{
							gear.guiTexture.pixelInset = new Rect(gear.guiTexture.pixelInset.x	, Gearbackground.guiTexture.pixelInset.height/4f, (Screen.width/20), (Screen.width/20));
							isdown = true;
							isup = false;
							swipegear = true;
							isMiddle = false;
						}
						if((swipey <  -10) && !isMiddle && isdown)
						{
							gear.guiTexture.pixelInset = new Rect(gear.guiTexture.pixelInset.x	, Gearbackground.guiTexture.pixelInset.height  /1.5f, (Screen.width/20), (Screen.width/20));
							isup = true;
							isdown = false;
							swipegear = false;
							isMiddle = true;
						}
						
					}
					// A cancelled touch clears both stored positions, so a stale start is not kept
					// for a later delta.
					if(Input.GetTouch(i).phase == TouchPhase.Canceled )
					{
						pos1 = new Vector2(0,0);
						pos2 = new Vector2(0,0);
					}
				}
			}
		}
	}


	void OnMouseDown()
	{
	}
	void OnMouseUp()
	{
	}
}
