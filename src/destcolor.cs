/*
 * Marks a destination box: its material starts with the pbox texture and, each frame, shows pbox1
 * while either JControlledCar.levelcomplete or lvlcomplete is true.
 */
using UnityEngine;

public class destcolor : MonoBehaviour 
{
	Texture2D before;
	Texture2D after;
Shader shader1 ;
	
	
	// Use this for initialization
	void Start () 
	{
		before = Resources.Load("pbox")as Texture2D;
		after = Resources.Load("pbox1")as Texture2D;

       // Levels 3, 7 and 10 get a self-illuminated shader; every other level uses a transparent
       // diffuse one.
       if(JControlledCar.currentlevel !=3 && JControlledCar.currentlevel !=7 && JControlledCar.currentlevel !=10)
			shader1 = Shader.Find ("Transparent/Diffuse");
        else
			shader1= Shader.Find("Self-Illumin/Diffuse");

		renderer.material.shader = shader1;
		renderer.material.mainTexture = before;
	
	}
	
	// Update is called once per frame
	void Update () 
	{

		if(JControlledCar.levelcomplete == true || JControlledCar.lvlcomplete == true)
		{
			renderer.material.mainTexture = after;
		}
		else
		{
			renderer.material.mainTexture =before;
		}
	
	}


	
	
}
