// Stand-in for SmoothFollow, the standard-asset camera script: a small working replacement. After
// each frame's moves (LateUpdate) the camera eases towards a place behind its target, distance away
// and height above it, and looks at the target.
using UnityEngine;

public class SmoothFollow : MonoBehaviour
{
    public Transform target;
    public float distance = 10f;
    public float height = 5f;
    /// <summary>How fast the camera closes the gap to its place (per second).</summary>
    public float damping = 3f;

    void LateUpdate()
    {
        if (!target) return;
        Quaternion yaw = Quaternion.Euler(0f, target.eulerAngles.y, 0f);
        Vector3 wanted = target.position - yaw * Vector3.forward * distance + Vector3.up * height;
        transform.position = Vector3.Lerp(transform.position, wanted, damping * Time.deltaTime);
        transform.LookAt(target);
    }
}
