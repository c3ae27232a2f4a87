/*
 * Places a floating arrow above the car that turns on the horizontal plane to point at the current
 * target. InitializeArrowManager must run before the first Update, since both branches of Update
 * touch the arrow. SetTarget shows the arrow and starts the tracking that Update does each frame.
 */
using UnityEngine;

public class ArrowManager : MonoBehaviour
{

    Transform target, carPosition; 
    GameObject arrow;
    float yOffset =3,hideDistance=5;

    public void InitializeArrowManager(Transform _carposition)
    {
        // The prefab is loaded from the Resources folder, so it must exist at Objects/Arrow.
        arrow = Instantiate(Resources.Load("Objects/Arrow")) as GameObject;
        carPosition = _carposition;
        DisableArrow();
    }
    public void SetTarget(Transform _target)
    {
        EnableArrow();
        target = _target;
    }
    void Update()
    {
        if(target)
        {
            // The arrow hides once it is within hideDistance (5 units) of the target. This is
            // measured from the arrow, which sits 3 units above the car.
            if(Vector3.Distance(target.position,arrow.transform.position)>hideDistance)
            {
                EnableArrow();

            }
            else
            {
                DisableArrow();
            }
            arrow.transform.position= new Vector3(carPosition.position.x, carPosition.position.y + yOffset, carPosition.position.z);
            // Zeroing both y components keeps the arrow level, so it only turns about the vertical
            // axis.
            arrow.transform.rotation = Quaternion.LookRotation(new Vector3(target.position.x, 0, target.position.z) - new Vector3(arrow.transform.position.x, 0, arrow.transform.position.z), Vector3.up);
        }
        else
        {
            DisableArrow();
        }
    }

    void EnableArrow()
    {
        if(!arrow.activeSelf)
            arrow.SetActive(true);
    }
    void DisableArrow()
    {
        if (arrow.activeSelf)
            arrow.SetActive(false);
    }
}
