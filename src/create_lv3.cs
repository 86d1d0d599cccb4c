/*
 * This spawns food, speed-up pills and inverse pills in two regions. Start places nine food pieces
 * and two of each pill. After that, Update answers each of three shared data flags with one new
 * piece of that kind. ran_pos writes the shared pos field and must run before every spawn. Each
 * spawn method clears its own flag and rotates the clone by testing pos against the face literals.
 */
using UnityEngine;

public class create_lv3 : MonoBehaviour
{
	private Vector3 pos;
	public GameObject food;
	public GameObject pill_speedup;
	public GameObject pill_inverse;

	// Use this for initialization
	void Start ()
	{
		food = Resources.Load ("food/food", typeof(GameObject))as GameObject; 
		pill_speedup = Resources.Load ("pill/pill_speedup", typeof(GameObject))as GameObject; 
		pill_inverse = Resources.Load ("pill/pill_inverse", typeof(GameObject))as GameObject; 
		for (int i = 0; i < 9; i++) {
			ran_pos ();
			start_create_food ();
		}
		for (int i = 0; i < 2; i++) {
			ran_pos ();
			start_create_pill_speedup ();
		}
		for (int i = 0; i < 2; i++) {
			ran_pos ();
			start_create_pill_inverse ();
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		// The three flags are checked on their own, so one frame can add up to three pieces, each
		// at a fresh position.
		if (data.create_food) {
			ran_pos ();
			start_create_food ();
		}
		if (data.create_pill_inverse) {
			ran_pos ();
			start_create_pill_inverse ();
          
		}	
		if (data.create_pill_speedup) {
			ran_pos ();
			start_create_pill_speedup ();
		}
	}

	void ran_pos ()
	{
		// Range(1, 6) gives 1 to 5, which is five faces per region. change_where is 1 or 2 and
		// picks the region.
		int zero_where = Random.Range (1, 6);
		int change_where = Random.Range (1, 3);
		float bb = Random.Range (-4.0f, 4.0f);
		float aa = Random.Range (-4.0f, 4.0f);
		// gg gives the x coordinate for second-region pieces on the y and z faces. bb_2 and aa_2
		// fill the free coordinates there.
		float gg = Random.Range (-12.0f, -19.0f);
		float bb_2 = Random.Range (-4.0f, 4.0f);
		float aa_2 = Random.Range (-4.0f, 4.0f);
		// In the first region, pieces go on the box faces at ±5.5, with one x face at +5.5 only.
		// For example, zero_where 2 gives (bb, -5.5, aa) on the bottom face.
		if (change_where == 1) {
			if (zero_where == 1) {
				pos = new Vector3 (5.5f, bb, aa);
			} else if (zero_where == 2) {
				pos = new Vector3 (bb, -5.5f, aa);
			} else if (zero_where == 3) {
				pos = new Vector3 (bb, 5.5f, aa);
			} else if (zero_where == 4) {
				pos = new Vector3 (bb, aa, 5.5f);
			} else if (zero_where == 5) {
				pos = new Vector3 (bb, aa, -5.5f);
			}

		}
		// In the second region, a piece goes on the far wall at x = -20, or on the y and z faces
		// at ±5.5 with x taken from gg.
		if (change_where == 2) {
			if (zero_where == 1) {
				pos = new Vector3 (-20f, bb_2, aa_2);
			} else if (zero_where == 2) {
				pos = new Vector3 (gg, -5.5f, aa_2);
			} else if (zero_where == 3) {
				pos = new Vector3 (gg, 5.5f, aa_2);
			} else if (zero_where == 4) {
				pos = new Vector3 (gg, bb_2, -5.5f);
			} else if (zero_where == 5) {
				pos = new Vector3 (gg, bb_2, 5.5f);
			}
		}
              
	}

	void start_create_food ()
	{
		GameObject clone_food = Instantiate (food, pos, transform.rotation);
		data.create_food = false;
		// Pieces on y or z faces in either region share the ±5.5 literals, so they get the same
		// turns. A piece at x = -20 matches no test and keeps the spawner's rotation.
		if (pos.z == 5.5f) {
			clone_food.transform.Rotate (Random.Range (1f, 360f), -90f, -90f);

		}
		if (pos.z == -5.5f) {
			clone_food.transform.Rotate (Random.Range (1f, 360f), 90f, -90f);
                
		}
		if (pos.x == 5.5f) {
			clone_food.transform.Rotate (Random.Range (1f, 360f), 0f, -90f);
                
		}

		if (pos.y == -5.5f) {
			clone_food.transform.Rotate (0f, Random.Range (1f, 360f), 180f);
                
		}
		if (pos.y == 5.5f) {
			clone_food.transform.Rotate (0f, Random.Range (1f, 360f), 0f);
                
		}

	}

	void start_create_pill_speedup ()
	{
		GameObject clone_pill_speedup = Instantiate (pill_speedup, pos, transform.rotation);
		// Each pill kind has its own flag, so clearing this one leaves any pending food or inverse
		// request untouched.
		data.create_pill_speedup = false;
		if (pos.z == 5.5f) {
			clone_pill_speedup.transform.Rotate (Random.Range (1f, 360f), -90f, -90f);

		}
		if (pos.z == -5.5f) {
			clone_pill_speedup.transform.Rotate (Random.Range (1f, 360f), 90f, -90f);
                
		}
		if (pos.x == 5.5f) {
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

	void start_create_pill_inverse ()
	{
		GameObject clone_pill_inverse = Instantiate (pill_inverse, pos, transform.rotation);
		// This clears the inverse-pill request so that Update adds only one pill for it.
		data.create_pill_inverse = false;
		if (pos.z == 5.5f) {
			clone_pill_inverse.transform.Rotate (Random.Range (1f, 360f), -90f, -90f);

		}
		if (pos.z == -5.5f) {
			clone_pill_inverse.transform.Rotate (Random.Range (1f, 360f), 90f, -90f);
                
		}
		if (pos.x == 5.5f) {
			clone_pill_inverse.transform.Rotate (Random.Range (1f, 360f), 0f, -90f);
                
		}
		if (pos.x == -9.9f) {
			clone_pill_inverse.transform.Rotate (Random.Range (1f, 360f), 0f, 90f);
                
		}
		if (pos.y == -5.5f) {
			clone_pill_inverse.transform.Rotate (0f, Random.Range (1f, 360f), 180f);
                
		}
		if (pos.y == 5.5f) {
			clone_pill_inverse.transform.Rotate (0f, Random.Range (1f, 360f), 0f);
                
		}

	}
}
