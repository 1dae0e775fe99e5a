// Stand-in for iTween, the third-party Unity tweening plug-in that no registry serves: MoveTo moves an
// object's x and/or y to the given values over "time" seconds after "delay", frame by frame, on a plain
// curve ("easeIn" speeds up, any other easetype slows down), and ends exactly on the target.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	Hashtable args;
	float clock;
	Vector3 from;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		target.AddComponent<iTween>().args = args;
	}

	float Get(string key, float otherwise)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
	}

	void Update()
	{
		if (args == null)
			return;
		if (clock <= Get("delay", 0))
			from = transform.position;
		clock += Time.deltaTime;
		float t = Math.Clamp((clock - Get("delay", 0)) / Get("time", 1), 0, 1);
		float eased = "easeIn".Equals(args["easetype"]) ? t * t : 1 - (1 - t) * (1 - t);
		Vector3 to = new Vector3(Get("x", from.x), Get("y", from.y), from.z);
		transform.position = from + (to - from) * eased;
		if (t == 1)
			args = null;
	}
}
