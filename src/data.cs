/*
 * Static fields hold state shared by every script: movement settings, turn-request flags, power-up
 * triggers, score, level and skin numbers, and sound switches. Start loads the two sound switches
 * from PlayerPrefs.
 */
using UnityEngine;

public class data : MonoBehaviour
{
    public static float speed = 3.5f;
    public static int son_counter;
    public static int food_counter;
    public static float snake_long = 0.01f;
    public static float rota_speed = 18.0f;
    public static bool create_food;
    /// <summary>
    /// snake_head uses number as the highest slot of its segment ring, so the trail keeps number +
    /// 1 full-size segments.
    /// </summary>
    public static int number = 1;
    public static GameObject last_son;
    public static bool born_bool = false;
    public static bool left = false;
    public static bool right = false;
    public static bool change_camera = false;
    public static bool inverse = false;
    public static bool inverse_timer = false;
    public static bool create_pill_inverse = false;
    public static bool speed_up = false;
    public static bool create_pill_speedup = false;
    public static bool change_able = true;
    public static int now_score = 0;
    public static int enter_level = 0;
    public static int skin_unlock = 0;
    public static bool bgm = true;
    public static bool sound_effect = true;
    public static int coin_counter = 0;
    public static int pill_counter = 0;
    public static bool dead = false;

    // Start is called before the first frame update
    void Start()
    {
        // PlayerPrefs.GetInt returns 0 for a missing key, so a stored 0, or no saved value, means
        // on, and any other value means off.
        if(PlayerPrefs.GetInt("sound_effect") == 0)
        {
            sound_effect = true;
        }
        else
        {
            sound_effect = false;
        }
        if(PlayerPrefs.GetInt("bgm") == 0)
        {
            bgm = true;
        }
        else
        {
            bgm = false;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
