using UnityEngine;

public class dead_ui : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void restart()
    {
        // Reloads the scene index held in enter_level. home sets that index to 0 before loading.
        Application.LoadLevel(data.enter_level);
        data.dead = false;
    }

    public void home()
    {
        data.enter_level = 0;
        data.dead = false;
        Application.LoadLevel(0);
        data.dead = false;
    }
}
