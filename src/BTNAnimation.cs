/*
 * Animates a pressed button with iTween and calls _functionName on cb_target when the tween
 * completes. Only TOUCH_BOUNCE, LEFT_BOUNCE and RIGHT_BOUNCE start a tween. With any other value
 * nothing moves and the callback never fires.
 */
using UnityEngine;

public enum ASMBTN_AnimType
{
	NONE = 0,
	TOUCH_BOUNCE,
	CHUNKY_DIE,
	ANTI_CHUNKY_LIVE,
	LEFT_BOUNCE,
	RIGHT_BOUNCE,
	BLACK_HOLE_RE,
};

public class BTNAnimation
{	
	public static void Play( ASMBTN_AnimType _animtype, GameObject anim_target, GameObject cb_target, string _functionName )
	{
		switch( _animtype )
		{
			case ASMBTN_AnimType.TOUCH_BOUNCE:
				// The tween starts at 75% of the current scale and bounces back to it over 0.45 s.
				// For example, a scale of 2 starts at 1.5.
				iTween.ScaleFrom( anim_target,
					iTween.Hash(
						"x", anim_target.transform.localScale.x * 0.75f,
						"y", anim_target.transform.localScale.y * 0.75f,
						"time", 0.45f,
						"easingtype", iTween.EaseType.easeOutBounce,
						"oncompletetarget", cb_target,
						"oncomplete", _functionName
					)
				);
				break;
			case ASMBTN_AnimType.LEFT_BOUNCE:
				// The tween starts a quarter of the UIWidget width away in local x and bounces
				// back. A 200-wide widget starts 50 units left here, or right below. It needs a
				// UIWidget on anim_target.
				iTween.MoveFrom( anim_target,
					iTween.Hash(
						"x", anim_target.transform.localPosition.x - anim_target.GetComponent<UIWidget>().width * 0.25f,
						"isLocal", true,
						"time", 0.45f,
						"easingtype", iTween.EaseType.easeOutBounce,
						"oncompletetarget", cb_target,
						"oncomplete", _functionName
					)
				);
				break;
			case ASMBTN_AnimType.RIGHT_BOUNCE:
				iTween.MoveFrom( anim_target,
					iTween.Hash(
						"x", anim_target.transform.localPosition.x + anim_target.GetComponent<UIWidget>().width * 0.25f,
						"isLocal", true,
						"time", 0.45f,
						"easingtype", iTween.EaseType.easeOutBounce,
						"oncompletetarget", cb_target,
						"oncomplete", _functionName
					)
				);
				break;
		}
	}
}
