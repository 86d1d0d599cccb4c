/*
 * Static state for the tutorial scene, shared by its scripts; Start adds the_mother to the static
 * son list.
 */
using UnityEngine;
using System.Collections;

public class tutorial_data : MonoBehaviour 
{
	public static float speed=0;
	public static float rota_speed=18;
	public static System.Collections.ArrayList son=new System.Collections.ArrayList();
	public GameObject the_mother;
	public static int son_counter=0;
	public static int food_counter=3;
	public static bool left;
	public static bool right;
	public static bool change_able=true;
	public static bool born_bool=false;
	public static bool inverse=false;
	public static bool inverse_timer=false;
	public static bool speed_up=false;
	public static bool change_camera;
	public static int now_score;
	public static int now_level;
	/// <summary>
	/// Read and advanced by tutorial_game_control; tutorial.step is a separate counter.
	/// </summary>
	public static int step=1;
	public static int enter_level;
	// Use this for initialization
	void Start ()
	{
	son.Add(the_mother);	
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
