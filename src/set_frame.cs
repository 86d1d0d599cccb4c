using UnityEngine;

public class set_frame : MonoBehaviour
{
    public int fps = 60;

    // Start is called before the first frame update
    void Start()
    {
        // With vSync on, targetFrameRate is ignored, so it is turned off first.
        QualitySettings.vSyncCount = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // Reapplied whenever fps is changed.
        if(fps != Application.targetFrameRate)
        {
            Application.targetFrameRate = fps;
        }
    }
}
