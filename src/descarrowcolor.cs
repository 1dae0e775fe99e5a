/*
 * Gives this object's renderer a self-illuminated material with the arrowtex texture, then each
 * frame shows pbox1 while JControlledCar.levelcomplete is true and arrowtex otherwise.
 */
using UnityEngine;

public class descarrowcolor : MonoBehaviour 
{
	Texture2D before;
	Texture2D after;
	Shader shader1 ;


	// Use this for initialization
	void Start () 
	{
		before = Resources.Load("arrowtex") as Texture2D;
		after = Resources.Load("pbox1") as Texture2D;
		
		if(JControlledCar.currentlevel !=5 && JControlledCar.currentlevel !=9)
			shader1 = Shader.Find ("Self-Illumin/Diffuse");
		else
			shader1= Shader.Find("Self-Illumin/Diffuse");

		renderer.material.shader = shader1;
		renderer.material.mainTexture = before;
	
	}
	
	// Update is called once per frame
	void Update () 
	{

		if(JControlledCar.levelcomplete == true)
		{
			renderer.material.mainTexture =after;
		}
		else
		{
			renderer.material.mainTexture = before;
		}
	
	}
	
	
	
}
