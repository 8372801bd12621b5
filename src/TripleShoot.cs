/*
 * Fires three shots at 20, 0 and -20 degrees on the first frame and then every shoot_delay
 * seconds. The delay is whole seconds, and the pause starts as soon as a volley fires.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TripleShoot : MonoBehaviour {

	public bool can_shoot;
	public int shoot_delay;
	public Transform spawn_position;
    public Transform shoot;

    // Use this for initialization
    void Start () {
		can_shoot = true;
	}
	
	// Update is called once per frame
	void Update () {
		if (can_shoot) {
			Instantiate (shoot, spawn_position.position, Quaternion.Euler(new Vector3(0,0,20)));
			Instantiate (shoot, spawn_position.position, Quaternion.identity);
            Instantiate(shoot, spawn_position.position, Quaternion.Euler(new Vector3(0, 0, -20)));
            // ShootDelay clears can_shoot before its first yield, so the next frame can't fire a
            // second volley.
            StartCoroutine(ShootDelay(shoot_delay));
		}
	}

	public IEnumerator ShootDelay(int delay) {
		can_shoot = false;
		yield return new WaitForSeconds(delay);
		can_shoot = true;
	}
}
