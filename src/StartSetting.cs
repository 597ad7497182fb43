/*
 * Keeps the two plugin objects found by name alive across scene loads.
 */
using UnityEngine;

public class StartSetting : MonoBehaviour {


	// Use this for initialization
	void Start () {
		DontDestroyOnLoad(GameObject.Find("ExchangerPlugin").gameObject);
		DontDestroyOnLoad(GameObject.Find("DirectTapPlugin").gameObject);
	}

}
