/*
 * Applies a vortex distortion through the same RenderDistortion call as the twirl effect, with a
 * larger default radius of 0.4.
 */
using UnityEngine;

[ExecuteInEditMode]
[AddComponentMenu("Image Effects/Displacement/Vortex")]
public class VortexEffect : ImageEffectBase
{
    public Vector2 radius = new Vector2(0.4f, 0.4f);
    public float angle = 50f;
    public Vector2 center = new Vector2(0.5f, 0.5f);

    // Called by camera to apply image effect
    void OnRenderImage(RenderTexture source, RenderTexture destination)
    {
        ImageEffects.RenderDistortion(material, source, destination, angle, center, radius);
    }
}
