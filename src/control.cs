/*
 * Button handlers raise the shared data.left and data.right turn flags for snake_head to consume.
 * The t_ variants gate them by tutorial step: step 1 accepts only left, step 2 only right, and
 * step 3 onward both.
 */
using UnityEngine;

public class control : MonoBehaviour
{
    GameObject game_control;
    // Start is called before the first frame update
    void Start()
    {
        if(PlayerPrefs.GetInt("tutorial_finished") != 1)
        {
            game_control = GameObject.Find("game_control");
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
    
   public void left()
   {
        data.left = true;
   }

    public void right()
    {
        data.right = true;
    }

    public void t_left()
    {
        // Left at step 1 both turns and advances to step 2; at step 2 a left press is ignored.
        if (tutorial.step == 1)
        {
            data.left = true;
            tutorial.step = 2;
        }
        else if (tutorial.step >= 3)
        {
            data.left = true;
        }
    }

    public void t_right()
    {
        if (tutorial.step == 2)
        {
            data.right = true;
            tutorial.step = 3;
        }
        else if (tutorial.step >= 3)
        {
            data.right = true;
        }
    } 
}
