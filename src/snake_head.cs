/*
 * Drives the snake's head. It moves forward at data.speed, turns 90° on keyboard, swipe or button
 * requests, and turns about its x axis when a wall is within half a unit ahead. Every 0.1 seconds
 * born drops a body segment at the head and tells the oldest one in its ring to shrink away, which
 * sets the trail length. Trigger contacts play sounds, and touching a segment or barrier runs die,
 * which resets shared state, saves scores and unlocks levels.
 */
using System;
using UnityEngine;

public class snake_head : MonoBehaviour
{
    Vector3 pos;
    GameObject next_son;
    bool have_son;
    public bool left;
    public bool right;
    float rota_timer;
    GameObject son;
    GameObject new_son;
    int pointer;
    /// <summary>
    /// Ring of placed segments; born uses only indices 0 to data.number.
    /// </summary>
    GameObject[] list = new GameObject[10000];
    GameObject sound_effect;
    AudioSource sound;
    GameObject bgm;
    Vector2 firstPressPos;
    Vector2 secondPressPos;
    bool face_changing;
    public GameObject tutorial; // Found in only tutorial scene

    // Start is called before the first frame update
    void Start()
    {
        if(Application.loadedLevelName == "tutorial")
        {
            tutorial = GameObject.Find("game_control");
        }
        UnityEngine.Advertisements.Advertisement.Initialize("YOUR_ADS_GAME_ID");
        bgm = GameObject.Find("bgm");
        sound_effect = GameObject.Find("sound_effect");
        sound = sound_effect.GetComponent<AudioSource>();
        son = Resources.Load("skin_list/00" + PlayerPrefs.GetInt("skin_selected") + "/00" + PlayerPrefs.GetInt("skin_selected") + "_son", typeof(GameObject)) as GameObject;
        InvokeRepeating("born", 0.0f, 0.1f);
    }

    // Update is called once per frame
    void Update()
    {
        move(); //moveing forword
        control(); //control left and right
        RaycastHit hit; // 3D object to detect collision
        // Only hits on the layers in mask 256 within 0.5 units ahead count; a "wall" hit pitches
        // the head 90° about its local x axis.
        if (Physics.Raycast(transform.position, transform.forward, out hit, 0.5f, 256))
        {
            if (hit.collider.tag.Equals("wall"))
            {
                transform.Rotate(90f, 0f, 0f);
            }
        }
    }
    void move()
    {
        transform.Translate(Vector3.forward * data.speed * Time.deltaTime, Space.Self); //Move forwording
    }

    void born()
    {
        //creat new body on snake
        new_son = Instantiate(son, transform.position, transform.rotation); //born
        // A filled slot holds the segment placed data.number + 1 calls ago. die_void makes it
        // shrink and be destroyed, so about data.number + 1 segments stay at full size.
        if (list[pointer] != null)
        {
            // Avoid first nullable error
            list[pointer].SendMessage("die_void");
        }
        list[pointer] = new_son; //get pointer
        pointer++; //pointer up
        // With data.number 2 the pointer cycles 0, 1, 2, 0; with 0, as die sets, only slot 0 is
        // used. If number drops below the pointer, the next call resets it to 0.
        if (pointer > data.number) pointer = 0; //if pointer over than now score reset
    }
    void control()
    {
        if(data.change_able == true)
        {
            //keyboard   when mobile not work
            if (data.inverse == false)
            {
                if (Input.GetKeyDown("a")) data.left = true;
                else if (Input.GetKeyDown("d")) data.right = true;
            }
            else if (data.inverse == true)
            {
                // Under inverse the keys turn the head directly, bypassing the flags, with a
                // mapped to right and d to left.
                if (Input.GetKeyDown("a"))
                {
                    go_right();
                }
                else if (Input.GetKeyDown("d"))
                {
                    go_left();
                }
            }

            //Touch
            if (Input.touchCount == 1)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Began)
                {
                    firstPressPos.x = Input.GetTouch(0).position.x;
                }
                if (Input.GetTouch(0).phase == TouchPhase.Ended)
                {
                    secondPressPos.x = Input.GetTouch(0).position.x;
                    // A swipe ending left of where it began requests left; any other end,
                    // including a tap with no movement, requests right.
                    if (firstPressPos.x > secondPressPos.x)
                    {
                        data.left = true;
                    }
                    else
                    {
                        data.right = true;
                    }
                }
            }

