using UnityEngine;

public class icon : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		// The splash lasts two seconds. An unset flag reads as 0, so a first run goes to the
		// tutorial.
		Invoke("goto_start",2);
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	void goto_start(){
		if(PlayerPrefs.GetInt("tutorial_finished")==0){
			Application.LoadLevel("tutorial");
		}
		else{
			Application.LoadLevel("start");
		}
	}
}
