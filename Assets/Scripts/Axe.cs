/*
 * Each frame, ends the run once when the swinging axe is near upright and the player lies within
 * its z span.
 */
using System;
using UnityEngine;

[Serializable]
public class Axe : MonoBehaviour
{
	public Transform axeTr;

	public Transform cube;

	public bool deadUpd;

	public virtual void Start()
	{
		cube = GameObject.FindWithTag("Player").transform;
	}

	public virtual void Update()
	{
		// eulerAngles.z runs 0 to 360, so above 333.5 means within 26.5° on the other side of
		// upright; the player is hit within 0.82 units along z.
		if ((axeTr.eulerAngles.z < 26.5f || axeTr.eulerAngles.z > 333.5f) && !deadUpd 
			&& (!(cube.position.z + 0.82f <= axeTr.position.z)) && (!(cube.position.z - 0.82f >= axeTr.position.z)))
		{
			deadUpd = true;
			Server.tapToStart = false;
			Server.moved = false;
			cube.gameObject.SendMessage("DEAD");
		}
	}
}
