/*
 * Stretches a transform by how far the screen's aspect ratio departs from 16:9, in whichever
 * orientation the screen is. Start applies it once; ChangeScale repeats the same computation for
 * later calls.
 */
using UnityEngine;

public class ScaleObject : MonoBehaviour {
	public ScaleType scaleType;
	float inverseReferenceAspect;

	void Start () {
		float aspect = (float)Screen.width/(float)Screen.height;
		if (Screen.width>Screen.height)
		{
			// Example: 1920×1080 gives aspect 1.777… × 9/16 = 1.0; 2400×1080 gives about 1.25.
			// Portrait uses 16/9, so 1080×1920 also gives 1.0.
			inverseReferenceAspect = 9f / 16f;
		}
		else
		{
			inverseReferenceAspect = 16f / 9f;
		}
		float newScale = aspect * inverseReferenceAspect;
		if(scaleType == ScaleType.Horizontal){
			transform.localScale = new Vector3(newScale, transform.localScale.y, transform.localScale.z);
		}
		if(scaleType == ScaleType.Vertical){	
			transform.localScale = new Vector3(transform.localScale.x, newScale, transform.localScale.z);
		}
		if(scaleType == ScaleType.Both){	
			// Both keeps z, so a flat sprite's depth scale is never touched.
			transform.localScale = new Vector3(newScale, newScale, transform.localScale.z);
		}
	}

    public void ChangeScale()
    {
        float aspect = (float)Screen.width / (float)Screen.height;
        if (Screen.width > Screen.height)
        {
            inverseReferenceAspect = 9f / 16f;
        }
        else
        {
            inverseReferenceAspect = 16f / 9f;
        }
        float newScale = aspect * inverseReferenceAspect;
        if (scaleType == ScaleType.Horizontal)
        {
            transform.localScale = new Vector3(newScale, transform.localScale.y, transform.localScale.z);
        }
        if (scaleType == ScaleType.Vertical)
        {
            transform.localScale = new Vector3(transform.localScale.x, newScale, transform.localScale.z);
        }
        if (scaleType == ScaleType.Both)
        {
            transform.localScale = new Vector3(newScale, newScale, transform.localScale.z);
        }
    }
}
