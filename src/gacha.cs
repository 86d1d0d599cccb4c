/*
 * Runs a coin-for-skin draw screen. insert_coin spends 100 saved coins and unlocks a random skin;
 * 1.2 seconds later the arrow appears and the bar becomes pullable. Dragging a touch downward on
 * the bar rotates it and sets the "pulled" animation, and 2 seconds after that the "get" scene
 * loads. The timer field serves both waits in turn.
 */
using System;
using UnityEngine;

public class gacha : MonoBehaviour
{
    private Ray ray;
    private RaycastHit hit;
    private Vector3 start_pos;
    private bool is_touching;
    private bool pull_able;
    private bool timer_on;
    private GameObject hitobj;
    public Animator an;
    GameObject arrow;
    private float timer;
    // Start is called before the first frame update
    void Start()
    {
        arrow = GameObject.Find("arrow");
    }

    // Update is called once per frame
    void Update()
    {
        if(timer_on == true)
        {
            the_timer();
        }
        // A drag can start only on a touch that begins over an object tagged "bar", and only after
        // the_timer has set pull_able.
        if (Input.touchCount == 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
                Debug.DrawRay(ray.origin, ray.direction * 20000, Color.red);
                if (Physics.Raycast(ray, out hit, Mathf.Infinity))
                {
                    hitobj = hit.collider.gameObject;
                    if (hitobj.tag == "bar" && pull_able == true)
                    {
                        is_touching = true;
                        start_pos = Input.GetTouch(0).position;
                    }
                }
            }
        }

        if (Input.touchCount == 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved && is_touching == true)
            {
                // start_pos follows every downward step, so each further downward movement rotates
                // the bar again, while upward movement does nothing.
                if(Input.GetTouch(0).position.y < start_pos.y)
                {
                    start_pos = Input.GetTouch(0).position;
                    // rotation.x is the quaternion's x component, not an angle. While it is above
                    // -0.5 both tests pass and the bar turns 10° per step; between -0.5 and -0.7
                    // it turns only 5°.
                    if (hitobj.transform.rotation.x > -0.7f)
                    {
                        Debug.Log(hitobj.transform.rotation.x);
                        hitobj.transform.Rotate(-5.0f, 0.0f, 0.0f);
                    }

                    if (hitobj.transform.rotation.x > -0.5f)
                    {
                        an.SetBool("pulled", true);
                        an.SetBool("inserted", false);
                        hitobj.transform.Rotate(-5.0f, 0.0f, 0.0f);
                    }
                }
            }
        }
        if (Input.touchCount == 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                is_touching = false;
            }
        }

        if (an.GetBool("pulled") == true)
        {
            timer += Time.deltaTime;
            if(timer >= 2.0f)
            {
                Application.LoadLevel("get");
            }
        }
    }

    public void insert_coin()
    {
        // The draw is refused unless at least 100 coins are saved and no draw is already waiting
        // or pullable.
        if(PlayerPrefs.GetInt("coin") >= 100 && timer_on == false && pull_able == false)
        {
            PlayerPrefs.SetInt("coin", PlayerPrefs.GetInt("coin") - 100);
            GameObject.Find("coin_canvas").SendMessage("coin_text");
            timer_on = true;
            // The integer range gives skins 2 to 8; for 5 the key written is "skin_005_unlock",
            // and drawing an owned skin just writes 1 again.
            int ran = UnityEngine.Random.Range(2, 9);
            data.skin_unlock = ran;
            PlayerPrefs.SetInt("skin_00" + ran + "_unlock", 1);
            an.SetBool("inserted", true);
        }
    }

    public void back()
    {
        Application.LoadLevel("select_project");
    }

    public void the_timer()
    {
        timer += Time.deltaTime;
        // The timer is zeroed when this wait ends, so the later 2-second "pulled" countdown starts
        // from 0.
        if(timer > 1.2f)
        {
            arrow.SendMessage("make_arrow_show");
            pull_able = true;
            timer = 0.0f;
            timer_on = false;
        }
    }
}
