// Stand-in for Unity's Standard Assets scripts that the game uses: SmoothFollow (the camera
// follows its target), ImageEffectBase (the shader and the material made from it) and
// ImageEffects.RenderDistortion (sets the angle, centre and radius, then blits).
using UnityEngine;

public class SmoothFollow : MonoBehaviour
{
	public Transform target;

	void LateUpdate()
	{
		if( !target ) return;
		transform.position = target.position;
		transform.rotation = target.rotation;
	}
}

public class ImageEffectBase : MonoBehaviour
{
	public Shader shader;
	Material own;

	public Material material { get { return own ?? ( own = new Material( shader ) ); } }
}

public class ImageEffects
{
	public static void RenderDistortion( Material material, RenderTexture source, RenderTexture destination, float angle, Vector2 center, Vector2 radius )
	{
		material.SetFloat( "_Angle", angle );
		material.SetVector( "_CenterRadius", new Vector4( center.x, center.y, radius.x, radius.y ) );
		Graphics.Blit( source, destination, material );
	}
}
