/*
 * to_start is a button handler. It spawns a coin canvas, plays a tap sound on the scene's
 * sound_effect object and loads the select_project scene.
 */
using UnityEngine;

public class start : MonoBehaviour
{
GameObject sound_effect;
AudioSource sound;
	// Use this for initialization
	void Start ()
	{
			
	}

	// Update is called once per frame
	void Update ()
	{

	}
	public void to_start(){
		GameObject coin_canvas=Resources.Load("ui/coin_canvas",typeof(GameObject)) as GameObject;
		GameObject coin_canvas_clone=Instantiate(coin_canvas, transform.position, transform.rotation);
		// Renamed from the default "(Clone)" name so GameObject.Find("coin_canvas") in
		// every_day_reward can locate it.
		coin_canvas_clone.name="coin_canvas";
		sound_effect=GameObject.Find("sound_effect");
		sound=sound_effect.GetComponent<AudioSource>();
		sound.clip=Resources.Load("music/tap",typeof(AudioClip)) as AudioClip;
		sound.Play();
		Application.LoadLevel("select_project");
	}
}
