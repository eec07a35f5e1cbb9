/*
 * Moves the object left at speed units per second, whatever the frame rate.
 */
using UnityEngine;

public class ObjectMovement : MonoBehaviour {

	public float speed;

	void Update () {
		transform.Translate (Vector3.left * speed * Time.deltaTime);
	}
}
