/*
 * This runs the level menu, where three level cards sit on a vertically dragged panel. Start reads
 * best scores and unlock flags from PlayerPrefs, sets up music and the tap sound, and dims the
 * locked cards. Update snaps the panel to one of three stops while no finger is down, records the
 * matching background_selected, and fades that background in while fading the others out. Each
 * level button acts only when its card is the selected one (and, for levels 2 and 3, unlocked).
 * The remaining buttons play the tap sound if enabled and load their scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class meun : MonoBehaviour
{

	/// <summary>
	/// Start fills slot i with the object named by the number i. The index matches
	/// background_selected and the stop order, with 0 at the bottom.
	/// </summary>
	public GameObject[] background = new GameObject[3];
	public GameObject[] button_play = new GameObject[3];
	public Text lv1_score;
	public Text lv2_score;
	public Text lv3_score;
	public GameObject lv2_lock;
	public GameObject lv3_lock;
	public GameObject lv2_video;
	public GameObject lv3_video;
	public GameObject panel;
	/// <summary>
	/// This is set only by the snapping code in Update, and it gates the lv1, lv2 and lv3 handlers.
	/// </summary>
	private int background_selected;
	private bool move;
	private float move_target;
	public GameObject bgm;
	private GameObject sound_effect;
	AudioSource sound;
	AudioSource bgm_source;
	// Use this for initialization
	void Start ()
	{
		lv1_score = GameObject.Find ("score_1").GetComponent <Text> ();
		lv2_score = GameObject.Find ("score_2").GetComponent <Text> ();
		lv3_score = GameObject.Find ("score_3").GetComponent <Text> ();
		bgm = GameObject.Find ("bgm");
		sound_effect=GameObject.Find ("sound_effect");
		sound=sound_effect.GetComponent<AudioSource> ();
		bgm_source = bgm.GetComponent <AudioSource> ();
		sound.clip = Resources.Load ("music/tap", typeof(AudioClip))as AudioClip;
		bgm_source.clip = Resources.Load ("music/bgm_menu", typeof(AudioClip))as AudioClip;
		bgm_source.Play ();
		lv2_lock = GameObject.Find ("lv2_lock");
		lv3_lock = GameObject.Find ("lv3_lock");
		lv2_video = GameObject.Find ("lv2_video");
		lv3_video = GameObject.Find ("lv3_video");
		// Mute follows the stored data.bgm setting each time the menu opens.
		if(data.bgm==false){
			bgm.GetComponent <AudioSource> ().mute = true;  
		}
		else if(data.bgm==true){
			bgm.GetComponent <AudioSource> ().mute = false; 
		}
		// The name lookups assume the scene holds objects named 0 to 2 and lv1_play to lv3_play,
		// one for each array slot.
		for (int i=0; i<background.Length; i++) {
			background [i] = GameObject.Find (i.ToString ());
			button_play [i] = GameObject.Find ("lv" + (i + 1).ToString () + "_play");
		}	
		lv1_score.text="Best score : "+PlayerPrefs.GetInt ("lv1_score");
		lv2_score.text="Best score : "+PlayerPrefs.GetInt ("lv2_score");
		lv3_score.text="Best score : "+PlayerPrefs.GetInt ("lv3_score");
		// PlayerPrefs.GetInt returns 0 for a missing key, so on a fresh install both levels show
		// as locked. The text shows the previous level's best score against its target, for
		// example "(12/30)".
		if (PlayerPrefs.GetInt ("lv2_unlock") == 0) {
			lv2_score.text = "Not Unlocked Yet(" + PlayerPrefs.GetInt ("lv1_score")+"/30)";
			Destroy (lv2_video);

			Color c = lv2_lock.GetComponent <Image> ().color;
			// Writing 100 / 255f keeps the division in floats, which gives an alpha of about 0.39.
			// The integer form 100 / 255 would give 0.
			c = new Color (c.r, c.g, c.b, 100 / 255f);
			lv2_lock.GetComponent <Image> ().color = c;
		}
		if (PlayerPrefs.GetInt ("lv3_unlock") == 0) {
			lv3_score.text = "Not Unlocked Yet(" + PlayerPrefs.GetInt ("lv2_score")+"/40)";
			Destroy (lv3_video);
			Color c = lv3_lock.GetComponent <Image> ().color;
			c = new Color (c.r, c.g, c.b, 100 / 255f);
			lv3_lock.GetComponent <Image> ().color = c;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (move) {
			moving ();

		}
		// Snapping runs only with no finger down, so it never fights a drag. Below -350 the panel
		// heads for -700 (stop 0), from -350 to 350 it heads for 0 (stop 1), and from 350 up it
		// heads for 700 (stop 2). It moves 50 per frame, no further than the stop.
		if (Input.touchCount == 0) {
			if (panel.transform.position.y < -350) {
				if (panel.transform.position.y > -700) {
					panel.transform.position = new Vector3 (panel.transform.position.x, Mathf.Max (panel.transform.position.y - 50, -700), panel.transform.position.z);
					// The selection is set only while the panel is still sliding down. Once it
					// rests at -700, the 0 from the last step remains.
					background_selected = 0;
				}
			}
			if (panel.transform.position.y >= -350) {
				if (panel.transform.position.y < 350) {
					if (panel.transform.position.y < 0) {
						// For example, y = -120 steps to -70, then -20, then 0. Mathf.Min stops it
						// at the stop rather than past it.
						panel.transform.position = new Vector3 (panel.transform.position.x, Mathf.Min (panel.transform.position.y + 50, 0), panel.transform.position.z);
					}
					if (panel.transform.position.y > 0) {
						panel.transform.position = new Vector3 (panel.transform.position.x, Mathf.Max (panel.transform.position.y - 50, 0), panel.transform.position.z);
					}
					background_selected = 1;
				}
			}
			if (panel.transform.position.y >= 350) {
				if (panel.transform.position.y < 700) {
					panel.transform.position = new Vector3 (panel.transform.position.x, Mathf.Min (panel.transform.position.y + 50, 700), panel.transform.position.z);
				}
				if (panel.transform.position.y > 700) {
					panel.transform.position = new Vector3 (panel.transform.position.x, Mathf.Max (panel.transform.position.y - 50, 700), panel.transform.position.z);
				}
				background_selected = 2;
			}
		}
		// Each frame moves the alpha by 0.03, so a fade from 0 passes 1 after 34 frames. Switching
		// cards mid-fade reverses from the current alpha.
		for (int i=0; i<background.Length; i++) {
			if (i == background_selected) {
				SpriteRenderer q = background [i].GetComponent <SpriteRenderer> ();
				if (q.color.a < 1) {
					q.color = new Color (q.color.r, q.color.g, q.color.b, q.color.a + 0.03f);
					background [i].GetComponent <SpriteRenderer> ().color = q.color;
				}
			}  
			else {
				SpriteRenderer q = background [i].GetComponent <SpriteRenderer> ();
				if (q.color.a > 0) {
					q.color = new Color (q.color.r, q.color.g, q.color.b, q.color.a - 0.03f);
					background [i].GetComponent <SpriteRenderer> ().color = q.color;
				}	
			}
				
		}	


	}

	/// <summary>
	/// Raises the panel 10 per frame until its y equals move_target exactly.
	/// </summary>
	public void moving ()
	{
		if (panel.transform.position.y < move_target) {

			panel.transform.position = new Vector3 (panel.transform.position.x, panel.transform.position.y + 10, panel.transform.position.z);
		}
		if (panel.transform.position.y == move_target) {
			move = false;
		}

	}

	/// <summary>
	/// Level 1 has no unlock check. It still needs its card centered, and the menu music clip is
	/// swapped for the game clip here.
	/// </summary>
	public void lv1 ()
	{
		if (background_selected == 0) {
			data.enter_level = 1;
			Application.LoadLevel ("loading");
			bgm_source.clip = Resources.Load ("music/bgm", typeof(AudioClip))as AudioClip;
		}
	}

	public void lv2 ()
	{
		// Both the unlock flag and the centered card are required, so a tap on a card that is
		// sliding past does nothing.
		if (PlayerPrefs.GetInt ("lv2_unlock") == 1 && background_selected == 1) {
			data.enter_level = 2;
			Application.LoadLevel ("loading");
		}
	}

	public void lv3 ()
	{
		if (PlayerPrefs.GetInt ("lv3_unlock") == 1 && background_selected == 2) {
			data.enter_level = 3;
			Application.LoadLevel ("loading");
		}
	}

	/// <summary>
	/// In this handler and the four below it, the tap sound plays only when data.sound_effect is
	/// on, and then the named scene loads.
	/// </summary>
	public void skin(){
		if(data.sound_effect==true){
			sound.Play ();
		}
		Application.LoadLevel ("skin_list");
	}

	public void gatcha(){
		if(data.sound_effect==true){
			sound.Play ();
		}
		Application.LoadLevel ("gacha");
	}
	public void setting(){
		if(data.sound_effect==true){
			sound.Play ();
		}
		Application.LoadLevel ("setting");
	}
	public void reward(){
		if(data.sound_effect==true){
			sound.Play ();
		}
		Application.LoadLevel ("reward");
	}
	public void home(){
		if(data.sound_effect==true){
			sound.Play ();
		}
		Application.LoadLevel ("select_project");
	}
		
		
}
