/*
 * Scrolls the object sideways and destroys it 10% past the viewport's left edge, unless it is
 * named EndStage; nothing moves after defeat.
 */
using UnityEngine;

public class BulletHellParallax : MonoBehaviour
{
	public float parallax_speed;

	private void Start()
	{
	}

	private void Update()
	{
		if (GameManager.instance.game_state != "Defeated")
		{
			transform.Translate(parallax_speed * Time.deltaTime, 0f, 0f);
			if (Camera.main.WorldToViewportPoint(transform.position).x < -0.1f && gameObject.name != "EndStage")
			{
				Destroy(gameObject);
			}
		}
	}
}
