/*
 * Each late frame the camera eases toward a point offset from the object tagged "mother", with the
 * offset rotated along with that object, and turns to face it. The target is looked up lazily, and
 * frames are skipped until it exists.
 */
using UnityEngine;

public class camera : MonoBehaviour
{
    public Transform target;
    private Transform myT;
    private Vector3 distance = new Vector3(0.0f, 16.0f, -10.0f);
    private float distance_damp = 5.0f;
    private float rotational_damp = 1000f;

    // Start is called before the first frame update
    void Start()
    {
        myT = transform;
    }

    // Update is called once per frame
    void LateUpdate()
    {
        if(target == null)
        {
            target = GameObject.FindGameObjectWithTag("mother")?.transform;
            if(target == null) return;
        }
        Vector3 target_pos = target.position + target.rotation * distance;
        Vector3 cam_pos = Vector3.Lerp(myT.position, target_pos, distance_damp * Time.deltaTime);
        myT.position = cam_pos;

        Quaternion target_rota = Quaternion.LookRotation(target.position - myT.position, target.up);
        // With rotational_damp at 1000 the Slerp factor goes past 1 at normal frame rates (1000 ×
        // 0.0167 ≈ 16.7), and Slerp clamps it, so the rotation effectively snaps to the look
        // direction.
        Quaternion cam_rota = Quaternion.Slerp(myT.rotation, target_rota, rotational_damp * Time.deltaTime);
        myT.rotation = cam_rota;
    }
}
