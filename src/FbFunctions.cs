using UnityEngine;

/// <summary>
/// Posts a line about delivering pizza on Facebook and opens the page to like; results come through FbEvents.
/// </summary>
public class FbFunctions : MonoBehaviour
{
	public void CallFBFeed()
	{
		FB.Feed("https://www.facebook.com/",
		        "Pizza delivered!",
		        "I deliver hot pizza around the city with my scooter.",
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
