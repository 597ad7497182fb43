/*
 * Holds the wall prefab and audio clips for whichever DataPool last ran Awake; PlayFadeInOutMode
 * reloads the current level.
 */
using UnityEngine;

public enum EAUDIO
{
	EAUDIO_OK = 0,
}

public class DataPool : MonoBehaviour
{
	static DataPool instance;
	public GameObject wallObject;
	public AudioClip[] arrayAudio;

	public static DataPool GetInstance()
	{
		return instance;
	}

	void Awake()
	{
		instance = this;
	}

	// plays again; the fade is the renderer's
	public void PlayFadeInOutMode()
	{
		Application.LoadLevel(Application.loadedLevel);
	}
}
