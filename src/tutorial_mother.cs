/*
 * Drives the player's head in the tutorial over the faces of a cube. Each frame it moves forward,
 * takes a turn request from the A/D keys or from the tutorial_data.left/right flags, and turns in
 * rota_speed steps until 90 degrees have built up. When it leaves the ±5.6 box on any axis and is
 * not turning, it pitches 90 degrees over the edge onto the next face. tutorial_data.change_able
 * is the shared gate for new turns: a started turn or a cant_move obstacle ahead clears it, and a
 * finished turn or an empty ray sets it again. Eating food advances tutorial_data.step and spawns
 * a son behind the head.
 */
using UnityEngine;

public class tutorial_mother : MonoBehaviour
{
	public GameObject game_con;

	Vector3 pos;

	Vector3[] position = new Vector3[101];

	// Children
	GameObject next_son;
	bool have_son;

	// Direction Control vars.
	public bool left, right;
	float rota_timer;

	Vector2 firstPressPos;
	Vector2 secondPressPos;

	bool face_changing;

	public GameObject tutorial;

	// Use this for initialization
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{

		// The head registers itself as data.last_son again on every frame.
		data.last_son = this.gameObject;

		move ();
		// Turning is skipped during an edge flip because both use rota_timer.
		if (!face_changing) {
			control ();
		}
		changing_face ();
		// The check only runs while not turning, and a hit on an object not tagged cant_move
		// leaves change_able as it is.
		if (!left && !right) {
			RaycastHit hit;
			// The 1 << 8 mask limits the ray to layer 8, up to 1.7 units ahead.
			if (Physics.Raycast (transform.position, transform.forward, out hit, 1.7f, 1 << 8)) {
				if (hit.collider.tag.Equals ("cant_move")) {
					tutorial_data.change_able = false;
				}
			} else {
				tutorial_data.change_able = true;
			}
		}
	}

	void move ()
	{
		if (have_son) {
		}

		// Space.Self makes forward follow the head's own rotation, including the edge flips.
		this.transform.Translate (Vector3.forward * tutorial_data.speed * Time.deltaTime, Space.Self);
	}

	void control ()
	{
		if (tutorial_data.change_able) {
			// Inverse swaps the mapping, so "a" turns right and "d" turns left.
			if (!tutorial_data.inverse) {
				if (Input.GetKeyDown ("a")) {
					left = true;
					tutorial_data.change_able = false;
				} else if (Input.GetKeyDown ("d")) {
					right = true;
					tutorial_data.change_able = false;
				}
			} else {
				if (Input.GetKeyDown ("a")) {
					right = true;
					tutorial_data.change_able = false;
				} else if (Input.GetKeyDown ("d")) {
					left = true;
					tutorial_data.change_able = false;
				}
			}
			// The tutorial_data.left/right flags are one-shot requests, cleared as soon as they
			// are taken.
			if (!tutorial_data.inverse) {
				if (tutorial_data.left) {
					left = true;
					tutorial_data.change_able = false;
					tutorial_data.left = false;
				} else if (tutorial_data.right) {
					right = true;
					tutorial_data.change_able = false;
					tutorial_data.right = false;
				}
			} else {
				if (tutorial_data.left) {
					right = true;
					tutorial_data.change_able = false;
					tutorial_data.left = false;
				} else if (tutorial_data.right) {
					left = true;
					tutorial_data.change_able = false;
					tutorial_data.right = false;
				}
			}
		}

		if (!tutorial_data.change_able) {
			// Rotation adds up in rota_timer until it reaches 90; with rota_speed 1.5 a turn takes
			// 60 frames.
			if (rota_timer < 90) {
				if (left) {
					go_left ();
				} else if (right) {
					go_right ();
				}
			} else {
				// Ending the turn clears both directions and reopens input.
				left = false;
				right = false;
				tutorial_data.change_able = true;
				rota_timer = 0f;
			}
		}
	}

	void go_left ()
	{
		this.transform.Rotate (0, -tutorial_data.rota_speed, 0);
		rota_timer += tutorial_data.rota_speed;
	}

	void go_right ()
	{
		this.transform.Rotate (0, tutorial_data.rota_speed, 0);
		rota_timer += tutorial_data.rota_speed;
	}

	void changing_face ()
	{
		if (this.transform.position.x > 5.6f || this.transform.position.x < -5.6f || this.transform.position.y > 5.6f || this.transform.position.y < -5.6f || this.transform.position.z > 5.6f || this.transform.position.z < -5.6f) {
			if (!left && !right) {
				face_changing = true;
				if (face_changing) {
					if (rota_timer < 90f) {
						// This pitches about the local x axis to tip over the cube edge.
						this.transform.Rotate (tutorial_data.rota_speed, 0, 0);
						rota_timer += tutorial_data.rota_speed;
					} else {
						// Only the first axis found out of bounds is pulled back to ±5.5, inside
						// the 5.6 limit, so the check stops firing.
						if (this.transform.position.x > 5.6f) {
							this.transform.position = new Vector3 (5.5f, this.transform.position.y, this.transform.position.z);
						} else if (this.transform.position.x < -5.6f) {
							this.transform.position = new Vector3 (-5.5f, this.transform.position.y, this.transform.position.z);
						} else if (this.transform.position.y > 5.6f) {
							this.transform.position = new Vector3 (this.transform.position.x, 5.5f, this.transform.position.z);
						} else if (this.transform.position.y < -5.6f) {
							this.transform.position = new Vector3 (this.transform.position.x, -5.5f, this.transform.position.z);
						} else if (this.transform.position.z > 5.6f) {
							this.transform.position = new Vector3 (this.transform.position.x, this.transform.position.y, 5.5f);
						} else if (this.transform.position.z < -5.6f) {
							this.transform.position = new Vector3 (this.transform.position.x, this.transform.position.y, -5.5f);
						}

						face_changing = false;
						rota_timer = 0f;
					}
				}
			}
		}
	}

	public void OnTriggerEnter (Collider col)
	{
		if (col.gameObject.tag == "food") { // food를 먹었을 때
			tutorial_data.step++;
			// The prefab path is built from the saved skin index, e.g. skin 3 gives
			// "skin_list/003/003_son".
			GameObject son = Resources.Load ("skin_list/00" + PlayerPrefs.GetInt ("skin_selected") + "/00" + PlayerPrefs.GetInt ("skin_selected") + "_son", typeof(GameObject)) as GameObject;
			// TransformPoint(0, 0, -1) places the son one unit behind the head in local space.
			Instantiate (son, this.transform.TransformPoint (0, 0, -1), this.transform.rotation);
		}
	}
}
