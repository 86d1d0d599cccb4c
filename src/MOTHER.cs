/*
 * Each frame this moves its object forward at 3.5 units per second and drops a copy of a loaded
 * prefab where it stands. The copies are kept in a ring over the first 100 of the 10000 slots, and
 * the oldest is destroyed as its slot is reused.
 */
using UnityEngine;

public class MOTHER : MonoBehaviour
{
	private GameObject son;
	private GameObject[] list = new GameObject[10000];
	private int number = 100;
	private int pointer;
	

	// Use this for initialization
	void Start ()
	{
		son = Resources.Load ("skin_list/001/001_son", typeof(GameObject))as GameObject; 
	}
	// Update is called once per frame
	void Update ()
	{
		transform.Translate (Vector3.forward * 3.5f * Time.deltaTime);   
		GameObject new_son = Instantiate (son, transform.position, transform.rotation); 
		Destroy (list [pointer]);
		list [pointer] = new_son;
		pointer++;
		if (pointer == number) {
			pointer = 0;
		}


	}


	void move ()
	{

	}



}
