// Stand-in for Unity's physics (not Unity): rigidbodies move by their velocity, box colliders are
// axis-aligned at their object's position, and Engine calls OnCollisionEnter when two begin to touch.
namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1;

		public void AddForce(Vector3 force) { velocity = velocity + force / mass * Time.deltaTime; }
	}

	public class Collider : Component
	{
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);

		public override Bounds bounds { get { return new Bounds(transform.position + center, size); } }
	}

	public class Collision
	{
		public Collider collider { get; internal set; }
		public GameObject gameObject { get { return collider.gameObject; } }
	}
}
