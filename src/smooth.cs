/*
 * Moves the camera after the player and draws an elapsed-time clock. Each physics step eases the
 * camera offset toward a preset and moves the camera toward the player plus that offset while
 * turning it to face the player. For a view other than 1 or 2 it instead copies the driver pose
 * from JControlledCar. showbtns is pushed to multitouch.controls every frame.
 */
using System;
using UnityEngine;
using System.Collections;

public class smooth : MonoBehaviour
{
	public float smooth1 = 6.0f;
    public Transform player;
	public	Vector3 relCameraPos ;
	float relCameraPosMag  ;
	Vector3 newPos;
	int camviewvalue;
    Vector3 camview1;
	Vector3 driverposition;
	Quaternion driverot ;
	
	public static bool isnotReset = true;
	public static bool showbtns;
	public static float startTime ;			// never change
	public static float restSeconds;		// Changes
	public static int roundedRestSeconds;	// Changes
	int displaySeconds;
	int displayMinutes;
	int countDownSeconds;
    string text;
	public Font myFont;
	
	// Use this for initialization
	void Start ()
	{
		
		// camviewvalue is assigned only here, so only the first view branch below runs.
		camviewvalue = 1;
		StartCoroutine(wait(5f));
		ResetTimer();
	}
	/// <summary>
	/// For sec seconds the follow factor is 1.2 instead of 6, so the camera drifts in slowly and
	/// the controls stay hidden.
	/// </summary>
	IEnumerator wait(float sec) {
		smooth1 = 1.2f;
		showbtns = false;
		yield return new WaitForSeconds(sec);
		smooth1=6.0f;
		showbtns = true;
	}

	void Update ()
	{
		multitouch.controls.SetActive(showbtns);
	}

	void FixedUpdate ()
	{
		
		driverposition = JControlledCar.drivepos;
		driverot = JControlledCar.driverrotation;
		if(camviewvalue==1){
			camview1 =  new Vector3(5,16,45);
			// The offset closes 0.5*deltaTime of its gap per step. Starting from zero with
			// deltaTime 0.02, the first step gives (0.05,0.16,0.45).
			relCameraPos = Vector3.Lerp(relCameraPos,camview1,0.5f * Time.deltaTime);
			
			// newPos is the target left by the previous step's check loop below.
			transform.position = Vector3.Lerp (transform.position, newPos, smooth1 * Time.deltaTime);
		
			SmoothLookAt ();
		}		else if(camviewvalue==2){
            camview1 = new Vector3(5, 32, 45);
			relCameraPos = Vector3.Lerp(relCameraPos,camview1,0.5f * Time.deltaTime);
			transform.position = Vector3.Lerp (transform.position, newPos, smooth1 * Time.deltaTime);
			SmoothLookAt ();
		}
		else 
		{
			
			camview1=driverposition;
			transform.position=driverposition;
			transform.rotation=driverot;
		}
		Vector3 newRelCameraPos = player.position + relCameraPos;
		Vector3 pos = player.position + Vector3.up * relCameraPosMag;
		
		Vector3[] checkPoints = new Vector3[5];
		checkPoints[0] = newRelCameraPos;
		checkPoints[1] = Vector3.Lerp(newRelCameraPos, pos, 0.25f);
		checkPoints[2] = Vector3.Lerp(newRelCameraPos, pos, 0.5f);
		checkPoints[3] = Vector3.Lerp(newRelCameraPos, pos, 0.75f);
		checkPoints[4] = pos;
		
		// ViewingPosCheck stores its point and returns true, so the loop stops at the first point.
		// newPos therefore becomes the player position plus relCameraPos.
		for(int i = 0; i < checkPoints.Length; i++) {
			if(ViewingPosCheck(checkPoints[i]))
				break ;
		}
		
	}



	private bool ViewingPosCheck(Vector3 checkPos) {
		newPos = checkPos;
		
		return true ;
	}
	void SmoothLookAt (){
		Vector3 relPlayerPosition = player.position - transform.position;
		Quaternion lookAtRotation = Quaternion.LookRotation(relPlayerPosition, Vector3.up);
		transform.rotation = Quaternion.Lerp (transform.rotation, lookAtRotation, smooth1 * Time.deltaTime);
	}
	void OnGUI()
	{
		GUIStyle style = new GUIStyle();
		style.font = myFont;
		style.normal.textColor = Color.white;
		style.fontSize = 20;
		float timeNow = Time.time - startTime;
		restSeconds = countDownSeconds - timeNow;
		if(restSeconds == 60) {
			print("One Minute Left");
		}
		if(restSeconds == 0) {
		}
		// countDownSeconds is never assigned, so restSeconds is minus the elapsed time, and
		// Math.Abs turns this into a rising clock. After 75.3 s, CeilToInt gives -75, and the
		// clock shows "01:15".
		roundedRestSeconds = Mathf.CeilToInt(restSeconds);
		displaySeconds = Math.Abs(roundedRestSeconds % 60);
		displayMinutes = Math.Abs(roundedRestSeconds / 60);
		text= string.Format("{0:00}:{1:00}", displayMinutes, displaySeconds);
	GUI.Label(new Rect(Screen.width/2-100,Screen.height/20,100 ,50 ), text);
		
	}
	public static void ResetTimer(){
		startTime = Time.time;
	}
	
}
