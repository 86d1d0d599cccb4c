using UnityEngine;

public class self_destroy : MonoBehaviour
{
    float counter;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        counter = Time.deltaTime + counter;
        // Removes the object once more than one second has passed since its first frame.
        if(counter > 1.0f)
        {
            Destroy(gameObject);
        }
    }
}
