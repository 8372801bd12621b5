/*
 * Destroys the object as soon as its position crosses the viewport's left edge.
 */
using UnityEngine;

public class DestroyOnLeave : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
		if (Camera.main.WorldToViewportPoint(transform.position).x < 0f)
		{
			Destroy(gameObject);
		}
	}
}
