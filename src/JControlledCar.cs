/*
 * Moves the player's car each frame at a speed built up by the accelerate pedal and signed by the
 * gear. It hides the destination point named in frontcheck.reachedpoint, and completes the level
 * when the final destination is reached after all three points. Its state lives in statics shared
 * with other scripts, and Awake resets the progress flags for each scene.
 */
using UnityEngine;

public class JControlledCar : MonoBehaviour
{
	public static int currentlevel;
	public static bool levelcomplete;
	public static bool lvlcomplete;
	public static bool dest1move;
	public static bool dest2move;
	public static bool dest3move;
	public static bool passcamera;
	public static int camview;
	public static bool gamepause;
	public static Vector3 drivepos;
	public static Quaternion driverrotation;

	public GUITexture pausebtn;
	public float maxspeed = 8f;
	public float acceleration = 4f;
	float speed;
	GameObject pausemenu;
	GameObject[] points;

	void Awake ()
	{
		// LEVEL3 gives 3; a scene name that is not LEVEL followed by digits makes int.Parse throw.
		currentlevel = int.Parse(Application.loadedLevelName.Substring("LEVEL".Length));
		levelcomplete = false;
		lvlcomplete = false;
		dest1move = false;
		dest2move = false;
		dest3move = false;
		gamepause = false;
	}

	// Use this for initialization
	void Start ()
	{
		points = new GameObject[] { GameObject.Find("destinationpoint1"), GameObject.Find("destinationpoint2"), GameObject.Find("destinationpoint3") };
		pausemenu = GameObject.Find("pausescreen");
		pausemenu.SetActive(false);
	}

	// Update is called once per frame
	void Update ()
	{
		if(Input.GetMouseButtonDown(0) && multitouch.controls.activeInHierarchy && pausebtn.HitTest(Input.mousePosition))
		{
			gamepause = true;
			Time.timeScale = 0;
			smooth.showbtns = false;
			pausemenu.SetActive(true);
		}
		drivepos = transform.position;
		driverrotation = transform.rotation;
		if(gamepause || levelcomplete)
			return;

		foreach(GameObject point in points)
		{
			if(frontcheck.reachedpoint == point.name)
				point.SetActive(false);
		}
		dest1move = !points[0].activeInHierarchy;
		dest2move = !points[1].activeInHierarchy;
		dest3move = !points[2].activeInHierarchy;
		if(frontcheck.reachedpoint == "Finaldestination" && dest1move && dest2move && dest3move)
		{
			levelcomplete = true;
			// Saves an unlock only when it grows: finishing level 1 with 1 saved stores 2, while
			// with 3 saved it keeps 3.
			if(PlayerPrefs.GetInt("levelcompletecheck1") <= currentlevel)
				PlayerPrefs.SetInt("levelcompletecheck1", currentlevel + 1);
			return;
		}

		// drive forward, reverse or middle (neither), as the gear lever stands
		int gear = changetexture.swipegear ? 1 : changetexture.isright ? -1 : 0;
		// Braking zeroes the speed. Otherwise speed * gear measures the speed along the chosen
		// direction, so reverse is capped at -8 too, and middle gear adds nothing.
		if(multitouch.deAccelG)
			speed = 0;
		else if(multitouch.accelG && speed * gear < maxspeed)
			speed += gear * acceleration * Time.deltaTime;
		transform.Translate(0, 0, speed * Time.deltaTime);
	}
}
