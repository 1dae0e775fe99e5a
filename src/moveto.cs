/*
 * Walks passenger characters along waypoints. Every frame the index advances once the object is
 * within radius 0.1 of destination[targetpoint], wrapping to 1 past the end. A character tagged
 * character1, 2 or 3 walks toward the current waypoint with its animation looping and its collider
 * off. It starts once the matching JControlledCar.dest1move, dest2move or dest3move flag is set,
 * and it is deactivated at index 2. When levelcomplete is true, the waypoints are re-found as
 * step1 to step3 and objects tagged takeoffcharacters walk them; reaching index 2 hides every
 * child of Takeoffpass.
 */
using UnityEngine;
using System.Collections;

public class moveto : MonoBehaviour
{
	public GameObject[] destination;
	int targetpoint;
	public float speed;
	public static bool dest1crowd;
	public static bool dest2crowd;
	public static bool dest3crowd;

	GameObject takeoff;
	Transform takeoffpassengers;
	
	float radius = 0.1f;
	
	// Use this for initialization
	void Start()
	{
		// destination must hold at least three entries, since indices 0 to 2 are written here.
		destination [0] = GameObject.Find("dest1");
		destination [1] = GameObject.Find("dest2");
		destination [2] = GameObject.Find("dest3");
		takeoff = GameObject.Find("Takeoffposition");
		dest1crowd=false;
		dest2crowd=false;
		dest3crowd=false;
	}
	
	// Update is called once per frame
	void Update()
	{
		if (Vector3.Distance(transform.position, destination [targetpoint].transform.position) <= radius)
		{
			targetpoint++;
			if (targetpoint >= destination.Length)
			{
				// Wrapping to 1 rather than 0 skips the first waypoint on later laps; e.g. with
				// three waypoints, index 3 becomes 1.
				targetpoint = 1;
			}
		}
		if (JControlledCar.dest1move == true)
		{
			if (gameObject.tag  == "character1")
			{
				animation["Z_SUIT2"].speed = .75f;
				gameObject.collider.enabled = false;
				
				
				gameObject.animation.Play();
				gameObject.animation.wrapMode = WrapMode.Loop;
				transform.position = Vector3.MoveTowards(transform.position, destination [targetpoint].transform.position, speed * Time.deltaTime);

			}
				if (gameObject.tag  == "character1" && targetpoint == 2)
				{
					gameObject.SetActive(false);
				}
		}
		if (JControlledCar.dest2move == true)
		{
			
			if (gameObject.tag  == "character2")
			{
				gameObject.collider.enabled = false;
				gameObject.animation.Play();
				gameObject.animation.wrapMode = WrapMode.Loop;
				transform.position = Vector3.MoveTowards(transform.position, destination [targetpoint].transform.position, speed * Time.deltaTime);
			}
			if (gameObject.tag  == "character2" && targetpoint == 2)
				{
					gameObject.SetActive(false);
				}
		}
		if (JControlledCar.dest3move == true)
		{
			
			if (gameObject.tag  == "character3")
			{
				gameObject.collider.enabled = false;
				gameObject.animation.Play();
				gameObject.animation.wrapMode = WrapMode.Loop;
				transform.position = Vector3.MoveTowards(transform.position, destination [targetpoint].transform.position, speed * Time.deltaTime);

			}
			if (gameObject.tag  == "character3" && targetpoint == 2)
				{
					gameObject.SetActive(false);
				}
		}
		// Exact equality holds only once MoveTowards has landed on destination[1]; the object is
		// then deactivated whatever its tag.
		if (transform.position == destination [1].transform.position)
		{
			if (gameObject.tag  == "character1" || gameObject.tag  == "character2" || gameObject.tag  == "character3")
			{
				gameObject.SetActive(false);
			}
			gameObject.SetActive(false);
		}
		if (JControlledCar.levelcomplete == true)
		{
			// These lookups run every frame while levelcomplete stays true, replacing the
			// waypoints; targetpoint is not reset, so walking resumes from the current index.
			destination[0] = GameObject.Find("step1");
			destination[1] = GameObject.Find("step2");
			destination[2] = GameObject.Find("step3");
			gameObject.SetActive(true);
			print("in levelcomplete page");
			if(gameObject.tag  == "takeoffcharacters")
			{
				gameObject.SetActive(true);
				gameObject.animation.Play();
				gameObject.animation.wrapMode = WrapMode.Loop;
				transform.position = Vector3.MoveTowards(transform.position, destination [targetpoint].transform.position, speed * Time.deltaTime);
			}
			
			if (targetpoint ==2)
			{
				takeoffpassengers = GameObject.Find("Takeoffpass").transform;
				foreach (Transform child in takeoffpassengers)
				{
					child.gameObject.SetActive(false);
				}
				print("t2");
			}
		}
	}
 
	IEnumerator wait()
	{
		if (gameObject.name == "character6"|| gameObject.name == "character7" || gameObject.name == "character8" || gameObject.name == "character9")
		{
			gameObject.SetActive(true);
		}
		yield return new WaitForSeconds(10);
	}
}
