using UnityEngine;

public class home_button : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void home()
    {
        // Loads the select_project scene.
        Application.LoadLevel("select_project");
    }
}
