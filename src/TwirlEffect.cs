/*
 * Applies a twirl distortion to the camera image by passing angle, center and radius to
 * ImageEffects.RenderDistortion with the inherited material.
 */
using UnityEngine;

[ExecuteInEditMode]
[AddComponentMenu("Image Effects/Displacement/Twirl")]
public class TwirlEffect : ImageEffectBase
{
    public Vector2 radius = new Vector2(0.3f, 0.3f);
    public float angle = 50f;
    public Vector2 center = new Vector2(0.5f, 0.5f);

    // Called by camera to apply image effect
    void OnRenderImage(RenderTexture source, RenderTexture destination)
    {
        ImageEffects.RenderDistortion(material, source, destination, angle, center, radius);
    }
}
