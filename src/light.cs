using System;
using UnityEngine;

public class light : MonoBehaviour
{
    Light lt;
    Color saved_lt;
    // Start is called before the first frame update
    void Start()
    {
        lt = GetComponent<Light>();
        saved_lt = lt.color;
    }

    // Update is called once per frame
    void Update()
    {
        // While inverse is on, the light takes a random fully saturated, full-brightness hue every
        // frame, otherwise its starting colour.
        if(data.inverse == true)
        {
            lt.color = UnityEngine.Random.ColorHSV(0f, 1f, 1f, 1f, 1f, 1f, 1f, 1f);
        }

        if(data.inverse == false)
        {
            lt.color = saved_lt;
        }
    }
}
