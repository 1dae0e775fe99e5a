/*
 * Runs a vehicle selection screen. Start lays out five GUITexture buttons, f1 to f5, in a column
 * sized from the screen width, and shows truck1 while hiding truck3. On each left click, move
 * swaps which truck is visible if the click lands on f1 or f2. A physics raycast from the main
 * camera that hits a collider named flight1 or flight3 stores that name in selectedflight and
 * loads the Loading scene with world1 as its level name.
 */
using UnityEngine;

public class flightselection : MonoBehaviour 
{
	RaycastHit hit= new RaycastHit();
	Ray ray = new Ray();
	GUITexture f1;
	GUITexture f2;
	GUITexture f3;
	GUITexture f4;
	GUITexture f5;
	GameObject truck1;
	GameObject truck3;
	public static string selectedflight;

	// Use this for initialization
	void Start () 
	{
		f1 =  GameObject.Find("f1").guiTexture;
		// Width and height are both an eighth of the screen width, so each button stays square at
		// any resolution.
		f1.pixelInset = new Rect(0.79f, 0.71f, (Screen.width/8), (Screen.width/8));
		
		f2 =  GameObject.Find("f2").guiTexture;
		f2.pixelInset = new Rect(0.79f, 0.61f, (Screen.width/8), (Screen.width/8));
		
		f3 =  GameObject.Find("f3").guiTexture;
		f3.pixelInset = new Rect(0.79f, 0.51f, (Screen.width/8), (Screen.width/8));
		


		f4 =  GameObject.Find("f4").guiTexture;
		f4.pixelInset = new Rect(0.79f, 0.41f, (Screen.width/8), (Screen.width/8));
		
		f5 =  GameObject.Find("f5").guiTexture;
		f5.pixelInset = new Rect(0.79f, 0.31f, (Screen.width/8), (Screen.width/8));
		
		
		//--------------------trucks--------------
		truck1 = GameObject.Find("truck1");
		truck3 =GameObject.Find("truck3");

		truck1.SetActive(true);
		truck3.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Input.GetMouseButtonDown(0)) 
		{
			move(Input.mousePosition);
		}

		if(Input.GetMouseButtonDown(0))
		{
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(ray, out hit, 100)) 
			{
				if(hit.collider.name=="flight1")
				{
					selectedflight ="flight1";
					gotolevel();
				}
				if(hit.collider.name=="flight3")
				{
					selectedflight ="flight3";
					gotolevel();
				}
			}
		}
	}
	
	void move(Vector2 position)
	{	
		//------f1------
		if (f1.GetScreenRect().Contains(position))
		{
			truck1.SetActive(true);
			truck3.SetActive(false);
		
		}

		//------f2-------
		if (f2.GetScreenRect().Contains(position))
		{
			truck1.SetActive(false);
			truck3.SetActive(true);
		
		}
	
	}
	void gotolevel()
	{
		Loading.levelName = "world1"; 
		Application.LoadLevel("Loading");
	}
}
