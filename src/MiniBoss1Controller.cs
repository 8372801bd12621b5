/*
 * Drives a mini-boss that moves into the screen's middle band, stops its scrolling, marks the
 * player as in a boss fight, then fires fans of shots. A burst is shoot_wave shots per frame for
 * max_spawner_count frames, then a pause of shoot_delay seconds. GazeController sets shoot_wave to
 * 0 on death, which leaves the fan loop empty.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MiniBoss1Controller : MonoBehaviour {

	public Transform player;
	public bool can_shoot;
	public int shoot_delay;
	public int shoot_wave;
	public int spawner_count;
	public int max_spawner_count;
	public Transform spawn_position;
	public Transform shoot;


    // Use this for initialization
    void Start () {		
		can_shoot = true;
		spawner_count = 0;
		player = GameObject.Find("Player").transform;

	}
	
	// Update is called once per frame
	void Update () {
		if (GameManager.instance.game_state == "Defeated" && !GameObject.Find("Player"))
            return;

		Vector3 screen_pos = Camera.main.WorldToViewportPoint(transform.position);

		if (screen_pos.x <= 1) {
			GameManager.instance.switchMusic(2);
			// Above 0.45 it moves down and otherwise up, so it settles into a jitter around 0.45,
			// inside the band firing needs.
			if (screen_pos.y >= 0.45)
				transform.Translate (0, -Time.deltaTime, 0);
			else if (screen_pos.y <= 0.55)
				transform.Translate (0, Time.deltaTime, 0);
		}

		if (screen_pos.x <= 0.8) {
			this.gameObject.GetComponent<BulletHellParallax> ().parallax_speed = 0;
			player.GetComponent<PlayerController>().boss_fight = true;

			if (screen_pos.y >= 0.45 && screen_pos.y <= 0.55 && can_shoot) {
				int offset = 0;
				spawner_count++;
				
				// Turns the spread toward the player. Player more than 2 units above gives
				// rotations of -80 to 19 degrees, more than 2 below gives 20 to 79, otherwise -30
				// to 29.
				if (player.position.y > transform.position.y + 2f)
					offset = -50;
				else if (player.position.y < transform.position.y - 2f)
					offset = 50;

				for (int i = 0; i < shoot_wave; i++) {
					Instantiate (shoot, spawn_position.position, Quaternion.Euler(0, 0, Random.Range(-30+offset, 30+offset)));
				}
				
				if (spawner_count >= max_spawner_count)
					StartCoroutine(ShootDelay(shoot_delay));
		}	
	}
	}

	public IEnumerator ShootDelay(int delay) {
		can_shoot = false;
		yield return new WaitForSeconds(delay);
		spawner_count = 0;
		can_shoot = true;
	}
}
