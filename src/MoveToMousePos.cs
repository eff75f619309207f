/*
 * Drives the object toward the last point the left mouse button hit by raycast, turning about Z
 * and moving along its up axis, while spriteTransform is held facing world forward.
 */
using UnityEngine;

public class MoveToMousePos : MonoBehaviour
{
	public Transform spriteTransform;
	private Vector3 newPosition;
	private float speed;
	private bool canMove = true;

	private void Start ()
    {
        newPosition = transform.position;
	}
	
	private void Update ()
    {
        if (Input.GetMouseButton(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {
                newPosition = hit.point;
            }
        }

        float angle = 0f;
        Vector3 target = transform.InverseTransformPoint(newPosition);
        angle = Mathf.Atan2(target.x, target.y) * Mathf.Rad2Deg;

        transform.Rotate(0, 0, -angle * Time.deltaTime * 50);

		Quaternion toRotation = Quaternion.LookRotation(Vector3.forward);
		spriteTransform.rotation = toRotation;

		// Stops within 1 unit and resumes only beyond 3, so it does not jitter at the target;
		// these distances ignore Z.
		if (canMove && Vector2.Distance(transform.position, newPosition) < 1)
		{
			canMove = false;
		}
		else if (!canMove && Vector2.Distance(transform.position, newPosition) > 3)
		{
			canMove = true;
		}

		transform.position += transform.up * speed * Time.deltaTime * 50 * 0.1f;

		if (canMove)
		{
			// Speed gains 2.5 per second, reaching 1 from 0 in 0.4 s, and loses 5 per second when
			// stopping; at speed 1 the move above covers 5 units per second.
			speed = Mathf.Clamp01(speed + 0.05f * Time.deltaTime * 50);
		}
		else
		{
			speed = Mathf.Clamp01(speed - 0.1f * Time.deltaTime * 50);
		}
	}
}
