/*
 * When a collider named "front" first enters this trigger, tweens the object named "base" up 10
 * units over three seconds, just once.
 */
using UnityEngine; 

public class basemove : MonoBehaviour 
{ 
	private GameObject baseobj;
	bool triggered;
	void Start ()
	{
		baseobj=GameObject.Find("base");
		triggered = false;
	}
	void Update ()
	{ 
	}
	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.name == "front" && triggered == false)
		{
			iTween.MoveTo(baseobj, iTween.Hash("y", (baseobj.transform.position.y + 10), "time", 3,"delay",0, "easetype", "easeIn"));
			triggered= true;
		}
	}

}
