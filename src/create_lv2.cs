/*
 * This places food and speed-up pills on the faces of a box that is longer along x, with its x
 * faces at ±9.9 and its y and z faces at ±5.5. Start lays out four food pieces and two pills.
 * After that, Update answers only data.create_food, adding one food piece per request. Each spawn
 * method reads the pos field written by the ran_pos call just before it, then rotates the clone to
 * suit the face it matched.
 */
using UnityEngine;

public class create_lv2 : MonoBehaviour
{
	private Vector3 pos;
	public GameObject food;
	public GameObject pill_speedup;

	// Use this for initialization
	void Start ()
	{
		food = Resources.Load ("food/food", typeof(GameObject))as GameObject; 
		pill_speedup = Resources.Load ("pill/pill_speedup", typeof(GameObject))as GameObject;
		// The spawn method clears the flag, so Update adds none after the pieces placed here.
		for (int i = 0; i < 4; i++) {
			ran_pos ();
			start_create_food ();
		}
		for (int i = 0; i < 2; i++) {
			ran_pos ();
			start_create_pill_speedup ();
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
		// Picks a face from 1 to 6. bb and aa fill the two free coordinates in [-4, 4), so each
		// piece stays inside its face.
		int zero_where = Random.Range (1, 7);
		float bb = Random.Range (-4.0f, 4.0f);
		float aa = Random.Range (-4.0f, 4.0f);
		if (zero_where == 1) {
			// The x faces sit at ±9.9 here, unlike the food-only spawner, so the x tests in both
			// spawn methods use 9.9. Changing one literal without the others leaves pieces
			// unrotated.
			pos = new Vector3 (9.9f, bb, aa);
		} else if (zero_where == 2) {
			pos = new Vector3 (-9.9f, bb, aa);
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
		data.create_food = false;
		if (pos.z == 5.5f) {
			clone_food.transform.Rotate (Random.Range (1f, 360f), -90f, -90f);

		}
		if (pos.z == -5.5f) {
			clone_food.transform.Rotate (Random.Range (1f, 360f), 90f, -90f);
                
		}
		// Matches the 9.9 face written by ran_pos. A piece on the +x face gets a random spin about
		// x and a -90 turn about z.
		if (pos.x == 9.9f) {
			clone_food.transform.Rotate (Random.Range (1f, 360f), 0f, -90f);
                
		}
		if (pos.x == -9.9f) {
			clone_food.transform.Rotate (Random.Range (1f, 360f), 0f, 90f);
                
		}
		if (pos.y == -5.5f) {
			clone_food.transform.Rotate (0f, Random.Range (1f, 360f), 180f);
                
		}
		if (pos.y == 5.5f) {
			clone_food.transform.Rotate (0f, Random.Range (1f, 360f), 0f);
                
		}

	}

	/// <summary>
	/// This shares ran_pos and the face rotation table with start_create_food, so pills and food
	/// sit on their faces the same way.
	/// </summary>
	void start_create_pill_speedup ()
	{
		GameObject clone_pill_speedup = Instantiate (pill_speedup, pos, transform.rotation);
		// Clears the speed-up request in the same way the food method clears its flag, so a
		// pending request counts as served.
		data.create_pill_speedup = false;
		if (pos.z == 5.5f) {
			clone_pill_speedup.transform.Rotate (Random.Range (1f, 360f), -90f, -90f);

		}
		if (pos.z == -5.5f) {
			clone_pill_speedup.transform.Rotate (Random.Range (1f, 360f), 90f, -90f);
                
		}
		if (pos.x == 9.9f) {
			clone_pill_speedup.transform.Rotate (Random.Range (1f, 360f), 0f, -90f);
                
		}
		if (pos.x == -9.9f) {
			clone_pill_speedup.transform.Rotate (Random.Range (1f, 360f), 0f, 90f);
                
		}
		if (pos.y == -5.5f) {
			clone_pill_speedup.transform.Rotate (0f, Random.Range (1f, 360f), 180f);
                
		}
		if (pos.y == 5.5f) {
			clone_pill_speedup.transform.Rotate (0f, Random.Range (1f, 360f), 0f);
                
		}

	}
}
