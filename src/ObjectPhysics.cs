using UnityEngine;

public class ObjectPhysics : MonoBehaviour {
	/// <summary>
	/// Velocity is overwritten, not added to.
	/// </summary>
	private float pushPower = 2.0f;

	void OnControllerColliderHit(ControllerColliderHit hit)		// When players collides with a gameobject with a rigidbody.
	{
		Rigidbody body = hit.collider.attachedRigidbody;
		// Kinematic bodies ignore velocity, and colliders without a rigidbody have nothing to
		// push.
		if (body == null || body.isKinematic)
		{
			return;
		}
		// We dont want to push objects down
		if (hit.moveDirection.y < -0.3f)
		{
			return;
		}
		// Calculate push direction from moving direction
		Vector3 pushDir = new Vector3(hit.moveDirection.x, 0, hit.moveDirection.z);
		// Apply the push
		body.velocity = pushDir * pushPower;
	}





}
