/*
 * Each frame forces the selected Euler angles of this transform to zero, overriding any rotation
 * applied before it runs.
 */
using UnityEngine;

public class RotationFreeze : MonoBehaviour
{
    public bool FreezeX = true;
    public bool FreezeY = true;
    public bool FreezeZ = true;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Each axis is written separately and then re-read, so with all three flags on the result
        // is (0, 0, 0).
        if (FreezeX)
            transform.eulerAngles = new Vector3(0,transform.eulerAngles.y,transform.eulerAngles.z);
        if (FreezeY)
            transform.eulerAngles = new Vector3(transform.eulerAngles.x, 0 , transform.eulerAngles.z);
        if (FreezeZ)
            transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, 0);
    }
}
