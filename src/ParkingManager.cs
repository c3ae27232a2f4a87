using UnityEngine;
using System.Text.RegularExpressions;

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
	/// Advances to the next point and enables only the child whose name holds that number;
	/// returns false once past the last.
	/// </summary>
	public bool ActivateNextDeliveryPoint(){
		
		currentDeliveryPoint++;
		if(deliveryPointsholder.childCount >= 1 && currentDeliveryPoint <= totalDeliveryPoints){
			for(int i = 0; i < deliveryPointsholder.childCount; i++){
				// The whole number in the name is compared, so point 1 does not also match "10",
				// "11" and so on.
				if(Regex.Match(deliveryPointsholder.GetChild(i).name, "[0-9]+").Value == currentDeliveryPoint.ToString()){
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
