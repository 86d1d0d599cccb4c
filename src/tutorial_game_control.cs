/*
 * Turn-button handlers for the tutorial. left works outside step 2, sets tutorial_data.left and
 * moves step 1 to 2. right works outside step 1, sets right and moves step 2 to 3. Both then send
 * change_text to the tutorial object.
 */
using UnityEngine;

public class tutorial_game_control : MonoBehaviour
{
public GameObject tutorial;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	public void left(){
		if(tutorial_data.step!=2){
			tutorial_data.left=true;
			if(tutorial_data.step==1){
			tutorial_data.step++;
			}
			tutorial.SendMessage("change_text");
		}
	}
	public void right(){
		if(tutorial_data.step!=1){
			tutorial_data.right=true;
			if(tutorial_data.step==2){
			tutorial_data.step++;
			}
			tutorial.SendMessage("change_text");
		}
	}
}
