/*
 * Spins the object about local Z at speed degrees per second.
 */
using UnityEngine;

public class Rotate : MonoBehaviour
{
	public float speed = 100f;

	private void FixedUpdate()
	{
		transform.Rotate(Vector3.forward * speed * Time.deltaTime);
	}
}
