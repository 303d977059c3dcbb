/*
 * Places the camera around a target each frame according to gDat_Battle.g_nSet_View. View 0
 * follows behind with a smoothed yaw, and views 1 and 2 sit just ahead of the target looking along
 * a blended forward direction. View 3 faces the target from its front. Field of view and distance
 * are static, so other code can change them; Start resets both.
 */
using UnityEngine;


public class camfollow : MonoBehaviour {

    public Transform target;

    public static float distance = 9.0f;
    public static float CamFOV = 50;

    public float targetHeight = 5.5f;
    public float targetLookAtHeight = 1.5f;

    /// <summary>
    /// x keeps the pitch taken from the camera's start rotation and is not changed again here. y
    /// holds the smoothed yaw.
    /// </summary>
    float x = 0.0f;
    float y = 0.0f;

    public static Vector3 g_v3camPos;
    public static Vector3 g_v3camLookAt;

    private Vector3 g_v3LastForward;
    private int g_nViewType;

    void Start()
    {
        CamFOV = 50;
        distance = 9.0f;
        x = transform.eulerAngles.x;
        y = transform.eulerAngles.y;

        camera.farClipPlane = 800;

        g_nViewType = gDat_Battle.g_nSet_View;

    }


    void Update()
    {
        if (target == null)
        {
            return;
        }

        camera.fieldOfView = CamFOV;


        int View = gDat_Battle.g_nSet_View;
        if (View == 0)
        {
            // Each frame closes 20% of the yaw gap, so a 90 degree turn of the target still leaves
            // 72 degrees after one frame. The camera sits half of distance back along its own
            // forward and targetHeight/2 above: with the defaults, 4.5 back and 2.75 up.
            y = Mathf.LerpAngle(transform.eulerAngles.y, target.eulerAngles.y, 0.20f);

            // rotation
            transform.rotation = Quaternion.Euler(x, y, 0);

            // position
            transform.position = target.position - (transform.rotation * Vector3.forward * distance / 2 + new Vector3(0, -targetHeight / 2, 0));

            camera.nearClipPlane = 1.0f;
        }
        else if (View == 1) { 


            // This is a halfway blend of the camera and target forward vectors and is not
            // normalised, so it is shorter than one unit when they differ. The camera sits that
            // far ahead of the target, 0.8 higher, and looks further along the same line.
            Vector3 point = Vector3.Lerp(transform.forward, target.forward, 0.5f);

            point = point * 1;

            Vector3 pos = point + target.position;
            pos.y += 0.8f;

            transform.position = pos;

            transform.LookAt(pos + point);
            camera.nearClipPlane = 0.3f;
        }
        else if (View == 2)
        {
            Vector3 point = Vector3.Lerp(transform.forward, target.forward, 0.5f);

            point = point * 1;

            Vector3 pos = point + target.position;
            pos.y += 0.8f;

            transform.position = pos;

            // Unlike view 1, passing target.up makes the camera roll with the target.
            transform.LookAt(pos + point, target.up);
            camera.nearClipPlane = 0.3f;
        }
        else if (View == 3)
        {


            camera.nearClipPlane = 1.0f;
            // The yaw is turned half round, so subtracting along the camera's forward places it on
            // the target's front side. With distance 9, that is (9 - 1.5) / 2 = 3.75 units from
            // the target, and targetHeight/4 up.
            float fFrontDistance = distance - 1.5f;

            // Turned half round from the car's yaw, the camera faces the car from the front.
            y = Mathf.LerpAngle(transform.eulerAngles.y, target.eulerAngles.y + 180.0f, 0.20f);

            // rotation
            transform.rotation = Quaternion.Euler(x, y, 0);

            // position
            transform.position = target.position - (transform.rotation * Vector3.forward * fFrontDistance / 2 + new Vector3(0, -targetHeight / 4, 0));

        }


    }
}
