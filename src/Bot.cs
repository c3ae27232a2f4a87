/*
 * Drives a car along waypoints that are children of waypointsHolder, moving forward and turning
 * toward the current target each frame. A linecast between two child markers works as an obstacle
 * sensor. A hit stops the bot briefly, and a collision stops it for 5 seconds. Each resume cuts
 * speed by 10%, while a repeating ChangeSpeed re-randomizes it. A bot that stays stopped for over
 * 10 seconds in total is reset to its start pose.
 */
using UnityEngine;

public class Bot : MonoBehaviour
{
    #region UNITY METHODS
    private float rotationSpeed;
    private float speed = 7;
    private Quaternion targetRotation;

    private Transform target;
    private int currentWaypoint;
    public Transform waypointsHolder;
    public Transform firstWaypoint;
    public bool reverse;

    private Transform lineDestination;
    private Transform lineStart;
    private bool drive;
    /// <summary>
    /// oldDistance starts at 1000 so the first comparison near a waypoint never counts as moving
    /// away.
    /// </summary>
    float stopTime, currentDistance, oldDistance=1000;
    Vector3 initialPoz;
    Quaternion initialRotation;

    void Start()
    {
        initialPoz = gameObject.transform.position;
        initialRotation = gameObject.transform.rotation;
        ChangeSpeed();
        // Drops the first nine characters of the waypoint name and parses the rest as the index.
        // If parsing fails, currentWaypoint becomes 0.
        int.TryParse(firstWaypoint.name.Substring(9, firstWaypoint.name.Length-9), out currentWaypoint);
        target = firstWaypoint;
        lineDestination = transform.FindChild("LineDestination");
        lineStart = transform.FindChild("LineStart");
        drive = true;

        // The repeat interval is the speed picked just above, in seconds. For example, a speed of
        // 7 re-rolls every 7 seconds after a 5 second delay.
        InvokeRepeating("ChangeSpeed", 5, speed);
    }

    void Update()
    {

        if (drive)
        {
            Debug.DrawLine(lineStart.position, lineDestination.position);
            // Linecast returns true when any collider lies between the two markers, which blocks
            // driving this frame.
            if (!Physics.Linecast(lineStart.position, lineDestination.position))
            {
                stopTime = 0;
                transform.Translate(0f, 0f, speed * Time.deltaTime);
                targetRotation = Quaternion.LookRotation(target.position - transform.position, Vector3.up);
                transform.rotation = Quaternion.RotateTowards(transform.rotation, targetRotation, rotationSpeed * Time.deltaTime);
                currentDistance = Vector3.Distance(transform.position, target.position);
               
                // Within 1 unit the bot switches waypoints at once. Between 1 and 3 units it
                // switches as soon as the distance starts growing, meaning it has passed its
                // closest point.
                if (currentDistance < 1)
                {
                    ChangeWaypoint();
                }
                else if (currentDistance<3)
                {
                    if (currentDistance > oldDistance)
                        ChangeWaypoint();
                    else
                        oldDistance = currentDistance;
                }
                else
                {
                    oldDistance = currentDistance;
                }
            }
            else
            {
                // While drive is false, the else branch below adds up stopTime.
                drive = false;
                Invoke("ResumeDriving", 0.05f);

            }
        }
        else
        {
            stopTime += Time.deltaTime;
            // stopTime is cleared only on a frame that drives with a clear line. Because of this
            // it sums back-to-back pauses, such as repeated collision stops.
            if(stopTime>10)
            {
                Debug.LogError("DISTRUS " + gameObject.name);
                ResetBot();
                stopTime = 0;
            }
        }
    }

    void ResetBot()
    {
        gameObject.transform.position = initialPoz;
        gameObject.transform.rotation = initialRotation;
        int.TryParse(firstWaypoint.name.Substring(9, firstWaypoint.name.Length - 9), out currentWaypoint);
        target = firstWaypoint;
    }
    void ResumeDriving()
    {
        drive = true;
        // Each resume slows the bot by 10%. For example, speed 7 becomes 6.3 and rotationSpeed
        // becomes 63 degrees per second.
        speed = speed * 0.9f;
        rotationSpeed = speed * 10;

    }
    void ChangeSpeed()
    {
        // The integer overload returns 5 to 9. This also undoes any slowdowns from earlier
        // resumes.
        speed = Random.Range(5, 10);
        rotationSpeed = speed * 10;
    }

    void ChangeWaypoint()
    {
        oldDistance = 1000;
        if (reverse)
        {
            currentWaypoint--;
        }
        else
        {
            currentWaypoint++;
        }
        // Past the last waypoint the index wraps to 0.
        if (currentWaypoint >= waypointsHolder.childCount)
        {
            currentWaypoint = 0;
        }
        // In reverse, stepping below 0 wraps to the last child.
        if (currentWaypoint < 0)
        {
            currentWaypoint = waypointsHolder.childCount - 1;
        }
        // The target is the first child whose name contains the index as text.
        for (int i = 0; i < waypointsHolder.childCount; i++)
        {
            if (waypointsHolder.GetChild(i).name.Contains(currentWaypoint.ToString()))
            {
                target = waypointsHolder.GetChild(i);
                break;
            }
        }
    }
    #endregion
    #region DATA INITIALIZATION
    void StopBot(float resumeTime)
    {
        // The guard stops repeated collision callbacks from stacking extra ResumeDriving invokes.
        if (drive)
        {
            drive = false;
            Invoke("ResumeDriving", resumeTime);
        }
    }


    #endregion

    #region UI BUTTONS RELATED

    void OnCollisionEnter(Collision other)
    {
        StopBot(5);
    }
    void OnCollisionStay(Collision other)
    {
        StopBot(5);
    }
    #endregion
}
