using UnityEngine;

public class frontcheck : MonoBehaviour 
{
	public static string reachedpoint;
	
	// Use this for initialization
	void Start () 
	{
		reachedpoint = string.Empty;
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	void OnTriggerEnter(Collider col)
	{
		// Any other collider clears reachedpoint, so only the most recent entry counts.
		if(col.gameObject.name == "front")
		{
			reachedpoint = gameObject.name;
		}
		else
			reachedpoint = string.Empty;
		
	}
}
