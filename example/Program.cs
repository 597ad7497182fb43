// The start: builds the levels in code, runs frames, plays one round.
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Plays a round to three points and logs the result screen's drawn styles. It then presses the
	/// ranking and start buttons and logs the final score, high score, prologue flag and number of
	/// kept objects.
	/// </summary>
	public static void Main()
	{
		Build();
		Round(3);
		Debug.Log(string.Join(" ", GUI.drawn));
		Click("RankingButton");
		Click("StartButton");
		Application.Frame();
		var gm = GameManagerScript.GetInstance();
		Debug.Log($"score {gm.iScore}, high {gm.iHighScore}, prologue {gm.bProlouge}, kept {Object.scene.FindAll(g => g.bKeep).Count}");
	}

	public static void Build()
	{
		Object.scene.Clear();
		Application.levels = new System.Action[] { StartLevel, GameLevel };
		// Loads level 0, then level 1, each followed by a frame so that Awake and Start run.
		// LoadLevel drops every object not marked kept, so only kept objects reach the game level.
		for (int i = 0; i < 2; i++)
		{
			Application.LoadLevel(i);
			Application.Frame();
		}
	}

	public static void Round(int iWalls)
	{
		var gm = GameManagerScript.GetInstance();
		gm.bProlouge = false;
		Debug.Log("touch");
		// i is refreshed from iScore after each frame, and n caps the wait at 5000 frames. With
		// iWalls 0 the loop never runs, and because of the && the cap only counts frames still
		// short of the target.
		for (int i = 0, n = 0; i < iWalls && n++ < 5000; i = gm.iScore)
		{
			Application.Frame();
			if (gm.iScore > i) Debug.Log("score " + gm.iScore);
		}
		// The next frame's GameManagerScript.Update sees this flag and ends the game.
		gm.bHitPlayer = true;
		Debug.Log("hit");
		Application.Frame();
	}

	public static void Click(string szButton)
	{
		// Logs the name and arms GUI.click, so a Button drawn with that style during the frame's
		// OnGUI returns true once.
		Debug.Log(GUI.click = szButton);
		Application.Frame();
	}

	static void StartLevel()
	{
		new GameObject("ExchangerPlugin");
		new GameObject("DirectTapPlugin");
		new GameObject("StartSetting").AddComponent<StartSetting>();
	}

	static void GameLevel()
	{
		new GameObject("Main Camera").AddComponent<AudioSource>().gameObject.AddComponent<Camera>();
		new GameObject("StopGameBackGround").AddComponent<SpriteRenderer>();
		new GameObject("GameManager").AddComponent<GameManagerScript>().testLeaderBoard = "testLeaderBoard";
		var wall = new GameObject("Wall", false);
		wall.AddComponent<SpriteRenderer>();
		wall.AddComponent<Collider2D>();
		var ws = wall.AddComponent<WallScript>();
		ws.fWallMoveSpeed = 5;
		ws.sprite = new[] { new Sprite(), new Sprite(), new Sprite() };
		// Both points are children of the wall, at y -3 and 3, so Instantiate gives each copy its
		// own pair.
		ws.startLine = Line(wall, -3);
		ws.endLine = Line(wall, 3);
		var pool = new GameObject("DataPool").AddComponent<DataPool>();
		pool.wallObject = wall;
		pool.arrayAudio = new[] { new AudioClip { name = "ok" }, new AudioClip { name = "pass" } };
		new GameObject("WallGenerator").AddComponent<WallGeneratorScript>().createRate = 1.5f;
		new GameObject("Player") { layer = LayerMask.NameToLayer("Player") }.AddComponent<Collider2D>().transform.position = new Vector2(-3, 0);
		new GameObject("ResultUI").AddComponent<ResultUIScript>().skin = new GUISkin();
	}

	static Transform Line(GameObject wall, float y) => new Transform { parent = wall.transform, localPosition = new Vector2(0, y) };
}
