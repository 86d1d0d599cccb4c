/*
 * Handles a food item's collisions. When the head (tag "mother") touches it, it adds 2 to
 * data.number, raises score and speed by 0.1, and requests new food. It then spawns a break effect
 * and destroys its parent. Before the tutorial is finished it also sets tutorial.step to 4 and
 * marks the tutorial done. Food that touches a barrier, pill or other food is destroyed or shrunk,
 * and new food is requested.
 */
using UnityEngine; 



public class food : MonoBehaviour
{
public GameObject game_control;
public GameObject brake_food;
string direction;


	// Use this for initialization
	void Start ()
	{
	game_control=GameObject.Find("game_control");
	brake_food=Resources.Load("food/break_food",typeof(GameObject)) as GameObject;
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	void OnTriggerEnter(Collider col)
	{
		// Contact with the head is ignored while data.speed is exactly zero.
		if(col.gameObject.tag=="mother"&&data.speed!=0f){
			if(PlayerPrefs.GetInt("tutorial_finished")==1){
			data.number+=2;
			data.born_bool=true;
			data.now_score++;
			data.create_food=true;
			data.speed+=0.1f;
			// Only the finished-tutorial path reports the score to game_control.
			game_control.SendMessage("addscore");
			Instantiate(brake_food,transform.position,transform.rotation);
			Destroy(transform.parent.gameObject);
			}
			// The first branch leaves tutorial_finished unchanged, so exactly one of the two
			// branches runs per contact.
			if(PlayerPrefs.GetInt("tutorial_finished")!=1){
				data.number+=2;
				data.born_bool=true;
				data.now_score++;
				data.create_food=true;
				data.speed+=0.1f;
				tutorial.step=4;
				Instantiate(brake_food,transform.position,transform.rotation);
				Destroy(transform.parent.gameObject);
				PlayerPrefs.SetInt("tutorial_finished",1);
			}
			}
		if(col.gameObject.tag=="barrier"||col.gameObject.tag=="pill"||col.gameObject.tag=="food"){
			data.create_food=true;
			Instantiate(brake_food,transform.position,transform.rotation);
			Destroy(transform.parent.gameObject);

		}
	}
	public void OnTriggerStay(Collider col)
	{
		if(col.gameObject.tag=="barrier"||col.gameObject.tag=="pill"||col.gameObject.tag=="food"){
			data.create_food=true;
			// Each frame of overlap halves the scale, so a scale of 1 falls below 0.01 after seven
			// frames (0.0078) and the parent is destroyed.
			gameObject.transform.localScale=new Vector3(gameObject.transform.localScale.x*0.5f,gameObject.transform.localScale.y*0.5f,gameObject.transform.localScale.z*0.5f);
			if(gameObject.transform.localScale.x<0.01){
				Destroy(transform.parent.gameObject);
			}

		}
	}
}
