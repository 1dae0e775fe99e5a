using UnityEngine;

public class planestandby : MonoBehaviour
{

	void Start()
	{
		audio.Play();
	}
	// Update is called once per frame
	void Update()
	{
		// Stop is called every frame while the level is complete; nothing here restarts playback.
		if (JControlledCar.levelcomplete == true )
		{
			audio.Stop();
		}
	}
}
