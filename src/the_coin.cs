/*
 * This is a pickup. When an object tagged mother touches it, it lowers data.coin_counter, adds a
 * point to the score, adds one to the saved coin total, has coin_canvas refresh its text, spawns a
 * break effect and removes itself. When it overlaps a barrier, it lowers the counter and removes
 * itself.
 */
using UnityEngine;

public class the_coin : MonoBehaviour {
	public GameObject coin_text;
	public GameObject brake_coin; 

	// Use this for initialization
	void Start () {
		coin_text = GameObject.Find ("coin_canvas");
		brake_coin = Resources.Load ("pill/break_pill_speedup", typeof(GameObject))as GameObject;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider col){
		if (col.gameObject.tag == "mother") {
			data.coin_counter--;
			data.now_score++;
			PlayerPrefs.SetInt ("coin", PlayerPrefs.GetInt ("coin") + 1);
			coin_text.SendMessage ("coin_text");
			Instantiate (brake_coin, transform.position, transform.rotation);
			Destroy (this.gameObject);
		}
	}
	void OnTriggerStay(Collider col){
		// The enabled check makes the decrement happen once. The object is still present until the
		// end of the frame, so further Stay calls would otherwise count it again.
		if (col.gameObject.tag == "barrier" && enabled) {
			enabled = false;
			data.coin_counter--;
			Destroy (this.gameObject);
		}
	}
}
