/*
 * Spinning coin the player collects once by overlapping it. Collection increments Server.money,
 * removes the coin and sends UP to the floating text.
 */
using System;
using UnityEngine;

[Serializable]
public class MoneyServer : MonoBehaviour
{
	public Transform money;

	public ParticleSystem particalMoney;

	public Transform cube;

	public GameObject textMoney;

	public bool monSet;

	public virtual System.Collections.IEnumerator Start()
	{
		cube = GameObject.FindWithTag("Player").transform;
		// Runs the particles at 50x for 0.1 s, then at normal speed.
		particalMoney.playbackSpeed = 50f;
		yield return new WaitForSeconds(0.1f);
		particalMoney.playbackSpeed = 1f;
	}

	public virtual void Update()
	{
		if (money && !monSet)
		{
			// Pickup zone is within 0.53 units on z, with player height strictly between 0 and
			// 0.9; monSet keeps it to one count.
			if (transform.position.z > cube.position.z - 0.53f && transform.position.z < cube.position.z + 0.53f
				&& cube.position.y > 0f && cube.position.y < 0.9f)
			{
				monSet = true;
				Server.money++;
				UnityEngine.Object.Destroy(money.gameObject);
				textMoney.SendMessage("UP");
			}
			Vector3 eulerAngles = money.eulerAngles;
			eulerAngles.y += 0.4f;
			money.eulerAngles = eulerAngles;
		}
	}
}
