using UnityEngine;

public class frontcheck : MonoBehaviour 
{
	public static string isfront;
	
	// Use this for initialization
	void Start () 
	{
		isfront = string.Empty;
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.name == "front")
		{
			isfront = transform.gameObject.name;
		}
		else
			isfront = string.Empty;
		
	}
}
