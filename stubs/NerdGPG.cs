// Stand-in for the Google Play Games plugin (NerdGPG), not rebuilt.
public class NerdGPG
{
	public static NerdGPG Instance() => new();
	public void showLeaderBoards(string id) => UnityEngine.Debug.Log("leaderboard shown: " + id);
}
