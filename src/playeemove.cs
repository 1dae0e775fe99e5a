using UnityEngine;

public class playeemove : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if (Input.GetKey(KeyCode.UpArrow))
		{
				// The object moves along its local x axis at 6 units per second while the up arrow
				// is held.
				transform.Translate(6 * Time.deltaTime, 0,0);
		}
	
	}
}
