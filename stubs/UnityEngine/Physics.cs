// Stand-in for Unity's physics: a Rigidbody that falls, is pushed and turns, stopped by a floor at y 0 that is
// the collider of the scene's `Ground`; other colliders only mark what can touch, and the host makes their
// contacts (Engine.BeginContact, Engine.Hit).
namespace UnityEngine
{
	public class Rigidbody : Component
	{
		const float AngularDrag = 0.05f;
		public float mass = 1;
		public float drag;
		public bool isKinematic;
		public bool useGravity = true;
		public Vector3 velocity;
		public Vector3 angularVelocity;
		bool onGround;

		public void AddRelativeForce(Vector3 force)
		{
			if (!isKinematic) velocity += transform.rotation * force / mass * Time.fixedDeltaTime;
		}
		public void AddRelativeTorque(Vector3 torque)
		{
			if (!isKinematic) angularVelocity += transform.rotation * torque / mass * Time.fixedDeltaTime;
		}

		internal void Step(float dt)
		{
			if (isKinematic) return;
			if (useGravity) velocity += new Vector3(0, -9.81f, 0) * dt;
			velocity *= Mathf.Clamp01(1 - drag * dt);
			angularVelocity *= Mathf.Clamp01(1 - AngularDrag * dt);
			Vector3 position = transform.position + velocity * dt;
			if (position.y < 0)
			{
				position.y = 0;
				if (velocity.y < 0) velocity.y = 0;
			}
			transform.position = position;
			if (onGround != (position.y <= 0))
			{
				onGround = !onGround;
				Engine.Ground(gameObject, onGround);
			}
			float turn = angularVelocity.magnitude * dt * Mathf.Rad2Deg;
			if (turn > 0) transform.rotation = Quaternion.AngleAxis(turn, angularVelocity) * transform.rotation;
		}
	}

	public class Collider : Component { }

	public class Collision
	{
		public GameObject gameObject;
	}
}
