// Stand-in for the Unity engine's physics components. Nothing is simulated: the host sets
// velocities and positions and delivers the collisions and triggers.
namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 centerOfMass;
		public float drag;
		public bool isKinematic;
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		public virtual Bounds bounds { get { return new Bounds( transform.position, Vector3.zero ); } }

		/// <summary>The Rigidbody on the collider's object or the nearest parent.</summary>
		public Rigidbody attachedRigidbody
		{
			get
			{
				for( Transform t = transform; t != null; t = t.parent )
					if( t.rigidbody ) return t.rigidbody;
				return null;
			}
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		/// <summary>The world box that holds the turned and scaled collider.</summary>
		public override Bounds bounds
		{
			get
			{
				Vector3 half = Vector3.Scale( size, transform.lossyScale ) / 2f, extent = Vector3.zero;
				Vector3[] axes = { new Vector3( half.x, 0f, 0f ), new Vector3( 0f, half.y, 0f ), new Vector3( 0f, 0f, half.z ) };
				foreach( Vector3 axis in axes )
				{
					Vector3 w = transform.rotation * axis;
					extent += new Vector3( Mathf.Abs( w.x ), Mathf.Abs( w.y ), Mathf.Abs( w.z ) );
				}
				return new Bounds( transform.TransformPoint( center ), extent * 2f );
			}
		}
	}

	/// <summary>Keeps the torques and the steer angle that the scripts set.</summary>
	public class WheelCollider : Collider
	{
		public float motorTorque;
		public float brakeTorque;
		public float steerAngle;
	}

	public class Collision
	{
		public Collision( Collider other ) { collider = other; }

		public Collider collider { get; private set; }
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public class Joint : Component
	{
		public Rigidbody connectedBody;
	}

	public class HingeJoint : Joint { }

	public struct RaycastHit { }
}
