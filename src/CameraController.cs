/*
 * Each LateUpdate, eases the camera's rotation toward target and its position toward
 * cameraPosition.
 */
using UnityEngine;

public class CameraController : MonoBehaviour {

	public Transform target;
	public Transform cameraPosition;

	public float rotSpeed = 10.0f;
	public float posSpeed = 20.0f;

	void LateUpdate () {
		// The factor 1 - exp(-speed*dt) keeps smoothing steady across frame rates: rotSpeed 10 at
		// dt 0.02 closes about 18% of the gap.
		transform.rotation = Quaternion.Lerp (transform.rotation, target.rotation, 1.0f - Mathf.Exp(-rotSpeed * Time.deltaTime));
		transform.position = Vector3.Lerp (transform.position, cameraPosition.position, 1.0f - Mathf.Exp(-posSpeed * Time.deltaTime));
	}
}
