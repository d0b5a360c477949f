/*
 * Fills the leaderboard texts from stored scores on load. OPENGAME plays an exit animation and
 * loads the Global scene half a second later.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class LeaderBoardLoad : MonoBehaviour
{
	public byte posScore;

	public Text[] ScoreListScore;

	public Animation canvasAnim;

	public AnimationClip OutAnim;

	public virtual void Awake()
	{
		// posScore is not reset here, so the loop starts from its inspector value. A stored 0
		// counts as an empty slot, and its text becomes fully transparent.
		for (; posScore < ScoreListScore.Length; posScore++)
		{
			if (PlayerPrefs.GetInt("LEADERBOARD" + posScore) != 0)
			{
				// Slot 0 holding 120 displays "1. 120".
				ScoreListScore[posScore].text = (posScore + 1) + ". " + PlayerPrefs.GetInt("LEADERBOARD" + posScore);
				Color color = ScoreListScore[posScore].color;
				color.a = 1f;
				ScoreListScore[posScore].color = color;
			}
			else
			{
				Color color = ScoreListScore[posScore].color;
				color.a = 0f;
				ScoreListScore[posScore].color = color;
			}
		}
	}

	public virtual void OPENGAME()
	{
		canvasAnim.clip = OutAnim;
		canvasAnim.Play();
		StartCoroutine(OFFSETGAMEOPEN());
	}

	public virtual System.Collections.IEnumerator OFFSETGAMEOPEN()
	{
		yield return new WaitForSeconds(0.5f);
		Application.LoadLevel("Global");
	}
}
