using UnityEngine;
using UnityEngine.UI;

public class coin : MonoBehaviour {

	public GameObject coin_obj;
	private Text the_coin;
	// Use this for initialization
	void Start () {
		// Kept across scene loads together with the Text it caches from "coin".
		DontDestroyOnLoad (this.gameObject);
		coin_obj = GameObject.Find ("coin");
		the_coin = coin_obj.GetComponent <Text> ();
		the_coin.text = "" + PlayerPrefs.GetInt("coin");
		
		
	}
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Reached by name through SendMessage, so renaming it breaks the caller. It rereads the saved
	/// total.
	/// </summary>
	void coin_text(){
		
		the_coin.text = "" + PlayerPrefs.GetInt("coin");
		
	}
}
