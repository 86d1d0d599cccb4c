using UnityEngine;
using UnityEngine.SceneManagement;

public class loading : MonoBehaviour {
	public GameObject bgm;
	AudioSource bgm_source;
	// Use this for initialization
	void Start () {
		bgm = GameObject.Find ("bgm");
		bgm_source = bgm.GetComponent <AudioSource> ();
		// Only levels 1 and 2 switch to the game track. Other levels replay the clip already on
		// bgm.
		if (data.enter_level == 1 || data.enter_level == 2) {
			bgm_source.clip = Resources.Load ("music/bgm", typeof(AudioClip))as AudioClip;
		}
		bgm_source.Play ();
  		// Loads by build index, so level numbers must match scene order.
  		Application.LoadLevel (data.enter_level);

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
