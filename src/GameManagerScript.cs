/*
 * Keeps the round's score and flags for whichever instance last ran Awake, which also loads the
 * saved high score. Update turns the first frame with bHitPlayer set into game over, once. It
 * saves a beaten high score and raises bHighScoreChance and bSendLeaderBoardScore.
 */
using UnityEngine;

public class GameManagerScript : MonoBehaviour
{
	static GameManagerScript instance;
	public bool bProlouge = true; // until the first touch
	public bool bHitPlayer, bGameOver, bHighScoreChance, bSendLeaderBoardScore;
	public bool bOnDialog, bBeginDialog, bShareDialog;
	public int iScore, iHighScore;
	public string testLeaderBoard;

	public static GameManagerScript GetInstance()
	{
		return instance;
	}

	void Awake()
	{
		instance = this;
		iHighScore = PlayerPrefs.GetInt("HighScore");
	}

	void Update()
	{
		// a hit ends the game
		if( bHitPlayer == false || bGameOver )
			return;

		bGameOver = true;
		// A tie is no record: with a high score of 10, only 11 or more replaces it.
		if( iScore > iHighScore )
		{
			iHighScore = iScore;
			PlayerPrefs.SetInt("HighScore", iHighScore);
			bHighScoreChance = true;
			bSendLeaderBoardScore = true;
		}
	}

	public void OnAuthCB(bool bResult)
	{
		Debug.Log("signed in: " + bResult);
	}

	public void OnSubmitScore(bool bResult)
	{
		Debug.Log("score submitted: " + bResult);
	}
}
