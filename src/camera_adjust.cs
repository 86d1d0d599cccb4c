using UnityEngine;

public class camera_adjust : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Forces a 9:16 portrait aspect (9 / 16 = 0.5625) on any screen.
		Camera.main.aspect=0.5625f;

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
