// Stand-in for iTween, the tweening library: ScaleFrom and MoveFrom with the keys that the game
// passes. The value jumps to the given x and y and eases back (easeOutBounce) over "time" of scaled
// time, then "oncomplete" is sent to "oncompletetarget".
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { easeOutBounce }

	bool scale, isLocal;
	Vector3 from, to;
	float duration, elapsed;
	Hashtable args;

	public static Hashtable Hash( params object[] args )
	{
		Hashtable hash = new Hashtable();
		for( int i = 0; i + 1 < args.Length; i += 2 ) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void ScaleFrom( GameObject target, Hashtable args ) { Launch( target, args, true ); }
	public static void MoveFrom( GameObject target, Hashtable args ) { Launch( target, args, false ); }

	static void Launch( GameObject target, Hashtable args, bool scale )
	{
		iTween tween = target.AddComponent<iTween>();
		tween.scale = scale;
		tween.isLocal = args.ContainsKey( "isLocal" ) && (bool)args["isLocal"];
		tween.args = args;
		tween.duration = args.ContainsKey( "time" ) ? (float)args["time"] : 1f;
		tween.to = tween.Value;
		tween.from = tween.to;
		if( args.ContainsKey( "x" ) ) tween.from.x = (float)args["x"];
		if( args.ContainsKey( "y" ) ) tween.from.y = (float)args["y"];
		tween.Value = tween.from;
	}

	Vector3 Value
	{
		get { return scale ? transform.localScale : isLocal ? transform.localPosition : transform.position; }
		set
		{
			if( scale ) transform.localScale = value;
			else if( isLocal ) transform.localPosition = value;
			else transform.position = value;
		}
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		if( elapsed < duration )
		{
			// Every tween in this stub eases with easeOutBounce whatever the arguments say,
			// whereas iTween reads the easetype key and defaults to easeOutExpo.
			Value = Vector3.Lerp( from, to, Bounce( elapsed / duration ) );
			return;
		}
		Value = to;
		Destroy( this );
		GameObject target = args["oncompletetarget"] as GameObject;
		if( target != null && args.ContainsKey( "oncomplete" ) ) target.SendMessage( (string)args["oncomplete"], null, SendMessageOptions.DontRequireReceiver );
	}

	static float Bounce( float t )
	{
		if( t < 1f / 2.75f ) return 7.5625f * t * t;
		if( t < 2f / 2.75f ) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
		if( t < 2.5f / 2.75f ) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
		t -= 2.625f / 2.75f;
		return 7.5625f * t * t + 0.984375f;
	}
}
