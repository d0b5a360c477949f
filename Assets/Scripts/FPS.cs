/*
 * Every 0.1 s while the text exists, shows 1/deltaTime rounded, so a 0.02 s frame displays "50
 * fps".
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class FPS : MonoBehaviour
{
	public Text FPStext;

	public virtual System.Collections.IEnumerator Start()
	{
		while (FPStext)
		{
			FPStext.text = Mathf.Round(1f / Time.deltaTime) + " fps";
			yield return new WaitForSeconds(0.1f);
		}
	}
}