            if (data.inverse == false)
            {
                // Only one request is served per frame: if both flags are set, left is handled and
                // right waits for the next frame. In the tutorial scene the game_control object is
                // also told to advance its step.
                if (data.left == true)
                {
                    if (Application.loadedLevelName == "tutorial")
                    {
                        tutorial.SendMessage("change_step2");
                    }
                    go_left(); //rotate left
                    Debug.Log(data.left);
                    data.left = false; //left value is false
                }
                else if (data.right == true)
                {
                    if(Application.loadedLevelName == "tutorial")
                    {
                        tutorial.SendMessage("change_step3");
                    }
                    go_right(); //rotate right
                    data.right = false;
                }
            }
            else if(data.inverse == true)
            {
                // Inverse swaps button and swipe requests the same way, without the tutorial
                // messages.
                if (data.left == true)
                {
                    go_right(); //rotate right
                    data.left = false; //left value is false
                }
                else if (data.right == true)
                {
                    go_left(); //rotate left
                    data.right = false;
                }
            }
        }
    }

    void go_left()
    {
        transform.Rotate(0.0f, -90.0f, 0.0f);
    }
    void go_right()
    {
        transform.Rotate(0.0f, 90.0f, 0.0f);
    }

    public void OnTriggerEnter(Collider col)
    {
        // Contact with "son" or "barrier" ends the run before the game-over sound plays; the other
        // tags only choose a sound clip here.
        if (col.gameObject.tag == "son" || col.gameObject.tag == "barrier")
        {
            if (Application.loadedLevelName == "tutorial")
            {
                tutorial.SendMessage("change_step1");
            }
            die();
            if(data.sound_effect == true)
            {
                sound.clip = Resources.Load("music/Gameover", typeof(AudioClip)) as AudioClip;
                sound.Play();
            }
        }
        if(col.gameObject.tag == "food")
        {
            if (data.sound_effect == true)
            {
                sound.clip = Resources.Load("music/apple", typeof(AudioClip)) as AudioClip;
                sound.Play();
            }
        }
        if (col.gameObject.tag == "pill_speedup")
        {
            if (data.sound_effect == true)
            {
                sound.clip = Resources.Load("music/pill_speedup", typeof(AudioClip)) as AudioClip;
                sound.Play();
            }
        }
        if (col.gameObject.tag == "coin")
        {
            if (data.sound_effect == true)
            {
                sound.clip = Resources.Load("music/coin", typeof(AudioClip)) as AudioClip;
                sound.Play();
            }
        }
    }

    void die()
    {
        data.speed = 0.0f;
        data.number = 0;
        data.son_counter = 0;
        data.inverse = false;
        data.food_counter = 0;
        // Every fifth death shows an ad and restarts the count, which is kept across runs in
        // PlayerPrefs.
        PlayerPrefs.SetInt("dead_count", PlayerPrefs.GetInt("dead_count") + 1);
        if(PlayerPrefs.GetInt("dead_count") == 5)
        {
            PlayerPrefs.SetInt("dead_count", 0);
            UnityEngine.Advertisements.Advertisement.Show();
        }
        // Only levels 1 to 3 keep a best score. A best of at least 20 on level 1 unlocks level 2,
        // and at least 30 on level 2 unlocks level 3; for example, a run of 25 on level 1 stores
        // 25 if it beats the old best and unlocks level 2.
        if (data.enter_level == 1)
        {
            if (data.now_score > PlayerPrefs.GetInt("lv1_score"))
            {
                PlayerPrefs.SetInt("lv1_score", data.now_score);
            }
            if (PlayerPrefs.GetInt("lv1_score") >= 20)
            {
                PlayerPrefs.SetInt("lv2_unlock", 1);
            }
        }
        else if (data.enter_level == 2)
        {
            if (data.now_score > PlayerPrefs.GetInt("lv2_score"))
            {
                PlayerPrefs.SetInt("lv2_score", data.now_score);
            }
            if (PlayerPrefs.GetInt("lv2_score") >= 30)
            {
                PlayerPrefs.SetInt("lv3_unlock", 1);
            }
        }
        else if (data.enter_level == 3)
        {
            if (data.now_score > PlayerPrefs.GetInt("lv3_score"))
            {
                PlayerPrefs.SetInt("lv3_score", data.now_score);
            }
        }
        // data.dead is set before the music is muted and the after_dead prefab is spawned at the
        // head's position.
        data.dead = true;
        GameObject after_dead = Resources.Load("after_ddead/after_dead", typeof(GameObject)) as GameObject;
        bgm.GetComponent<AudioSource>().mute = true;
        Instantiate(after_dead, transform.position, transform.rotation);
    }
}
