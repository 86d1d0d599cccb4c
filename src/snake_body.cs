using UnityEngine;

public class snake_body : MonoBehaviour
{
    bool die;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if(die == true)
        {
            // Shrinks by snake_long each frame. At 0.01 a unit-scale segment needs 100 frames to
            // reach 0.
            transform.localScale = new Vector3(transform.localScale.x - data.snake_long, transform.localScale.y - data.snake_long, transform.localScale.z - data.snake_long);
            // At scale 0.32 or below the segment stops colliding before it disappears.
            if(transform.localScale.x <= 0.32)
            {
                Collider c = GetComponent<Collider>();
                c.enabled = false;
            }
            if(transform.localScale.x <= 0)
            {
                Destroy(gameObject);
            }
        }
    }
    public void die_void() 
    { //called by snake_head
        die = true;
    }
}
