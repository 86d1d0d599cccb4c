/*
 * When the head touches this pill, it sets data.change_camera and moves the camera to a point
 * slightly above and forward of the head. It then sets the main camera's field of view to 120,
 * tilts the camera by -50 degrees and destroys the pill.
 */
using UnityEngine;

public class pill_change_camera : MonoBehaviour 
{
public GameObject camera;
public GameObject mother;
	// Use this for initialization
	void Start ()
	{
	camera=GameObject.Find("Main Camera");
	mother=GameObject.FindGameObjectWithTag("mother");
	}
	
	// Update is called once per frame
	void Update()
	{
	}
	void OnTriggerEnter(Collider col){
		if(col.gameObject.tag=="mother"){
			data.change_camera=true;
			camera.transform.position=mother.transform.TransformPoint(0,0.1f,0.2f);
			Camera.main.fieldOfView=120;
			camera.transform.Rotate(-50,0,0);
			Destroy(gameObject);
		}
	}
}
