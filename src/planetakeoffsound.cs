/*
 * Adds no behaviour; Start and Update are both empty.
 */
using UnityEngine;

public class planetakeoffsound : MonoBehaviour
{
	void Start()
	{
	}

	void Update()
	{
	}
}
