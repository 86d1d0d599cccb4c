/*
 * This places food on the faces of a box around the origin: four pieces at start, then one more in
 * each frame where the shared data.create_food flag is set. ran_pos writes a point into the shared
 * pos field, and start_create_food spawns there, clears the flag and turns the piece to match its
 * face. ran_pos must therefore run before each spawn.
 */
using UnityEngine;

public class create_food : MonoBehaviour
{
	public GameObject food;
	private Vector3 pos;

	// Use this for initialization
	void Start ()
	{
		food = Resources.Load ("food/food", typeof(GameObject))as GameObject; 
		for (int i = 0; i < 4; i++) {
			ran_pos ();
			start_create_food ();
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (data.create_food) {
			ran_pos ();
			start_create_food ();
		}

      
	}

	void ran_pos ()
	{
		// The integer Random.Range excludes its max, so this yields 1 to 6, one value per face.
		int zero_where = Random.Range(1, 7);
		float bb = Random.Range (-4.0f, 4.0f);
		float aa = Random.Range (-4.0f, 4.0f);
		if (zero_where == 1) {
			pos = new Vector3 (5.5f, bb, aa);
		} else if (zero_where == 2) {
			pos = new Vector3 (-5.5f, bb, aa);
		} else if (zero_where == 3) {
			pos = new Vector3 (bb, -5.5f, aa);
		} else if (zero_where == 4) {
			pos = new Vector3 (bb, 5.5f, aa);
		} else if (zero_where == 5) {
			pos = new Vector3 (aa, bb, -5.5f);
		} else if (zero_where == 6) {
			pos = new Vector3 (aa, bb, 5.5f);
		}
              
	}

	void start_create_food ()
	{
		GameObject clone_food = Instantiate (food, pos, transform.rotation);
		// Clearing the flag here means each request adds exactly one piece.
		data.create_food = false;
		// These exact float tests hold because pos was built from the same literals. Only one test
		// matches, since the other two coordinates stay within ±4.
		if (pos.z == 5.5f) {
			clone_food.transform.Rotate (Random.Range (1f, 360f), -90f, -90f);

		}
		if (pos.z == -5.5f) {
			clone_food.transform.Rotate (Random.Range (1f, 360f), 90f, -90f);
                
		}
		if (pos.x == 5.5f) {
			clone_food.transform.Rotate (Random.Range (1f, 360f), 0f, -90f);
                
		}
		if (pos.x == -5.5f) {
			clone_food.transform.Rotate (Random.Range (1f, 360f), 0f, 90f);
                
		}
		if (pos.y == -5.5f) {
			clone_food.transform.Rotate (0f, Random.Range (1f, 360f), 180f);
                
		}
		if (pos.y == 5.5f) {
			clone_food.transform.Rotate (0f, Random.Range (1f, 360f), 0f);
                
		}

	}


}
