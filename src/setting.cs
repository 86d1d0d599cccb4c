/*
 * Drives the settings screen. Start finds the music and sound buttons and the bgm audio source,
 * then shows icons matching data.bgm and data.sound_effect. The bgm and sound handlers flip those
 * flags, swap the icons and store the choice in PlayerPrefs. Two more handlers open external
 * pages.
 */
using UnityEngine;
using UnityEngine.UI;

public class setting : MonoBehaviour
{
	GameObject go_bgm;
	public GameObject go_sound;
	Image im_bgm;
	Image  im_sound;
	public GameObject bgm_obj;
	AudioSource bgm_source;
	// Use this for initialization
	void Start ()
	{
		go_bgm=GameObject.Find("bgm_button");
		go_sound=GameObject.Find("sound_button");
		bgm_obj=GameObject.Find("bgm");
		bgm_source=bgm_obj.GetComponent<AudioSource>();
		im_bgm=go_bgm.GetComponent<Image>();
		im_sound=go_sound.GetComponent<Image>();
		if(data.bgm==true){
			im_bgm.sprite=Resources.Load("setting/bgm",typeof(Sprite)) as Sprite;
		}
		else if(data.bgm==false){
			im_bgm.sprite=Resources.Load("setting/no_bgm",typeof(Sprite)) as Sprite;
		}
		if(data.sound_effect==true){
			im_sound.sprite=Resources.Load("setting/sound",typeof(Sprite)) as Sprite;
		}
		else if(data.sound_effect==false){
			im_sound.sprite=Resources.Load("setting/no_sound",typeof(Sprite)) as Sprite;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	public void bgm(){
		if(data.bgm==true){
		data.bgm=false;
			im_bgm.sprite=Resources.Load("setting/no_bgm",typeof(Sprite)) as Sprite;
			// The stored value is the opposite of the flag: 1 means music off, 0 means on.
			PlayerPrefs.SetInt("bgm",1);
			// Mute silences the source without stopping it.
			bgm_source.mute=true;
		}
		else if(data.bgm==false){
			data.bgm=true;
			im_bgm.sprite=Resources.Load("setting/bgm",typeof(Sprite)) as Sprite;
			PlayerPrefs.SetInt("bgm",0);
			bgm_source.mute=false;
		}
	}
	/// <summary>
	/// Only the flag, icon and stored value change here; playback is not touched.
	/// </summary>
	public void sound(){
		if(data.sound_effect==true){
			data.sound_effect=false;
			im_sound.sprite=Resources.Load("setting/no_sound",typeof(Sprite)) as Sprite;
			// As with bgm, 1 is stored when effects are turned off.
			PlayerPrefs.SetInt("sound_effect",1);
		}
		else if(data.sound_effect==false){
			data.sound_effect=true;
			im_sound.sprite=Resources.Load("setting/sound",typeof(Sprite)) as Sprite;
			PlayerPrefs.SetInt("sound_effect",0);
		}
	}
	public void donate(){
	Application.OpenURL("https://www.paypal.me/examplestudio");
	}
	public void facebook(){
		Application.OpenURL("https://www.facebook.com/examplestudio");
	}
}
