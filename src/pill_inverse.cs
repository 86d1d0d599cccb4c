/*
 * Removes an inverse pill on contact and asks for a replacement through data.create_pill_inverse.
 * Contact with the head also sets data.inverse and data.inverse_timer, while barriers, pills or
 * food only remove it.
 */
using UnityEngine;

public class pill_inverse: MonoBehaviour
{
	public GameObject brake_pill;
	// Use this for initialization
	void Start ()
	{
		brake_pill=Resources.Load("pill/break_pill_inverse",typeof(GameObject)) as GameObject;

	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.tag=="mother"){
			data.create_pill_inverse=true;
			data.inverse=true;
			data.inverse_timer=true;
			Instantiate(brake_pill,transform.position,transform.rotation);
			// The script sits on a child, so destroying the parent removes the whole pill.
			Destroy(transform.parent.gameObject);
		}
		else if(col.gameObject.tag=="barrier"||col.gameObject.tag=="pill"||col.gameObject.tag=="food"){
			data.create_pill_inverse=true;
			Instantiate(brake_pill,transform.position,transform.rotation);
			Destroy(transform.parent.gameObject);
		}

	}
}
