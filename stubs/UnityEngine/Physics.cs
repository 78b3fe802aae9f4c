// Stand-in for the Unity engine (UnityEngine.dll): rigidbodies, joints and audio sources. There is no
// physics simulation: these hold the values the scripts set, and AddForce changes the velocity.
namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;

		public Vector3 position { get { return transform.position; } }

		// A continuous force over one physics step of Time.deltaTime.
		public void AddForce(Vector3 force)
		{
			velocity = velocity + force * Time.deltaTime;
		}

		public void AddForce(float x, float y, float z)
		{
			AddForce(new Vector3(x, y, z));
		}
	}

	public enum JointDriveMode
	{
		None,
		Position,
		Velocity,
		PositionAndVelocity
	}

	public enum ConfigurableJointMotion
	{
		Locked,
		Limited,
		Free
	}

	public struct JointDrive
	{
		public JointDriveMode mode;
		public float positionSpring;
		public float positionDamper;
		public float maximumForce;
	}

	public class Joint : Component
	{
		public Rigidbody connectedBody;
		public Vector3 axis = new Vector3(1, 0, 0);
		public Vector3 anchor;
	}

	public class HingeJoint : Joint
	{
	}

	public class ConfigurableJoint : Joint
	{
		public bool configuredInWorldSpace;
		public ConfigurableJointMotion xMotion = ConfigurableJointMotion.Free;
		public ConfigurableJointMotion yMotion = ConfigurableJointMotion.Free;
		public ConfigurableJointMotion zMotion = ConfigurableJointMotion.Free;
		public ConfigurableJointMotion angularXMotion = ConfigurableJointMotion.Free;
		public ConfigurableJointMotion angularYMotion = ConfigurableJointMotion.Free;
		public ConfigurableJointMotion angularZMotion = ConfigurableJointMotion.Free;
		public JointDrive yDrive;
		public JointDrive angularXDrive;
		public Vector3 targetPosition;
		public Quaternion targetRotation = Quaternion.identity;
	}

	public class AudioSource : Behaviour
	{
	}
}
