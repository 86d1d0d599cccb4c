/*
 * Keeps pills spawning around the play area. Each frame it spawns one extra pill when a pill
 * script sets data.create_pill_speedup, and it tops up to two pills using the shared
 * data.pill_counter. A spawn picks a random face position with ran_pos and then calls
 * start_create_pill. That method instantiates a prefab chosen by level name, counts it, and turns
 * the clone to suit the face.
 */
using UnityEngine;

public class create_pill : MonoBehaviour
{
	GameObject pill_speed;
	GameObject pill_inverse;
	Vector3 pos;
	/// <summary>
	/// Set each frame by check_pill_number; true while fewer than two pills are counted.
	/// </summary>
	bool create;
	// Use this for initialization
	void Start ()
	{
		pill_speed=Resources.Load("pill/pill_speed_up",typeof(GameObject)) as GameObject;
		pill_inverse=Resources.Load("pill/pill_inverse",typeof(GameObject)) as GameObject;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(data.create_pill_speedup){
			data.create_pill_speedup=false;
			ran_pos();
			start_create_pill();
		}
		// Runs after the flag check, so one frame can spawn twice: the requested pill and a
		// top-up.
		check_pill_number();
		if(create){
			ran_pos();
			start_create_pill();
		}
	}
	void check_pill_number(){
		if(data.pill_counter<2){
			create=true;
		}
		else{
			create=false;
		}
	}
	void ran_pos(){
			// Integer Random.Range excludes its upper bound, so ran_num is 1 to 6, one per face.
			// The chosen axis gets ±5.5 and the other two axes get random values from -4 to 4. For
			// example, ran_num 3 gives (ran, -5.5, ran2).
			int ran_num=Random.Range(1,7);
			float ran=Random.Range(-4f,4f);
			float ran2=Random.Range(-4f,4f);
			if(ran_num==1){
				pos=new Vector3(5.5f,ran,ran2);
			}
			else if(ran_num==2){
				pos=new Vector3(-5.5f,ran,ran2);
			}
			else if(ran_num==3){
				pos=new Vector3(ran,-5.5f,ran2);
			}
			else if(ran_num==4){
				pos=new Vector3(ran,5.5f,ran2);
			}
			else if(ran_num==5){
				pos=new Vector3(ran2,ran,-5.5f);
			}
			else if(ran_num==6){
				pos=new Vector3(ran2,ran,5.5f);
			}
	}
	void start_create_pill(){
		GameObject clone=null;
		if(Application.loadedLevelName=="lv2"){
			clone=Instantiate(pill_speed, pos, transform.rotation);		
		}	
		else if(Application.loadedLevelName=="lv3"){
			if(Random.Range(0,2)>0){
			clone=Instantiate(pill_speed, pos, transform.rotation);
			}
			else{
				clone=Instantiate(pill_inverse, pos, transform.rotation);
			}
			}
			// Counted on every call, whatever the level.
			data.pill_counter++;
		// Exact equality holds only for a coordinate assigned the literal 5.5f, since random
		// coordinates stay within ±4. Each case gives a random spin about one axis plus a fixed
		// tilt for that face.
		if(pos.z==5.5f){
			clone.transform.Rotate(Random.Range(1f,360f) ,-90,-90);
		}
		if(pos.z==-5.5f){
			clone.transform.Rotate(Random.Range(1f,360f) ,90,-90);
		}
		if(pos.x==5.5f){
			clone.transform.Rotate(Random.Range(1f,360f) ,0,-90);
		}
		if(pos.x==-5.5f){
			clone.transform.Rotate(Random.Range(1f,360f) ,0,90);
		}
		if(pos.y==-5.5f){
			clone.transform.Rotate(0 ,Random.Range(1f,360f),180);
		}
		if(pos.y==5.5f){
			clone.transform.Rotate(0 ,Random.Range(1f,360f),0);
		}
	}
}
