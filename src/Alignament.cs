/*
 * Snaps a GameObject to a chosen screen corner by converting that corner's screen point into world
 * space through a camera. Arrange runs as a coroutine from Start, waiting frame by frame until
 * CameraManager.guiCamera exists, and then moves only the x coordinate. ArrangeOffline does the
 * same against the serialized _camera and a caller-supplied resolution instead of Screen, and
 * moves the object onto the full corner point.
 */
using UnityEngine;
using System.Collections;

public class Alignament: MonoBehaviour
{
    /// <summary>
    /// Chooses the corner; a value other than the four handled below leaves the object where it is.
    /// </summary>
    public AlignPosition positon;
    public bool showSettings = false;
    [HideInInspector]
    public Camera _camera;
    void Start()
    {
        StartCoroutine(Arrange());
    }
    public IEnumerator Arrange(){
        // Polls once per frame, so alignment is delayed rather than skipped when the GUI camera is
        // created after this component starts.
        while(CameraManager.guiCamera == null){
            yield return null;
        }
        if (positon == AlignPosition.BottomLeft)
        {
            // The z argument is a distance from the camera; passing the negated camera z lands the
            // point on the world z = 0 plane for a camera at negative z looking along +z.
            Vector3 cornerPoz = CameraManager.guiCamera.ScreenToWorldPoint(new Vector3(0, 0, -
                                                                                CameraManager.guiCamera.transform.position.z));
            gameObject.transform.position = new Vector3(cornerPoz.x, gameObject.transform.position.y,
                                                            gameObject.transform.position.z);
        }
        if (positon == AlignPosition.BottomRight)
        {
            Vector3 cornerPoz = CameraManager.guiCamera.ScreenToWorldPoint(new Vector3(Screen.width, 0, -
                                                                                CameraManager.guiCamera.transform.position.z));
            gameObject.transform.position = new Vector3(cornerPoz.x, gameObject.transform.position.y,
                                                            gameObject.transform.position.z);
        }
        if (positon == AlignPosition.TopLeft)
        {
            // Only x is taken from the corner, so TopLeft gives the same position as BottomLeft
            // here; the top corners differ only in ArrangeOffline.
            Vector3 cornerPoz = CameraManager.guiCamera.ScreenToWorldPoint(new Vector3(0, Screen.height, -
                                                                                CameraManager.guiCamera.transform.position.z));
            gameObject.transform.position = new Vector3(cornerPoz.x, gameObject.transform.position.y,
                                                            gameObject.transform.position.z);
        }
        if (positon == AlignPosition.TopRight)
        {
            Vector3 cornerPoz = CameraManager.guiCamera.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, -
                                                                                CameraManager.guiCamera.transform.position.z));
            gameObject.transform.position = new Vector3(cornerPoz.x, gameObject.transform.position.y,
                                                            gameObject.transform.position.z);
        }
    }

    /// <summary>
    /// Example: with resolution (1080, 1920) and TopRight, the screen point (1080, 1920) is
    /// converted and all three coordinates are copied, unlike Arrange.
    /// </summary>
    public void ArrangeOffline(Vector2 resolution){
        if (positon == AlignPosition.BottomLeft)
        {
            Vector3 cornerPoz = _camera.ScreenToWorldPoint(new Vector3(0, 0, -
                                                                                _camera.transform.position.z));
            gameObject.transform.position = cornerPoz;
        }
        if (positon == AlignPosition.BottomRight)
        {
            Vector3 cornerPoz = _camera.ScreenToWorldPoint(new Vector3(resolution.x, 0, -
                                                                                _camera.transform.position.z));
            gameObject.transform.position = cornerPoz;
        }
        if (positon == AlignPosition.TopLeft)
        {
            Vector3 cornerPoz = _camera.ScreenToWorldPoint(new Vector3(0, resolution.y, -
                                                                                _camera.transform.position.z));
            gameObject.transform.position = cornerPoz;
        }
        if (positon == AlignPosition.TopRight)
        {
            Vector3 cornerPoz = _camera.ScreenToWorldPoint(new Vector3(resolution.x, resolution.y, -
                                                                                _camera.transform.position.z));
            gameObject.transform.position = cornerPoz;
        }
    }
}
