/*
 * Sets up a level and times its power-ups. Start loads the selected skin's prefabs, spawns the
 * head and seeds data.last_son. Update turns each effect flag raised in data into a 10-second
 * timer slot, and when a slot runs out, the matching disable method undoes that effect. Timers
 * count with Time.deltaTime, so they freeze while pause has set timeScale to 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class game_control : MonoBehaviour
{
    public GameObject son;
    GameObject new_son;
    GameObject last_son;
    public GameObject mother_obj;
    public GameObject mother;
    public GameObject camera;
    /// <summary>
    /// time[i] is the seconds left in slot i and caller[i] names the effect it will undo; set_timer
    /// and Update use only slots 0 to 3.
    /// </summary>
    public float[] time;
    float counter;
    public int time_counter;
    bool timer_on;
    string[] caller = new string[5];
    int effect_counter;
    float saved_speed; // Saved speed when speed up enabled
    Text pause_button;
    GameObject bgm;
    AudioSource bgm_audio;

    // Start is called before the first frame update
    void Start()
    {
        bgm = GameObject.Find("bgm");
        bgm_audio = bgm.GetComponent<AudioSource>();
        if (data.bgm == false) bgm.GetComponent<AudioSource>().mute = true;
        else if (data.bgm == true) bgm.GetComponent<AudioSource>().mute = false;
        // With skin_selected 3 the path is "skin_list/003/003_son"; a missing key reads as 0,
        // giving "skin_list/000/000_son".
        son = Resources.Load("skin_list/00" + PlayerPrefs.GetInt("skin_selected") + "/00" + PlayerPrefs.GetInt("skin_selected") + "_son", typeof(GameObject)) as GameObject;
        mother = Resources.Load("skin_list/00" + PlayerPrefs.GetInt("skin_selected") + "/00" + PlayerPrefs.GetInt("skin_selected") + "_mother", typeof(GameObject)) as GameObject;
        mother_obj = Instantiate(mother, new Vector3(0, 5.5f, -4.0f), transform.rotation);
        camera = GameObject.Find("Main Camera");
        pause_button = GameObject.Find("pause_button").GetComponent<Text>();
        data.last_son = mother_obj;
        time = new float[5];
        for (int i = 0; i < 4; i++)
        {
            // Set all to zero
            time[i] = 0.0f;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if(data.change_camera == true)
        {
            // Each flag is cleared in the same frame, so one trigger starts only one timer.
            set_timer(10.0f, "change_camera");
            data.change_camera = false;
            timer_on = true;
        }

        if(data.inverse_timer == true)
        {
            set_timer(10.0f, "inverse");
            timer_on = true;
            data.inverse_timer = false;
            if (data.sound_effect == true)
            {
                bgm_audio.clip = Resources.Load("music/pill_inverse", typeof(AudioClip)) as AudioClip;
                bgm_audio.Play();
            }
        }

        if(data.speed_up == true)
        {
            set_timer(10.0f, "speed_up");
            timer_on = true;
            data.speed_up = false;
            // saved_speed is whatever data.speed holds when the flag is seen, and disable_speed
            // writes it back 10 seconds later.
            saved_speed = data.speed;
        }

        if (timer_on == true)
        {
            // effect_counter counts slots found empty in a row. It carries over between frames and
            // resets whenever a slot still has time, and timer_on is cleared when it reaches 5.
            for (int i = 0; i < 4; i++)
            {
                if(time[i] <= 0)
                {
                    effect_counter++;
                }
                else
                {
                    effect_counter = 0;
                }
                if(effect_counter == 5)  // Stop timer when all effect is disabled
                {
                    timer_on = false;
                }
            }
            for (int i = 0; i < 4; i++)
            {
                // An expired slot dispatches on its caller and is then cleared, so its disable
                // method runs once; a never-used slot has a null caller, matches no effect and is
                // just reset.
                if (time[i] > 0)
                {
                    time[i] -= Time.deltaTime;
                }
                else
                {
                    if (caller[i] != null || caller[i] != string.Empty)
                    {
                        if (caller[i] == "change_camera")
                        {
                            disable_change_camera();
                        }
                        if (caller[i] == "inverse")
                        {
                            disable_inverse();
                        }
                        if (caller[i] == "speed_up")
                        {
                            disable_speed();
                        }
                        time[i] = 0.0f;
                        caller[i] = string.Empty;
                    }
                }
            }
        }
    }

    // Called by touch buttons on screen
    public void left()
    {
        data.left = true;
    }

    public void right()
    {
        data.right = true;
    }

    void disable_change_camera()
    {
        // Restores a field of view of 50, tilts the camera 50° about its x axis, and moves it to
        // the point 25 up and 20 back in the head's local space.
        Camera.main.fieldOfView = 50.0f;
        camera.transform.Rotate(50.0f, 0.0f, 0.0f);
        camera.transform.position = mother_obj.transform.TransformPoint(0.0f, 25.0f, -20.0f);
    }

    void disable_inverse()
    {
        data.inverse = false;
        if(data.sound_effect == true)
        {
            bgm_audio.clip = Resources.Load("music/bgm", typeof(AudioClip)) as AudioClip;
            bgm_audio.Play();
        }
    }

    void disable_speed()
    {
        data.speed = saved_speed; // Let the snake slow again
    }

    void set_timer(float time, string caller)
    {
        this.time[time_counter] = time;
        this.caller[time_counter] = caller;
        // Slots are reused round-robin: after four timers, the fifth overwrites slot 0 even if
        // that slot is still running.
        time_counter++;
        if(time_counter == 4)
        {
            // Reset counter
            time_counter = 0;
        }
    }

    public void pause()
    {
        // The button text shows what the next press will do: "II" while running, ">" while paused.
        if(Time.timeScale == 0.0f)
        {
            Time.timeScale = 1.0f;
            pause_button.text = "II";
        }
        else
        {
            Time.timeScale = 0.0f;
            pause_button.text = ">";
        }
    }
}
