/*
 * Draws the game-over result board with Unity's immediate-mode GUI once the game manager flags the
 * game as over, and hides it while any manager dialog is open. When a high score was set, it
 * blinks a "New" marker, offers sharing and submits the score to the leaderboard once per raised
 * flag. Scores are drawn digit by digit through skin styles, and the buttons start the fade
 * transition or open the leaderboard.
 */
using UnityEngine;

public class ResultUIScript : MonoBehaviour
{
	public GUISkin skin;
	/// <summary>
	/// Blink timer for the "New" marker, cycling from 0 to just over 0.25.
	/// </summary>
	float fSeconds;

	public static string screenshotFilename = "someScreenshot.png";

    // Use this for initialization
    void Start()
    {
		fSeconds = 0;
    }

    void OnGUI()
    {
        if (GameManagerScript.GetInstance().bGameOver == false)
            return;

        GUI.skin = skin;

        // The background moves to the UI sorting layer before the dialog check, so this happens
        // even while a dialog hides the board.
        SpriteRenderer exitBG = GameObject.Find("StopGameBackGround").GetComponent<SpriteRenderer>();
        exitBG.sortingLayerName = "UI";

        if (GameManagerScript.GetInstance().bOnDialog || GameManagerScript.GetInstance().bBeginDialog || GameManagerScript.GetInstance().bShareDialog)
            return;

        GUI.Label(new Rect(Screen.width / 2 - 350, Screen.height / 2 - 220, 700, 400), "", "ResultBoard");

		if(GameManagerScript.GetInstance().bHighScoreChance == true)
		{
			// Grows by a tenth of the elapsed time on each OnGUI call; the marker shows below 0.2,
			// hides from 0.2 to 0.25, then the timer restarts.
			fSeconds += 0.1f * Time.deltaTime;
			
			if(fSeconds < 0.2f)
			{
				GUI.Label(new Rect(Screen.width / 2 + 100, Screen.height / 2 - 70, 100, 30), "", "New");
			}
			
			if(fSeconds > 0.25f)
			{
				fSeconds = 0;
			}
			
			// Clearing the flag afterwards makes the screenshot and score report happen once each
			// time the flag is raised.
			if(GameManagerScript.GetInstance().bSendLeaderBoardScore == true)
			{
				Application.CaptureScreenshot(screenshotFilename);
				if(Social.Active != null)
				{
					Social.ReportScore(GameManagerScript.GetInstance().iHighScore,
					                   GameManagerScript.GetInstance().testLeaderBoard,
					                   GameManagerScript.GetInstance().OnSubmitScore);
				}
				GameManagerScript.GetInstance().bSendLeaderBoardScore = false;
			}

			if(GUI.Button(new Rect(Screen.width / 2 + 200, Screen.height / 2 - 30, 100, 100), "", "ShareButton"))
			{
				GameManagerScript.GetInstance().bShareDialog = true;
			}

		}

		GUI.Label(new Rect(Screen.width / 2 - 240, Screen.height / 2 - 35, 240, 40), "", "HighScore");
		{
			string szHighScore = GameManagerScript.GetInstance().iHighScore.ToString();
			for(int i = 0; i < szHighScore.Length; ++i)
			{
				// Each digit uses a skin style named "_" plus that digit; for a 3-digit score the
				// width is 45, so digits start 105 right of centre and step 33.
				int iScoreWidth = szHighScore.Length * 15;
				
				GUI.Label(new Rect(Screen.width / 2 + 150 - iScoreWidth + i * 33, Screen.height / 2 - 30, 30, 30), "", "_" + szHighScore[i]);
			}
		}
		
		GUI.Label(new Rect(Screen.width / 2 - 240, Screen.height / 2 + 35, 150, 35), "", "Score");
		{
			string szScore = GameManagerScript.GetInstance().iScore.ToString();
			for(int i = 0; i < szScore.Length; ++i)
			{
				int iScoreWidth = szScore.Length * 15;

				GUI.Label(new Rect(Screen.width / 2 + 150 - iScoreWidth + i * 33, Screen.height / 2 + 40, 30, 30), "", "_" + szScore[i]);
			}
		}
		
		if(GUI.Button(new Rect(Screen.width / 2 - 210, Screen.height / 2 + 115, 120, 90), "", "StartButton"))
		{
            Camera.main.audio.PlayOneShot(DataPool.GetInstance().arrayAudio[(int)EAUDIO.EAUDIO_OK]);
			DataPool.GetInstance().PlayFadeInOutMode();
		}

		if(GUI.Button(new Rect(Screen.width / 2 + 90, Screen.height / 2 + 115, 120, 90), "", "RankingButton"))
		{
			// Authenticate only starts sign-in here; the report and leaderboard calls below follow
			// at once.
			if(Social.localUser.authenticated == false)
			{
				Social.localUser.Authenticate(GameManagerScript.GetInstance().OnAuthCB);
			}
			
			Social.ReportScore(GameManagerScript.GetInstance().iHighScore,
			                   GameManagerScript.GetInstance().testLeaderBoard,
			                   GameManagerScript.GetInstance().OnSubmitScore);
			
			NerdGPG.Instance().showLeaderBoards(GameManagerScript.GetInstance().testLeaderBoard);
		}




    }
}
