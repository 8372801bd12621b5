/*
 * Runs the Star Gazer boss. A state loop picks which of three attack coroutines may fire, and
 * Update starts each attack whenever its can_shoot flag is free and the boss has reached viewport
 * x 0.58. State 0 allows the eye fans, state 1 allows the two aimed streams, state 2 allows all
 * three, and state 3 allows none. GazeController sets state 3 and stops these coroutines when the
 * boss dies.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StarGazerController : MonoBehaviour {

    public Transform player;
    public bool can_shoot_1;
	public bool can_shoot_2;
    public bool can_shoot_3;
	public int shoot_delay_1;
	public int shoot_delay_2;
    public int shoot_delay_3;
	public int shoot_wave;
	public int spawner_count;
	public int max_spawner_count;
	public Transform spawn_position_1;
	public Transform spawn_position_2;
    public Transform spawn_position_3;
    public Transform shoot;
    public Transform shoot_eye;
    public int boss_state;
    // Use this for initialization
    void Start () {
        can_shoot_1 = true;
        can_shoot_2 = true;
        can_shoot_3 = true;
        spawner_count = 0;
        boss_state = 0;
        player = GameObject.Find("Player").transform;
        StartCoroutine(switchBossState());
	}
	
	// Update is called once per frame
	void Update () {
        if (GameManager.instance.game_state == "Defeated" || !GameObject.Find("Player"))
            return;

		Vector3 screen_pos = Camera.main.WorldToViewportPoint(transform.position);

        // This runs every frame while the player lives, even before the boss is far enough in to
        // attack.
        GameManager.instance.switchMusic(2);

        if (screen_pos.x <= 0.58) {
            this.gameObject.GetComponent<BulletHellParallax>().parallax_speed = 0;
            player.GetComponent<PlayerController>().boss_fight = true;

            if (boss_state == 1 || boss_state == 2) {
                if (can_shoot_1)
                    StartCoroutine(shoot1());
                if (can_shoot_2)
                    StartCoroutine(shoot2());
            }
            if (boss_state == 0 || boss_state == 2) {
                if (can_shoot_3)
                    StartCoroutine(shoot3());
            }

        }
	}

    public IEnumerator shoot1() {
        can_shoot_1 = false;
        for (int i = 0; i < 50; i++) {
            if (i % 2 == 0) {
                // Even frames of the 50 spawn a shot, 25 in all, with speeds rising from 2 to 6.8
                // in steps of 0.2, so later shots catch up with earlier ones. The wait of
                // shoot_delay_1 seconds comes after the stream ends.
                Instantiate(shoot, spawn_position_1.position, Quaternion.identity).GetComponent<Shoot2> ().speed = 2+(i/10f);
            }
            yield return new WaitForEndOfFrame();    
        }
        yield return new WaitForSeconds(shoot_delay_1);
        can_shoot_1 = true;
    }
    public IEnumerator shoot2() {
        can_shoot_2 = false;
        for (int i = 0; i < 50; i++) {
            if (i % 2 == 0) {
				Instantiate(shoot, spawn_position_2.position, Quaternion.identity).GetComponent<Shoot2> ().speed = 2+(i/10f);
            }
            yield return new WaitForEndOfFrame();    
        }
        yield return new WaitForSeconds(shoot_delay_2);
        can_shoot_2 = true;
    }

    public IEnumerator shoot3() {
        can_shoot_3 = false;
		// The start offset is -30 to -1, and the sweep runs toward the far side at 6 degrees per
		// volley. Offset -20 gives +6, so volleys go from -14, 16, 46 up to 34, 64, 94. Offset -10
		// gives -6, so the last volley is -64, -34, -4.
		int offset = Random.Range(-30,0);
        int acress;
        if(offset < -15)
            acress = 6;
        else
            acress = -6;
        for (int i = 0; i < 250; i++) {
            // Frames 0, 30 and so on up to 240 each fire a volley, nine volleys of three shots
            // spread 30 degrees apart.
            if (i % 30 == 0) {
                offset += acress;
				Instantiate(shoot_eye, spawn_position_3.position, Quaternion.Euler (new Vector3 (0, 0, 30 + offset)));
                Instantiate(shoot_eye, spawn_position_3.position, Quaternion.Euler (new Vector3 (0, 0, 0 + offset)));
                Instantiate(shoot_eye, spawn_position_3.position, Quaternion.Euler (new Vector3 (0, 0, 60 + offset)));
            }
            yield return new WaitForEndOfFrame();    
        }
        yield return new WaitForSeconds(shoot_delay_3);
        can_shoot_3 = true;
    }

    public IEnumerator switchBossState() {
        // Life is tested once per 16-second cycle of state 0 for 5 seconds, pause 3, state 1 for
        // 5, pause 3. Dropping to 60 mid-cycle still finishes the cycle before state 2 sets in for
        // good.
        while (GetComponent<GazeController>().life > 60 ){
            boss_state = 0;
            yield return new WaitForSeconds(5);
            boss_state = 3;
            yield return new WaitForSeconds(3);
            boss_state = 1;
            yield return new WaitForSeconds(5);
            boss_state = 3;
            yield return new WaitForSeconds(3);
            yield return new WaitForEndOfFrame();
        }
            
        boss_state = 2;
        
    } 

}
