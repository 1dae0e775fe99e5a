using UnityEngine;

public class p2postion : MonoBehaviour
{
	GameObject next;
	// Use this for initialization
	void Start ()
	{
		next = GameObject.Find("platform1");
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	void OnCollisionExit(Collision col)
	{
		print("triggered");
		if(col.gameObject.name == "player")
		{
			// This mirrors p1postion: the platform moves 40 past platform1 on x, with elastic
			// easing.
			iTween.MoveTo(gameObject,iTween.Hash("x", next.transform.position.x +40, "time", 1,"delay",0, "easetype", "easeOutElastic"));
			print("postiotn change");
		}
	}
}
