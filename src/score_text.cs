using UnityEngine;
using UnityEngine.UI;

public class score_text : MonoBehaviour
{
    public Text score;
    // Start is called before the first frame update
    void Start()
    {
        // Looks up the object named "score" and reads its Text.
        score = GameObject.Find("score").GetComponent<Text>();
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
