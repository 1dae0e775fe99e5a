/*
 * Turns this object toward whichever destination point is still active in the scene, easing its
 * rotation each frame. Start gives every child renderer the pbox texture and a self-illuminated
 * shader. It also looks up the three numbered destination points and the final one by name. Update
 * samples their active state and picks a target with priority point 1, then 2, then 3, then the
 * final destination once none of the three is active.
 */
using UnityEngine;

public class direction : MonoBehaviour {
	GameObject target;
	private Texture2D before;
	private Texture2D after;
	private Shader shader1 ;
	GameObject destination1 ;
	GameObject destination2 ;
	GameObject destination3 ;
	GameObject finaldestination ;

	bool enabledest1;
	bool enabledest2;
	bool enabledest3;
	bool enablefinaldest;

	void Start () 
	{
		before = Resources.Load("pbox")as Texture2D;
		after = Resources.Load("pbox1")as Texture2D;
		
		if(JControlledCar.currentlevel !=5 && JControlledCar.currentlevel !=9)
			shader1 = Shader.Find ("Self-Illumin/Diffuse");
		else
			shader1= Shader.Find("Self-Illumin/Diffuse");

		foreach (Transform c in transform)
		{
			c.gameObject.renderer.material.shader = shader1;
			c.gameObject.renderer.material.mainTexture = before;
		}



		destination1 = GameObject.Find("destinationpoint1");
		destination2 = GameObject.Find("destinationpoint2");
		destination3 = GameObject.Find("destinationpoint3");
		finaldestination = GameObject.Find("Finaldestination");

	}

	// Update is called once per frame
	void Update () 
	{
		// A destination not found at Start never sets its flag, which stays at the default false,
		// so it is treated as inactive.
		if(destination1 !=null)
		{
			if(destination1.activeInHierarchy)
				enabledest1 = true;
			else
				enabledest1 = false;
		}

		if(destination2 !=null)
		{
			if(destination2.activeInHierarchy)
				enabledest2 = true;
			else
				enabledest2 = false;
		}

		if(destination3 !=null)
		{
			if(destination3.activeInHierarchy)
				enabledest3 = true;
			else
				enabledest3 = false;
		}

		if(finaldestination !=null)
		{
			if(finaldestination.activeInHierarchy)
				enablefinaldest = true;
			else
				enablefinaldest = false;
		}

		// Any state with point 1 active selects it. With point 1 off, point 2 wins if active; e.g.
		// 1 off, 2 off, 3 on falls through to the third branch.
		if( enabledest1==true && enabledest2==false && enabledest3 ==false || (enabledest1==true && enabledest2==false && enabledest3 ==true)||(enabledest1==true && enabledest2==true && enabledest3 ==false)||enabledest1==true && enabledest2==true && enabledest3 ==true)
		{
			target = destination1;
		}
		else if(enabledest1==false && enabledest2==true && enabledest3 ==false ||( enabledest1==false && enabledest2==true && enabledest3 ==true)||(enabledest1==false && enabledest2==true && enabledest3 ==true)||(enabledest1==true && enabledest2==true && enabledest3 ==true))
		{
			target = destination2;
		}
		else if (enabledest1==false && enabledest2==false && enabledest3 ==true || (enabledest1==false && enabledest2==true && enabledest3 ==true)||(enabledest1==true && enabledest2==false && enabledest3 ==true)||(enabledest1==true && enabledest2==true && enabledest3 ==true))
		{
			target = destination3;
		}
		else if(enabledest1==false && enabledest2==false && enabledest3 ==false)
		{
			target = finaldestination;
		}

		SmoothLookAt();
	
	}
	
	void SmoothLookAt() 
	{
		// Lerping with deltaTime*5 moves part of the way toward the target rotation each frame,
		// e.g. 5*0.02 = 0.1 at 50 fps, so the turn eases out instead of snapping. target must be
		// non-null here.
		Vector3 relativePos = target.transform.position - transform.position;
		Quaternion rotation = Quaternion.LookRotation(relativePos,Vector3.up);
		transform.rotation = Quaternion.Lerp(transform.rotation, rotation, Time.deltaTime * 5);
	}
}
