/*
 * Classifies this floor piece as big or small by its z relative to the player, publishes that
 * through Server statics, then notifies the player and drops its own tag.
 */
using System;
using UnityEngine;

[Serializable]
public class FloorPos : MonoBehaviour
{
	public Transform cube;

	public Transform Child;

	public bool b;

	public virtual void Start()
	{
		cube = GameObject.FindWithTag("Player").transform;
	}

	public virtual void CheckFloor()
	{
		// Big only when its z is below the player's z minus 3.1. The Server fields are set first
		// because SendMessage runs CheckFloorFinal immediately.
		if (!(transform.position.z >= cube.position.z - 3.1f))
		{
			Server.floorBig = true;
			Server.floorSmall = false;
			Server.floorPos = gameObject.transform;
		}
		else
		{
			Server.floorSmall = true;
			Server.floorBig = false;
			Server.floorPos = gameObject.transform;
		}
		Server.floorChild = Child;
		cube.gameObject.SendMessage("CheckFloorFinal");
		gameObject.tag = "Untagged";
	}
}
