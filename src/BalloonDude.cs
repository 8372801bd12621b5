/*
 * Drives a boss that switches the music once it enters the viewport. Past 0.8 viewport x it stops
 * scrolling, flags the player's boss fight, bounces vertically and fires fan volleys. shoot3 keeps
 * can_shoot false for its whole run and cooldown, so only one pattern runs at a time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BalloonDude : MonoBehaviour
{
	public Transform player;

	public bool can_shoot;

	public int shoot_delay;

	public Transform spawn_position;

	public Transform shoot;

	public float vertical_speed;

	public int boss_state;

	private void Start()
	{
		can_shoot = true;
		boss_state = 0;
		player = GameObject.Find("Player").transform;
	}

	private void Update()
	{
		if (GameManager.instance.game_state == "Defeated")
		{
			return;
		}
		Vector3 screen_pos = Camera.main.WorldToViewportPoint(transform.position);
		if (screen_pos.x <= 1f)
		{
			GameManager.instance.switchMusic(2);
		}
		// Any nonzero boss_state freezes movement and firing, but the music call above still runs
		// every frame.
		if (boss_state != 0)
		{
			return;
		}
		// Reversal fires only while moving outward beyond the band, so an enemy pushed far past it
		// returns rather than jitters.
		if ((screen_pos.y > 0.8f && vertical_speed > 0f) || (screen_pos.y < 0.2f && vertical_speed < 0f))
		{
			vertical_speed *= -1f;
		}
		if (screen_pos.x <= 0.8f)
		{
			gameObject.GetComponent<BulletHellParallax>().parallax_speed = 0f;
			player.GetComponent<PlayerController>().boss_fight = true;
			if (can_shoot)
			{
				StartCoroutine(shoot3());
			}
			transform.Translate(0f, vertical_speed * Time.deltaTime, 0f);
		}
	}

	public IEnumerator shoot3()
	{
		can_shoot = false;
		int offset = Random.Range(-10, 10);
		int acress;
		if (offset < -15)
		{
			acress = 6;
		}
		else
		{
			acress = -6;
		}
		// Volleys fire on iterations 0, 30 … 240, giving nine fans of three shots over about 250
		// frames. The fan spans 0, 30 and 60 degrees, and each volley shifts the whole fan by
		// acress.
		for (int i = 0; i < 250; i++)
		{
			if (i % 30 == 0)
			{
				offset += acress;
				Instantiate(shoot, spawn_position.position, Quaternion.Euler(0f, 0f, 30 + offset));
				Instantiate(shoot, spawn_position.position, Quaternion.Euler(0f, 0f, 0 + offset));
				Instantiate(shoot, spawn_position.position, Quaternion.Euler(0f, 0f, 60 + offset));
			}
			yield return new WaitForEndOfFrame();
		}
		// The cooldown starts only after the whole pattern ends.
		yield return new WaitForSeconds(shoot_delay);
		can_shoot = true;
	}
}
