/*
 * Each frame copies objToFollow's position onto this transform, then turns it toward objToLookAt.
 */
using UnityEngine;

public class FollowObject : MonoBehaviour
{
    public Transform objToFollow;
    public Transform objToLookAt;

    void Update()
    {

        this.transform.position = objToFollow.position;
        this.transform.LookAt(objToLookAt);
    }
}
