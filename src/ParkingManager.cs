using UnityEngine;

public class ParkingManager : MonoBehaviour {

	private Transform deliveryPointsholder;

    /// <summary>
    /// 1-based index of the active point; 0 before the first activation.
    /// </summary>
    public int currentDeliveryPoint {
        get;
        private set;
    }
    public int totalDeliveryPoints
    {
        get;
        private set;
    }
    public Transform currentDeliveryPosition
    {
        get;
        private set;
    }

	public void InitializeParkingManager(){
		deliveryPointsholder = GameObject.Find("DeliveryPoints").transform;
		totalDeliveryPoints = deliveryPointsholder.childCount;
		currentDeliveryPoint = 0;
		
		ActivateNextDeliveryPoint();
	}
	
	/// <summary>
	/// Advances to the next point and enables only children whose name contains that number;
	/// returns false once past the last.
	/// </summary>
	public bool ActivateNextDeliveryPoint(){
		
		currentDeliveryPoint++;
		if(deliveryPointsholder.childCount >= 1 && currentDeliveryPoint <= totalDeliveryPoints){
			for(int i = 0; i < deliveryPointsholder.childCount; i++){
				// Contains matching means point 1 also matches names holding "10", "11" and so on,
				// so with ten or more points several children can be active and the last match
				// becomes the position.
				if(deliveryPointsholder.GetChild(i).name.Contains(currentDeliveryPoint.ToString())){
					deliveryPointsholder.GetChild(i).gameObject.SetActive(true);
					
					currentDeliveryPosition = deliveryPointsholder.GetChild(i);
				}
				else{
					deliveryPointsholder.GetChild(i).gameObject.SetActive(false);
				}
			}
			return true;
		}

		return false;
	}
}
