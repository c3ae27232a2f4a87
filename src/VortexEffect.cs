/*
 * Applies a vortex to each camera frame, in edit mode too, through ImageEffects.RenderDistortion.
 * It uses the inherited material, the public angle and center, and a wider default radius.
 */
using UnityEngine;

[AddComponentMenu ("Image Effects/Displacement/Vortex")]
[ExecuteInEditMode]
public class VortexEffect : ImageEffectBase {
	public Vector2 radius = new Vector2(0.4f, 0.4f);
	public float angle = 50;
	public Vector2 center = new Vector2(0.5f, 0.5f);
	
	// Called by camera to apply image effect
	void OnRenderImage (RenderTexture source, RenderTexture destination) {
		ImageEffects.RenderDistortion (material, source, destination, angle, center, radius);
	}
}
