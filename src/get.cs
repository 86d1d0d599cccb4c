/*
 * Shows the skin just drawn: it loads the mother prefab for data.skin_unlock, places it at 43×
 * scale, and spins the object tagged "mother" one degree per frame until back loads the "gacha"
 * scene.
 */
using UnityEngine;

public class get : MonoBehaviour
{
    public GameObject obj;
    GameObject new_obj;
    GameObject mother_obj;
    // Start is called before the first frame update
    void Start()
    {
        obj = Resources.Load("skin_list/00" + data.skin_unlock + "/00" + data.skin_unlock + "_mother", typeof(GameObject)) as GameObject;
        GameObject new_mother = Instantiate(obj, new Vector3(2.0f, -17.0f, -1650.0f), transform.rotation);
        new_mother.transform.localScale = new Vector3(43.0f, 43.0f, 43.0f);
        mother_obj = GameObject.FindGameObjectWithTag("mother");
    }

    // Update is called once per frame
    void Update()
    {
        mother_obj.transform.Rotate(0.0f, 1.0f, 0.0f);
    }
    public void back()
    {
        Application.LoadLevel("gacha");
    }
}
