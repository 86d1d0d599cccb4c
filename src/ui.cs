using UnityEngine;
using UnityEngine.UI;

public class ui : MonoBehaviour
{
    public Text score;
    // Start is called before the first frame update
    void Start()
    {
        score = GameObject.Find("Text").GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Private, so it only runs through SendMessage. A score of 7 shows "X7".
    /// </summary>
    void addscore()
    {
        score.text = "X" + data.now_score;
    }
}
