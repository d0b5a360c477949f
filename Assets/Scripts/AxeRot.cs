/*
 * Spins the axe about z at 350 degrees per second, independent of frame rate.
 */
using System;
using UnityEngine;

[Serializable]
public class AxeRot : MonoBehaviour
{
	public Transform axe;

	public virtual void Update()
	{
		axe.Rotate(new Vector3(0f, 0f, -350f) * Time.deltaTime);
	}
}
