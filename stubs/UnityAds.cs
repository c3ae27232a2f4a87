// Stand-in for the Unity Ads plug-in (UnityEngine.Advertisements): no ad network here, it records
// and prints what was shown.
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		static bool initialized;
		public static bool isSupported { get { return true; } }
		public static bool allowPrecache;
		public static int shown;
		public static void Initialize(string appId, bool testMode)
		{
			initialized = true;
			Debug.Log("Advertisement.Initialize " + appId);
		}
		public static bool isReady() { return initialized; }
		public static void Show()
		{
			shown++;
			Debug.Log("Advertisement.Show: an ad was shown");
		}
		/// <summary>Back to a fresh start, for a new run.</summary>
		public static void Reset() { initialized = false; shown = 0; }
	}
}
