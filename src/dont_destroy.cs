using UnityEngine;

public class dont_destroy : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Keeps this object alive when later scenes load.
        DontDestroyOnLoad(gameObject);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
