/*
 * On the result screen this shows data.now_score with a letter grade. Its two button handlers
 * reset the run's shared state (dead, speed back to 3.5, score to 0) and then load either the
 * level stored in data.enter_level or the select_project scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class die_ui : MonoBehaviour {
	private GameObject score;
	private Text text_score;
	private GameObject grade;
	private Text text_grade;

	// Use this for initialization
	void Start () {
		score = GameObject.Find ("dead_score");
		text_score = score.GetComponent <Text> ();
		text_score.text = "X" + data.now_score;
		grade = GameObject.Find ("grade");
		text_grade = grade.GetComponent <Text> ();
		// The grade bands are: under 10 gives C, 10 to 29 gives B, 30 to 39 gives A, and 40 or
		// more gives S. For example, 25 fails the first two tests and gets B from the third.
		if(data.now_score<10){
			text_grade.text="C";
		}
		else if(data.now_score>=10 && data.now_score<=20){
			text_grade.text="B";

		}
		else if(data.now_score>=20 && data.now_score<30){
			text_grade.text="B";

		}
		else if(data.now_score>=30 && data.now_score<40){
			text_grade.text="A";

		}
		else if(data.now_score>=40){
			text_grade.text="S";

		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void restart(){
		data.dead = false;
		data.speed = 3.5f;
		data.now_score = 0;
		Application.LoadLevel (data.enter_level);

	}

	public void home(){
		data.dead = false;
		data.speed = 3.5f;
		data.now_score = 0;
		Application.LoadLevel ("select_project");

	}
}
