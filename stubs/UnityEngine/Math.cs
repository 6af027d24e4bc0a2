// Stand-in for the Unity engine's value types: Vector2, Vector3, Vector4, Quaternion (Unity's
// Euler order: z, then x, then y), Color, Rect, Bounds and Mathf.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2( float x, float y ) { this.x = x; this.y = y; }

		public static implicit operator Vector2( Vector3 v ) { return new Vector2( v.x, v.y ); }
		public static implicit operator Vector3( Vector2 v ) { return new Vector3( v.x, v.y ); }
		/// <summary>
		/// Compares each field exactly in this stub, unlike Unity, where == on vectors is true when
		/// they are only approximately equal.
		/// </summary>
		public static bool operator ==( Vector2 a, Vector2 b ) { return a.x == b.x && a.y == b.y; }
		public static bool operator !=( Vector2 a, Vector2 b ) { return !( a == b ); }
		public override bool Equals( object o ) { return o is Vector2 && this == (Vector2)o; }
		public override string ToString() { return "(" + x + ", " + y + ")"; }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3( float x, float y, float z = 0f ) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3( 0f, 0f, 0f ); } }
		public static Vector3 one { get { return new Vector3( 1f, 1f, 1f ); } }
		public static Vector3 up { get { return new Vector3( 0f, 1f, 0f ); } }
		public static Vector3 forward { get { return new Vector3( 0f, 0f, 1f ); } }

		public float magnitude { get { return Mathf.Sqrt( Dot( this, this ) ); } }

		public static Vector3 operator +( Vector3 a, Vector3 b ) { return new Vector3( a.x + b.x, a.y + b.y, a.z + b.z ); }
		public static Vector3 operator -( Vector3 a, Vector3 b ) { return new Vector3( a.x - b.x, a.y - b.y, a.z - b.z ); }
		public static Vector3 operator *( Vector3 a, float d ) { return new Vector3( a.x * d, a.y * d, a.z * d ); }
		public static Vector3 operator /( Vector3 a, float d ) { return new Vector3( a.x / d, a.y / d, a.z / d ); }

		public static float Dot( Vector3 a, Vector3 b ) { return a.x * b.x + a.y * b.y + a.z * b.z; }
		public static Vector3 Scale( Vector3 a, Vector3 b ) { return new Vector3( a.x * b.x, a.y * b.y, a.z * b.z ); }
		public static float Distance( Vector3 a, Vector3 b ) { return ( a - b ).magnitude; }
		public static Vector3 Lerp( Vector3 a, Vector3 b, float t ) { return a + ( b - a ) * t; }

		/// <summary>In degrees, 0 to 180.</summary>
		public static float Angle( Vector3 from, Vector3 to )
		{
			float m = from.magnitude * to.magnitude;
			return m == 0f ? 0f : (float)Math.Acos( Mathf.Clamp( Dot( from, to ) / m, -1f, 1f ) ) * Mathf.Rad2Deg;
		}

		public override string ToString() { return "(" + x.ToString( "0.##" ) + ", " + y.ToString( "0.##" ) + ", " + z.ToString( "0.##" ) + ")"; }
	}

	public struct Vector4
	{
		public float x, y, z, w;

		public Vector4( float x, float y, float z = 0f, float w = 0f ) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static implicit operator Color( Vector4 v ) { return new Color( v.x, v.y, v.z, v.w ); }
		public override string ToString() { return "(" + x + ", " + y + ", " + z + ", " + w + ")"; }
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion( float x, float y, float z, float w ) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity { get { return new Quaternion( 0f, 0f, 0f, 1f ); } }

		static Quaternion Axis( Vector3 axis, float degrees )
		{
			float h = degrees * Mathf.Deg2Rad / 2f, s = (float)Math.Sin( h );
			return new Quaternion( axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos( h ) );
		}

		public static Quaternion Euler( float x, float y, float z )
		{
			return Axis( Vector3.up, y ) * Axis( new Vector3( 1f, 0f, 0f ), x ) * Axis( Vector3.forward, z );
		}

		public static Quaternion Euler( Vector3 euler ) { return Euler( euler.x, euler.y, euler.z ); }
		public static Quaternion Inverse( Quaternion q ) { return new Quaternion( -q.x, -q.y, -q.z, q.w ); }

		public static Quaternion operator *( Quaternion a, Quaternion b )
		{
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z );
		}

		public static Vector3 operator *( Quaternion q, Vector3 v )
		{
			Quaternion r = q * new Quaternion( v.x, v.y, v.z, 0f ) * Inverse( q );
			return new Vector3( r.x, r.y, r.z );
		}

		/// <summary>Degrees from 0 to 360, in Unity's order.</summary>
		public Vector3 eulerAngles
		{
			get
			{
				Vector3 f = this * Vector3.forward, u = this * Vector3.up, r = this * new Vector3( 1f, 0f, 0f );
				float ex = (float)Math.Asin( Mathf.Clamp( -f.y, -1f, 1f ) ) * Mathf.Rad2Deg;
				float ey = Mathf.Atan2( f.x, f.z ) * Mathf.Rad2Deg;
				float ez = Mathf.Atan2( r.y, u.y ) * Mathf.Rad2Deg;
				return new Vector3( ( ex + 360f ) % 360f, ( ey + 360f ) % 360f, ( ez + 360f ) % 360f );
			}
		}

		public override string ToString() { return eulerAngles.ToString(); }
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color( float r, float g, float b, float a = 1f ) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public override string ToString() { return "RGBA(" + r.ToString( "0.##" ) + ", " + g.ToString( "0.##" ) + ", " + b.ToString( "0.##" ) + ", " + a.ToString( "0.##" ) + ")"; }
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect( float x, float y, float width, float height ) { this.x = x; this.y = y; this.width = width; this.height = height; }

		public Vector2 center { get { return new Vector2( x + width / 2f, y + height / 2f ); } }

		public bool Contains( Vector2 p ) { return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height; }
	}

	public struct Bounds
	{
		public Vector3 center, size;

		public Bounds( Vector3 center, Vector3 size ) { this.center = center; this.size = size; }

		public bool Contains( Vector3 p )
		{
			Vector3 d = p - center;
			return Math.Abs( d.x ) <= size.x / 2f && Math.Abs( d.y ) <= size.y / 2f && Math.Abs( d.z ) <= size.z / 2f;
		}

		public override string ToString() { return "Center: " + center + ", Size: " + size; }
	}

	public static class Mathf
	{
		public const float Deg2Rad = (float)( Math.PI / 180.0 );
		public const float Rad2Deg = (float)( 180.0 / Math.PI );

		public static float Abs( float f ) { return Math.Abs( f ); }
		public static float Sqrt( float f ) { return (float)Math.Sqrt( f ); }
		public static float Atan2( float y, float x ) { return (float)Math.Atan2( y, x ); }
		public static float Clamp( float value, float min, float max ) { return value < min ? min : value > max ? max : value; }
		public static float InverseLerp( float a, float b, float value ) { return a == b ? 0f : Clamp( ( value - a ) / ( b - a ), 0f, 1f ); }
	}
}
