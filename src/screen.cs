using UnityEngine;

public class screen : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Forces a 9:16 portrait aspect on the main camera on every device.
        Camera.main.aspect = 9.0f / 16;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
