/*
 * Keeps one coin on the level. Whenever the shared data.coin_counter drops below 1, Update picks a
 * random spot on one of six faces at ±5.5, spawns the coin prefab there and counts it. The count
 * is checked every frame and also once a second by InvokeRepeating.
 */
using System;
using UnityEngine;

public class create_coin : MonoBehaviour
{
    Vector3 pos;
    bool create = false;
    public GameObject coin;
    // Start is called before the first frame update
    void Start()
    {
        // A new level starts with no coin on the cube, whatever the last run left counted.
        data.coin_counter = 0;
        InvokeRepeating("check_coin_number", 0.0f, 1.0f);
        coin = Resources.Load("coin/coin", typeof(GameObject)) as GameObject;
    }

    // Update is called once per frame
    void Update()
    {
        check_coin_number();
        if(create == true)
        {
            ran_pos();
            start_create_coin();
        }
    }

    void check_coin_number()
    {
        // Spawning goes on only while the counter is 0 or less; the increment in start_create_coin
        // stops it after one coin until the counter is lowered again.
        if(data.coin_counter < 1)
        {
            create = true;
        }
        else
        {
            create = false;
        }
    }

    void ran_pos()
    {
        // The integer overload excludes its upper bound, so rout is 1 to 6, one value per face,
        // while the free coordinates stay within -4 to 4.
        int rout = UnityEngine.Random.Range(1, 7);
        float ran1 = UnityEngine.Random.Range(-4.0f, 4.0f);
        float ran2 = UnityEngine.Random.Range(-4.0f, 4.0f);
        if(rout == 1)
        {
            pos = new Vector3(5.5f, ran1, ran2);
        }
        else if(rout == 2)
        {
            pos = new Vector3(-5.5f, ran1, ran2);
        }
        else if (rout == 3)
        {
            pos = new Vector3(ran1, -5.5f, ran2);
        }
        else if (rout == 4)
        {
            pos = new Vector3(ran1, 5.5f, ran2);
        }
        else if (rout == 5)
        {
            pos = new Vector3(ran2, ran1, -5.5f);
        }
        else if (rout == 6)
        {
            pos = new Vector3(ran2, ran1, 5.5f);
        }
    }

    void start_create_coin()
    {

        // Because ran1 and ran2 never reach ±5.5, exactly one face test below matches; for example
        // rout 3 gives y = -5.5, and the bottom branch flips the coin 180° about z with a random
        // spin about y.
        GameObject clone_coin = Instantiate(coin, pos, transform.rotation);
        data.coin_counter++;
        if (pos.z == 5.5f)
        {
            // front
            clone_coin.transform.Rotate(UnityEngine.Random.Range(1.0f, 360.0f), -90.0f, -90.0f);
        }
        if (pos.z == -5.5f)
        {
            // back
            clone_coin.transform.Rotate(UnityEngine.Random.Range(1.0f, 360.0f), 90.0f, -90.0f);
        }
        if (pos.x == 5.5f)
        {
            // right
            clone_coin.transform.Rotate(UnityEngine.Random.Range(1.0f, 360.0f), 0.0f, -90.0f);
        }
        if (pos.x == -5.5f)
        {
            // left
            clone_coin.transform.Rotate(UnityEngine.Random.Range(1.0f, 360.0f), 0.0f, 90.0f);
        }
        if (pos.y == -5.5f)
        {
            //bot
            clone_coin.transform.Rotate(0.0f, UnityEngine.Random.Range(1.0f, 360.0f), 180.0f);
        }
        if (pos.y == 5.5f)
        {
            //top
            clone_coin.transform.Rotate(0.0f, UnityEngine.Random.Range(1.0f, 360.0f), 0.0f);
        }
    }
}
