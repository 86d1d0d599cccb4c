/*
 * Runs the first-play tutorial as a step machine held in the static tutorial.step. Each frame
 * change_text shows the hint for the current step and moves a hand sprite. change_step2 and
 * change_step3 advance only from the step before. Step 3 moves to 4 once data.food_counter reaches
 * 1, and food.OnTriggerEnter can also set 4. Step 4 spawns the end panel, wires its ok button to
 * start_button and moves to 5, so it runs once.
 */
using UnityEngine;
using UnityEngine.UI; 

public class tutorial : MonoBehaviour
{
public GameObject hand;
public GameObject arrow;
public Text text;
public GameObject button_left;
public GameObject button_right;
public GameObject end;
GameObject food;
public GameObject cam;
public GameObject mother;
	/// <summary>
	/// Static, so it keeps its value across scene loads; only change_step1 sets it back to 1.
	/// </summary>
	public static int step=1;
	bool ok_button_bool;
	bool change_arrow;
	// Use this for initialization
	void Start ()
	{
	// Skin 1 is unlocked and selected before any play.
	PlayerPrefs.SetInt("skin_selected",1);
	PlayerPrefs.SetInt("skin_001_unlock",1);
	food=Resources.Load("food/food",typeof(GameObject)) as GameObject;
	text=GameObject.Find("tutorial").GetComponent<Text>();
	hand=GameObject.Find("hand");
	arrow=GameObject.Find("arrow");
	text.text="Press the left area to turn left";
	// Food spawning stays off until step 3 enables create_food.
	GetComponent<create_food>().enabled=false;
	}
	
	// Update is called once per frame
	void Update ()
	{
		change_text();
		Debug.Log(step);
	}
	void change_text(){
	if(step==1){
			text.text="Swipe left to turn left ";
			// The hand moves left at 2 units per second until x passes -1.5, then jumps back to 1.
			// Step 2 mirrors this to the right.
			if(hand.transform.localPosition.x>-1.5){
				hand.transform.Translate(Vector3.left*2*Time.deltaTime,Space.Self);
			}
			else{
				hand.transform.localPosition=new Vector3(1,hand.transform.localPosition.y ,hand.transform.localPosition.z );
			}
		}
		if(step==2){
			if(!change_arrow){
				arrow.transform.Rotate(0,180,0);
				change_arrow=true;
			}
		if(hand.transform.localPosition.x<1.5){
				Debug.Log(hand.transform.localPosition.x);
			hand.transform.Translate(Vector3.right*2*Time.deltaTime,Space.Self);
			}
		else{
				hand.transform.localPosition=new Vector3(-1,hand.transform.localPosition.y ,hand.transform.localPosition.z );
			}
			text.text="Swipe right to turn right ";
		}
		if(step==3){
			text.text="Eat apple to extend your body ";
			GetComponent<create_food>().enabled=true;
			if(data.food_counter>=1){
				step=4;
				// Calling change_text again runs the step 4 block in this same frame.
				change_text();
				}
			Destroy(hand);
			Destroy(arrow);
		}
		if(step==4){
			text.text = "Be careful that there are some barriers like tree,rock and building will kill you if you hit them";
			Instantiate(end,transform.position, transform.rotation);
			Button button = GameObject.Find("ok").GetComponent<Button>();
			button.onClick.AddListener(start_button);
			// Moving to 5 keeps the step 4 block from repeating; no block handles 5, so the last
			// text stays.
			step=5;
		}
	}
	void change_step1(){
		step=1;
	}
	void change_step2(){
		if(step==1){
		step=2;
		}
	}
	void change_step3(){
		if(step==2){
		step=3;
		}

	}
	public void start_button(){
		PlayerPrefs.SetInt("tutorial_finished",1);
		Application.LoadLevel("start");
	}
}
