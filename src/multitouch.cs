/*
 * Turns touches, left-mouse presses and arrow keys into per-frame accelerate and brake flags held
 * in static fields. At start it finds the control group "NewPlayareabtns" and hides it.
 */
using UnityEngine;

public class multitouch : MonoBehaviour
{
	public GUITexture Gbrake;
	public GUITexture GDrivee;
	GameObject gearsetup;
	public bool DriveBackwards;
	public bool Drive;
	int BTouchCount;
	bool Released;
	public static GameObject controls;
	public static bool accelG;
	public static bool deAccelG;
	public static bool gearG;
	void MovementControl(Vector2 position)
	{
		// Pointer input counts only while the control group is active. A point inside both
		// textures sets both flags.
		if(controls.activeInHierarchy)
		{
			if(GDrivee.GetScreenRect().Contains(position)&&controls.activeInHierarchy){
					accelG=true;
			}	
			if(Gbrake.GetScreenRect().Contains(position)&&controls.activeInHierarchy){
				deAccelG=true;
			}	
		}
	}
	void Start ()
	{
		gearG=false; 
		GDrivee.pixelInset=new Rect(0,0,Screen.width/9,Screen.height/3.5f);
		Gbrake.pixelInset=new Rect(0,0,Screen.width/12,Screen.height/6);
		
		controls=GameObject.Find("NewPlayareabtns");
		controls.SetActive(false);
	
	}
	
	void Update ()
	{ 
		// Cleared at the start of each frame, so a flag stays true only while some input still
		// holds it.
		accelG=false;
		deAccelG=false;
		Input.multiTouchEnabled=true;
		for (int i=0; i<Input.touchCount; i++) 
		{
			MovementControl (Input.touches[i].position);
		}
		if (Input.GetMouseButton (0)) {
			MovementControl(Input.mousePosition);
		}
		// Keys skip the active check, so they work while the on-screen controls are hidden.
		if(Input.GetKey(KeyCode.UpArrow))
		{
			accelG=true;
		}
		if(Input.GetKey(KeyCode.DownArrow))
		{
			deAccelG=true;
		}
	}
	void OnMouseDrag()
	{
	}
}
