using UnityEngine;

public class rota : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Rotates 1.5 degrees every frame, so the spin speed follows the frame rate.
		this.transform.Rotate (0f, 1.5f, 0f);
	}
}
