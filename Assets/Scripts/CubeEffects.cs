/*
 * Tilts the player cube during jumps according to the equipped skin's flags, tracking the settled
 * yaw in oldrotate. DOWNCUBE, on landing, advances oldrotate by 90° and resets Server.x. While
 * Server.moved is set, Update interpolates from oldrotate toward the next 90°; otherwise it holds
 * the cube at (90, oldrotate, 0).
 */
using System;
using UnityEngine;

[Serializable]
public class CubeEffects : MonoBehaviour
{
	public bool[] rotateXskin;

	public bool[] rotateYskin;

	public int[] oldrotateArr;

	public bool rotateCubeX;

	public bool rotateCubeY;

	public bool particleCillision;

	public GameObject particleDown;

	public Transform cube;

	public Transform cubeParent;

	public float x;

	public int oldrotate;

	public float StepRotateX;

	public float StepRotateUpY;

	public float StepRotateDownY;

	public virtual void Awake()
	{
		// The three per-skin arrays are indexed by the stored skin id, so each needs an entry for
		// every skin.
		rotateCubeX = rotateXskin[PlayerPrefs.GetInt("OBJECTSETSKIN")];
		rotateCubeY = rotateYskin[PlayerPrefs.GetInt("OBJECTSETSKIN")];
		oldrotate = oldrotateArr[PlayerPrefs.GetInt("OBJECTSETSKIN")];
	}

	public virtual void DOWNCUBE()
	{
		if (rotateCubeY)
		{
			// Zeroing Server.x while advancing oldrotate makes the next jump start from the landed
			// orientation; the sign follows jumpTupe, as in Update.
			Server.x = 0;
			if (Server.jumpTupe)
			{
				oldrotate += 90;
			}
			else
			{
				oldrotate -= 90;
			}
		}
		if (rotateCubeX)
		{
			Server.x = 0;
			oldrotate += 90;
		}
		if (particleCillision)
		{
			UnityEngine.Object.Instantiate(particleDown, new Vector3(0, 0, cubeParent.position.z), Quaternion.identity);
		}
	}

	public virtual void Update()
	{
		if (Server.moved)
		{
			if (rotateCubeX && Server.x != 0)
			{
				// The fraction is 0 when x equals rotStep and nears 1 as x falls toward 0,
				// sweeping 0° to 90° past oldrotate; x of 0 is skipped.
				StepRotateX = (Server.rotStep - Server.x) / Server.rotStep * 90f + oldrotate;
			}
			if (rotateCubeY && Server.x != 0)
			{
				if (Server.jumpTupe)
				{
					StepRotateUpY = (Server.rotStep - Server.x) / Server.rotStep * 90f + oldrotate;
				}
				else
				{
					StepRotateDownY = (Server.rotStep - Server.x) / Server.rotStep * -90f + oldrotate;
				}
			}
			if ((rotateCubeY || rotateCubeX) && Server.x != 0)
			{
				if (Server.jumpTupe)
				{
					cube.eulerAngles = new Vector3(StepRotateX, StepRotateUpY, 0f);
				}
				else
				{
					cube.eulerAngles = new Vector3(StepRotateX, StepRotateDownY, 0f);
				}
			}
		}
		else
		{
			cube.eulerAngles = new Vector3(90f, oldrotate, 0f);
		}
	}
}
