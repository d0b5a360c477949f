/*
 * Waits until this object passes a randomly chosen z threshold. It then spawns the next floor at z
 * -23.5 and sometimes a cube and an axe.
 */
using System;
using UnityEngine;

[Serializable]
public class FreeposFloor : MonoBehaviour
{
	public float x1;

	public float x2;

	public float offset;

	public GameObject floor;

	public GameObject cube;

	public GameObject axe;

	public virtual void Start()
	{
		// Integer Range(1, 3) returns 1 or 2, so each offset has even odds.
		if (UnityEngine.Random.Range(1, 3) == 1)
		{
			offset = x1;
		}
		else
		{
			offset = x2;
		}
	}

	public virtual void Update()
	{
		if (transform.position.z > offset)
		{
			UnityEngine.Object.Instantiate(floor, new Vector3(0f, -0.758f, -23.5f), Quaternion.identity);
			// Range(1, 5) yields 1 to 4, giving a 1-in-4 chance.
			if (UnityEngine.Random.Range(1, 5) == 1)
			{
				UnityEngine.Object.Instantiate(cube, new Vector3(0f, 0.7f, -23.5f), Quaternion.identity);
			}
			// Only this component is destroyed, and not until frame end, so the axe roll below
			// still runs and spawning happens once.
			UnityEngine.Object.Destroy(this);
			if (UnityEngine.Random.Range(1, 5) == 1)
			{
				// The axe's z backset depends on which threshold was chosen.
				if (offset == x1)
				{
					UnityEngine.Object.Instantiate(axe, new Vector3(0, 6.11f, transform.position.z - 1.24f), Quaternion.identity);
				}
				else
				{
					UnityEngine.Object.Instantiate(axe, new Vector3(0, 6.11f, transform.position.z - 1.86f), Quaternion.identity);
				}
			}
		}
	}
}
