/*
 * Holds data.speed at 0 during a start countdown and restores it on "GO"; Update calls count_down
 * each time more than a second has passed since the last tick.
 */
using UnityEngine;
using UnityEngine.UI;

public class ready : MonoBehaviour
{
    public Text text;
    public GameObject thisobj;
    float timer;
    float old_timer;
    int time_text = 3;
    float saved_speed;
    bool done;

    // Start is called before the first frame update
    void Start()
    {
        text = GameObject.Find("ready_text").GetComponent<Text>();
        thisobj = GameObject.Find("ready_text");
        saved_speed = data.speed;
        data.speed = 0.0f;
        text.text = "3";
    }

    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime;
        if (timer - old_timer > 1.0f)
        {
            old_timer = timer;
            count_down();
        }
    }

    void count_down()
    {
        // Trace from time_text 3: the ticks show "3", "2", "1", then "GO" with speed restored, and
        // the fifth tick destroys the text, so "3" stays up about two seconds.
        if(time_text == 0)
        {
            text.text = "GO";
            data.speed = saved_speed;
            time_text--;
        }
        else if(time_text == -1)
        {
            Destroy(thisobj);
        }
        else
        {
            text.text = time_text + "";
            time_text--;
        }
    }
}
