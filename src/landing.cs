/*
 * Stops this object's audio once fifteen seconds of scaled game time have passed.
 */
using UnityEngine;
using System.Collections;

public class landing : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		StartCoroutine(wait(15f));	
	}

	IEnumerator wait(float sec)
	{
		yield return new WaitForSeconds(sec);
		audio.Stop();
	}

}
