/*
 * Static helpers for the mobile activity indicator, for platform detection and for converting
 * between world and screen coordinates.
 */
using UnityEngine;

public class GeneralFunctions : MonoBehaviour {
	
	public static void StartLoadingIndicator(){
	
		Handheld.StartActivityIndicator ();
	}
	
	public static void StopLoadingIndicator(){
		
		Handheld.StopActivityIndicator ();
	}

	public static bool IsMobile ()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.WP8Player)
		{
			return true;
		}
		// In the editor, a touch counts as mobile input, so touching through Unity Remote makes
		// the editor behave like a device.
		if (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor)
		{
			if (Input.touchCount > 0)
			{
				Debug.Log("Using Unity Remote");
				return true;
			}
		}
		return false;
	}
	
	public static Vector2 WorldToScreen(Vector3 point3D, Camera _camera)
	{		
		return _camera.WorldToScreenPoint(point3D);
	}
	
	public static Vector3 ScreenToWorld(Vector2 point2D, Camera _camera)
	{
		// The negated camera z is the depth, so an unrotated camera at z = -10 maps the point onto
		// the z = 0 plane.
		return _camera.ScreenToWorldPoint(new Vector3(point2D.x, point2D.y, -_camera.transform.position.z));
	}

}
