/*
 * Every frame, writes defaults for sound, money, leaderboard, shop and object preferences, leaving
 * only object 0 owned and selected. Setting bg also clears HIGHTSCORE and TRENER.
 */
using System;
using UnityEngine;

[Serializable]
public class RESETDATA : MonoBehaviour
{
	public bool bg;

	public int posScoreMAX;

	public int objectMAX;

	public int scoreMax;

	public int recMax;

	public virtual void Update()
	{
		if (bg)
		{
			// bg is cleared at once, so those two resets happen on one frame only.
			bg = false;
			PlayerPrefs.SetInt("HIGHTSCORE", 0);
			PlayerPrefs.SetInt("TRENER", 0);
		}
		PlayerPrefs.SetInt("SOUND", 0);
		PlayerPrefs.SetInt("MONEY", 0);
		for (int i = 0; i < posScoreMAX; i++)
		{
			PlayerPrefs.SetInt("LEADERBOARD" + i, 0);
		}
		for (int j = 0; j < scoreMax; j++)
		{
			PlayerPrefs.SetInt("SHOWSHOPMON" + j, 0);
		}
		for (int k = 0; k < recMax; k++)
		{
			PlayerPrefs.SetInt("SHOWSHOPSCORE" + k, 0);
		}
		for (int l = 0; l < objectMAX; l++)
		{
			PlayerPrefs.SetInt("OBJECTSET" + l, 0);
			PlayerPrefs.SetInt("OBJECTBUY" + l, 0);
		}
		// These run after the loop, so object 0 stays set and bought even when objectMAX covers
		// it.
		PlayerPrefs.SetInt("OBJECTSET0", 1);
		PlayerPrefs.SetInt("OBJECTBUY0", 1);
		PlayerPrefs.SetInt("OBJECTSETSKIN", 0);
	}
}
