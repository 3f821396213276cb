/*
 * Flies the object while the right mouse button is held: keys move it along its own axes and mouse
 * motion turns it. Pitch is kept in rotationY between frames and clamped, while yaw is read back
 * from the transform each frame.
 */
using UnityEngine;

public class AI_Camera_Fly : MonoBehaviour {

	public enum RotationAxes{
		Mouse_X_and_Y = 0,
		Mouse_X = 1, 
		Mouse_Y = 2
	}

	public RotationAxes axes = RotationAxes.Mouse_X_and_Y;
	public float Speed_X = 15F;
	public float Speed_Y = 15F;
	/// <summary>
	/// Pitch limits in degrees; rotationY never leaves -60..60.
	/// </summary>
	private float minimumY = -60F;
	private float maximumY = 60F;
	private float rotationY = 0F;
	private float rotationX;
	public float CameraSpeed = 2F;

	void LateUpdate () {

		if (Input.GetKey(KeyCode.Mouse1)) {
			// The else-if chain allows one direction per frame, tried in the order W/Up, S/Down,
			// D/Right, A/Left, Q, E; at CameraSpeed 2 and 0.02 s per frame the step is 0.04 units.
			if (Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.UpArrow)) {
				transform.Translate(Vector3.forward * Time.deltaTime * CameraSpeed, Space.Self);
			} else if (Input.GetKey(KeyCode.S) || Input.GetKey(KeyCode.DownArrow)) {
				transform.Translate(Vector3.back * Time.deltaTime * CameraSpeed, Space.Self);
			} else if (Input.GetKey(KeyCode.D) || Input.GetKey(KeyCode.RightArrow)) {
				transform.Translate(Vector3.right * Time.deltaTime * CameraSpeed, Space.Self);
			} else if (Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.LeftArrow)) {
				transform.Translate(Vector3.left * Time.deltaTime * CameraSpeed, Space.Self);
			} else if (Input.GetKey(KeyCode.Q)) {
				transform.Translate(Vector3.down * Time.deltaTime * CameraSpeed, Space.Self);
			} else if (Input.GetKey(KeyCode.E)) {
				transform.Translate(Vector3.up * Time.deltaTime * CameraSpeed, Space.Self);
			}

			if (axes == RotationAxes.Mouse_X_and_Y)
			{
				rotationX = transform.localEulerAngles.y + Input.GetAxis("Mouse X") * Speed_X;
				
				// rotationY starts at 0, so the first turn replaces any pitch the object had; it
				// is negated below so that moving the mouse up tilts the view up.
				rotationY += Input.GetAxis("Mouse Y") * Speed_Y;
				rotationY = Mathf.Clamp (rotationY, minimumY, maximumY);
				
				transform.localEulerAngles = new Vector3(-rotationY, rotationX, 0);
			}
			else if (axes == RotationAxes.Mouse_X)
			{
				transform.Rotate(0, Input.GetAxis("Mouse X") * Speed_X, 0);
			}
			else
			{
				rotationY += Input.GetAxis("Mouse Y") * Speed_Y;
				rotationY = Mathf.Clamp (rotationY, minimumY, maximumY);
				
				transform.localEulerAngles = new Vector3(-rotationY, transform.localEulerAngles.y, 0);
			}
		}
	}
}
