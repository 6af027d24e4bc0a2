using UnityEngine;

[AddComponentMenu("Image Effects/Color Adjustments/Sepia Tone")]
[ExecuteInEditMode]
public class SepiaToneEffect : ImageEffectBase
{
    // Called by camera to apply image effect
    void OnRenderImage(RenderTexture source, RenderTexture destination)
    {
        // Copies source into destination through the material in a single pass.
        Graphics.Blit(source, destination, material);
    }
}
