/*
 * Holds the GUI and popup cameras as statics set by InitiateAllCameras. The scene camera is found
 * lazily as the first other enabled camera and then cached.
 */
using UnityEngine;

public class CameraManager : MonoBehaviour {

	public static Camera guiCamera;
	public static Camera popupCamera;

	/// <summary>
	/// Unity's == null is true for a destroyed camera, so after a scene change the lookup runs
	/// again.
	/// </summary>
	private static Camera sceneCamera = null;

	public static void InitiateAllCameras(Camera _guiCamera,Camera _popupCamera){
		if(_guiCamera == null){
			Debug.LogError ("Gui Camera not found");
		}
		if(_popupCamera == null){
			Debug.LogError ("Popup Camera not found");
		}
		guiCamera = _guiCamera;
		popupCamera = _popupCamera;
	}

	public static Camera GetSceneCamera(){
		if(sceneCamera == null){
			int nrOfCameras = Camera.allCameras.Length;
			// Three are expected: GUI, popup and scene.
			if(nrOfCameras > 3){
				Debug.LogWarning("There are more cameras in the scenes than should usually be");
			}
			
			foreach(Camera _camera in Camera.allCameras){
				if(_camera != guiCamera && _camera != popupCamera){
					sceneCamera = _camera;
					break;
				}
			}
			
		}
		if(sceneCamera == null){
			Debug.LogError ("No scene camera available");
		}
		
		return sceneCamera;
	}

	public static void SetCameraStatus(Camera _camera, bool active){
		_camera.enabled = active;
	}

	public static bool GetCameraStatus(Camera _camera){
		return _camera.enabled;
	}

	public static Vector2 GetScreenResolution(){
		return new Vector2(Screen.width,Screen.height);
	}

	/// <summary>
	/// For a 1920×1080 screen this returns about 1.78.
	/// </summary>
	public static float GetAspectRatio(){
		return (float)Screen.width/(float)Screen.height;
	}
	
}
