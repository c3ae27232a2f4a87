// Stand-in for the image effects of the engine's standard assets: a base with a material, and the
// distortion call that sets the material's values and blits (which a renderer would draw).
using UnityEngine;

public class ImageEffectBase : MonoBehaviour
{
	Material effectMaterial;
	protected Material material { get { return effectMaterial ?? (effectMaterial = new Material()); } }
}

public static class ImageEffects
{
	public static void RenderDistortion(Material material, RenderTexture source, RenderTexture destination, float angle, Vector2 center, Vector2 radius)
	{
		material.SetFloat("_Angle", angle * Mathf.Deg2Rad);
		material.SetVector("_CenterRadius", new Vector4(center.x, center.y, radius.x, radius.y));
		Graphics.Blit(source, destination, material);
	}
}
