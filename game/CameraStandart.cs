/*
 * Orbits the camera at distance behind the target, smoothing only yaw toward the target's heading
 * over about smooth seconds while xAngle and zAngle stay fixed, then looks at the target.
 */
using UnityEngine;

public class CameraStandart : MonoBehaviour {
	public Transform target;
	public float smooth = 0.3f;
	public float distance = 5f;
	public float xAngle;
	private float yVelocity;
	public float zAngle;

	public void Update ()
	{
		float yAngle = Mathf.SmoothDampAngle (transform.eulerAngles.y, target.eulerAngles.y, ref yVelocity, smooth);
		Vector3 position = target.position;
		position += Quaternion.Euler (xAngle, yAngle, zAngle) * new Vector3 (0, 0, -distance);
		transform.position = position;
		transform.LookAt (target);
	}
}
