/*
 * Inserts the finished run's jump count into the stored descending top list, shifting lower
 * entries down and dropping the last.
 */
using System;
using UnityEngine;

[Serializable]
public class LeaderBoardUpdate : MonoBehaviour
{
	public int[] leaderListScore;

	public byte posScore;

	public int saveScoreScore;

	public int saveScore1;

	public int saveScore2;

	public virtual void SETINBOARD()
	{
		for (; posScore < leaderListScore.Length; posScore++)
		{
			leaderListScore[posScore] = PlayerPrefs.GetInt("LEADERBOARD" + posScore);
		}
		posScore = 0;
		// The score must beat the current last entry. The scan stops at the first entry not above
		// it, so a tie is placed above the existing value.
		if (Server.counJump > leaderListScore[leaderListScore.Length - 1])
		{
			while (Server.counJump < leaderListScore[posScore])
			{
				posScore++;
			}
			saveScore1 = leaderListScore[posScore];
			leaderListScore[posScore] = Server.counJump;
			PlayerPrefs.SetInt("LEADERBOARD" + posScore, Server.counJump);
			// Each pass moves the displaced value one slot down; for [10, 8, 5] and a score of 9,
			// the list becomes [10, 9, 8].
			for (; posScore < leaderListScore.Length - 1; saveScore2 = leaderListScore[posScore], leaderListScore[posScore] = saveScore1, PlayerPrefs.SetInt("LEADERBOARD" + posScore, saveScore1), saveScore1 = saveScore2)
			{
				posScore++;
			}
		}
	}
}
