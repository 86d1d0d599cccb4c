/*
 * Once make_arrow_show is received, the arrow slides down its local y axis half a unit per frame.
 * It wraps back to a height of 4 after falling below -30. It also fades its children in, starting
 * from the alpha of its first child.
 */
using UnityEngine;

public class arrow : MonoBehaviour
{
    private bool show;
    private Color arrow_color;
    // Start is called before the first frame update
    void Start()
    {
        arrow_color = transform.GetChild(0).gameObject.GetComponent<Renderer>().material.color;
    }

    // Update is called once per frame
    void Update()
    {
        if(show == true)
        {
            transform.Translate(0.0f, -0.5f, 0.0f);

            if(transform.position.y < -30.0f)
            {
                transform.position = new Vector3(transform.position.x, 4.0f, transform.position.z);
            }
            // Alpha rises 0.01 per frame, so from 0.5 it is fully opaque after about 50 frames;
            // every child is given the same color.
            if (arrow_color.a < 1.0f)
            {
                arrow_color = new Color(arrow_color.r, arrow_color.g, arrow_color.b, arrow_color.a + 0.01f);
                int child = transform.childCount;
                for (int i = 0; i < child; i++)
                {
                    GameObject c = transform.GetChild(i).gameObject;
                    c.GetComponent<Renderer>().material.color = arrow_color;
                }
            }
        }
    }
    void make_arrow_show()
    {
        show = true;
    }
}
