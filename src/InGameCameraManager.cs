/*
 * Once initialized, this camera follows a target each frame after other updates. It eases toward a
 * point above the target, offset along the target's up axis, and keeps facing a watch point.
 */
using UnityEngine;

public class InGameCameraManager : MonoBehaviour {

    public Transform target;
    public Transform watchPoint;

    public float watchPointDistance;
    public float distance;
    public float height;
    public float damping;

    public Vector3 rotation;

    bool adjustCamera = false;




    /// <summary>
    /// LateUpdate does nothing until this sets adjustCamera; target and watchPoint must not be
    /// null.
    /// </summary>
    public void InitializeInGameCameraManager(Transform _target, Transform _watchpoint, float _distance, float _height, float _damping = 5f)
    {
        target = _target;
        watchPoint = _watchpoint;
        distance = _distance;
        height = _height;
        damping = _damping;

        adjustCamera = true;
        

    }

    Vector3 wantedPosition;
    void LateUpdate()
    {
        if (adjustCamera)
        {
            wantedPosition = new Vector3 (target.transform.position.x,
                                          target.transform.position.y + height,
                                          target.transform.position.z);




            // Example: target at origin, unrotated, height 2, distance 5 gives (0, 7, 0).
            wantedPosition += (target.rotation * Vector3.up) * distance;
            // Moves the fraction deltaTime times damping of the gap each frame, e.g. about 0.083
            // at 60 fps with damping 5.
            transform.position = Vector3.Lerp(transform.position, wantedPosition, Time.deltaTime * damping);

            transform.rotation = Quaternion.LookRotation(watchPoint.position - transform.position, Vector3.up);

            watchPointDistance = watchPoint.localPosition.y;
        }
    }

    /// <summary>
    /// Example: point (1,0,0), pivot origin, 90 degrees about y gives (0,0,-1).
    /// </summary>
    private Vector3 RotateAroundPoint(Vector3 point, Vector3 pivot, Quaternion angle)
    {
        Vector3 dir = point - pivot; // get point direction relative to pivot
        dir = angle * dir; // rotate it
        point = dir + pivot; // calculate rotated point

        return point; // return it
    }

}
