/*
 * Moves a gear GUITexture between up, down, left and right slots from mouse drags on this object's
 * collider. OnMouseDown records the start, OnMouseUp records the end, and Update compares them
 * every frame.
 */
using UnityEngine;

public class swipe : MonoBehaviour
{
	Vector2 pos1;
	Vector2 pos2;

	public GUITexture gear;

	bool isclicked=false;

	bool isdown=false;
	bool isright = false;
	bool isup=false;

	// Use this for initialization
	void Awake()
	{
		gear.pixelInset = new Rect(0f, -gear.pixelInset.height + 0.1f, (Screen.width/10), (Screen.width/10));
	}
	
	
	// Update is called once per frame
	void Update()
	{
		// pos1 and pos2 stay set after release, so the same drag is reapplied each frame until the
		// next press resets both to one point. A drag of over 80 pixels counts, and sideways moves
		// are ignored while the gear is up.
		if(pos1.x - pos2.x > 80 && isup == false)
		{
			print("left swipe");
			gear.pixelInset = new Rect((-((gear.pixelInset.height))/18 ), (-(gear.pixelInset.height))/1.5f, (Screen.width/10), (Screen.width/10));
			isright = false;
		}
		if(pos1.x - pos2.x < -80 && isup==false)
		{
			print("right");
			gear.pixelInset = new Rect(((gear.pixelInset.height))/1 , (-(gear.pixelInset.height))/1.5f, (Screen.width/10), (Screen.width/10));
			isright = true;
		}
		
		if(pos1.y - pos2.y > 80 && isright == false)
		{
			print("down swipe");
			gear.pixelInset = new Rect(0 , (-(gear.pixelInset.height))/1.5f, (Screen.width/10), (Screen.width/10));
			isdown = true;
			isup=false;
		}
		if(pos1.y - pos2.y < -80 && isright == false)
		{
			print("up");
			gear.pixelInset = new Rect(0, ((gear.pixelInset.height))/1.0f , (Screen.width/10), (Screen.width/10));
			isup=true;
			isdown = false;
		}
		print(" isdown "+isdown+ " isup " +isup + " isright "+ isright );
	}
	
	
	void OnMouseDown()
	{
		isclicked = true;
		pos1 = Input.mousePosition;
		pos2 = Input.mousePosition;
	}
	void OnMouseUp()
	{
		isclicked = false;
		pos2 = Input.mousePosition;
		
	}

}
