// Stand-in for the Facebook SDK's feed dialog: no network here. A post is kept in a list, as the
// service would keep it, and fails when the device is offline.
using System.Collections.Generic;
using UnityEngine;

public delegate void FacebookDelegate(FBResult result);

public class FBResult
{
	public string Text { get; private set; }
	public string Error { get; private set; }
	public FBResult(string text, string error) { Text = text; Error = error; }
}

public static class FB
{
	public static readonly List<string> posts = new List<string>();

	public static void Feed(string link, string linkName, string linkDescription, FacebookDelegate callback)
	{
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			callback(new FBResult(null, "No internet connection"));
			return;
		}
		posts.Add(linkName + ": " + linkDescription + " " + link);
		Debug.Log("Facebook feed posted: " + linkName);
		callback(new FBResult("{\"id\":\"" + posts.Count + "\"}", null));
	}
}
