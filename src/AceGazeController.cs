/*
 * Moves an enemy up and down between the top and bottom quarters of the viewport and fires at
 * fixed intervals. ShootDelay clears can_shoot and restores it after shoot_delay seconds, so each
 * shot, including the first, waits that long.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AceGazeController : MonoBehaviour
{
	public float max_speed;

	public float speed;

	public float accel;

	public bool can_shoot;

	public int shoot_delay;

	public Transform shoot;

	public Transform spawn_shoot;

	private void Start()
	{
		StartCoroutine(ShootDelay(shoot_delay));
		// Enemies spawned above the screen's middle start moving downward instead.
		if (Camera.main.WorldToScreenPoint(transform.position).y > Screen.height / 2)
		{
			speed = -speed;
		}
	}

	private void Update()
	{
		if (GameManager.instance.game_state != "Defeated")
		{
			Vector3 screen_pos = Camera.main.WorldToViewportPoint(transform.position);
			// In the top band speed drops by accel each frame until it reaches -max_speed. For
			// example, with max_speed 3 and accel 0.5 it goes 3, 2.5, … -3 over 12 frames.
			if (screen_pos.y >= 0.75f && speed > -max_speed)
			{
				speed -= accel;
			}
			else if (screen_pos.y <= 0.25f && speed < max_speed)
			{
				speed += accel;
			}
			else
			{
				// Between the bands the speed snaps back to full magnitude; a speed of exactly
				// zero stays zero.
				if (speed > 0f)
				{
					speed = max_speed;
				}
				if (speed < 0f)
				{
					speed = -max_speed;
				}
			}
			if (can_shoot && screen_pos.x < 1f)
			{
				Instantiate(shoot, spawn_shoot.position, Quaternion.identity);
				StartCoroutine(ShootDelay(shoot_delay));
			}
			transform.Translate(0f, speed * Time.deltaTime, 0f);
		}
	}

	public IEnumerator ShootDelay(int delay)
	{
		can_shoot = false;
		yield return new WaitForSeconds(delay);
		can_shoot = true;
	}
}
