/*
 * Spins the object by rotation degrees per second in the chosen space.
 */
using UnityEngine;
public class CFX_AutoRotate : MonoBehaviour {
	public Space space = Space.Self;
	public Vector3 rotation;
	void Update () {
		transform.Rotate(rotation * Time.deltaTime, space);
	}
}
