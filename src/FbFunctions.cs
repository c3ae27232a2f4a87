using UnityEngine;

/// <summary>
/// Posts the game's story on Facebook and opens the page to like; results come through FbEvents.
/// </summary>
public class FbFunctions : MonoBehaviour
{
	public void CallFBFeed()
	{
		FB.Feed("https://www.facebook.com/",
		        "Pepperoni Pepe delivers pizza!",
		        "I deliver pizza with my scooter, and my dream is to make Pepperoni's pizza famous in the city!",
		        FeedDone);
	}

	void FeedDone(FBResult result)
	{
		if (result.Error != null)
			FbEvents.TriggerErrorMessageEvent(result.Error);
		else
			FbEvents.TriggerShareSuccessEvent();
	}

	public void OpenPageToLike(string pageId)
	{
		Application.OpenURL("https://www.facebook.com/" + pageId);
		FbEvents.TriggerPageIsLikedEvent(true);
	}
}
