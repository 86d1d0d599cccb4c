/*
 * Removes a speed-up pill on contact and sets data.create_pill_speedup. create_pill.Update reads
 * that flag to spawn one more pill.
 */
using UnityEngine;

public class pill_speed_up : MonoBehaviour 
{
public GameObject brake_pill;
	// Use this for initialization
	void Start ()
	{
		brake_pill=Resources.Load("pill/break_pill_speedup",typeof(GameObject)) as GameObject;
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.tag=="mother"){
			data.create_pill_speedup=true;
			data.speed_up=true;
			// Only the head adds speed: 0.3, three times what one food gives.
			data.speed+=0.3f;
			Instantiate(brake_pill,transform.position,transform.rotation);
			Destroy(transform.parent.gameObject);
		}
		else if(col.gameObject.tag=="barrier"||col.gameObject.tag=="pill"||col.gameObject.tag=="food"){
			data.create_pill_speedup=true;
			Instantiate(brake_pill,transform.position,transform.rotation);
			Destroy(transform.parent.gameObject);
		}

	}
}
