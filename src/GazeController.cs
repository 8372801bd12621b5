using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Health, hit flash and death handling shared by regular enemies, the wall mini-boss and the
/// bosses; what happens on death depends on the object's tag.
/// </summary>
public class GazeController : MonoBehaviour {
    public int life;
    public int score;

    public Material flash_material;
    public Material main_material;
    public GameObject explosion_1;
    public GameObject explosion_2;

    public GameObject hit_damage;

    void Start () {

    }

	public void getDamage (int damage) {
		life -= damage;
        StartCoroutine (Flash ());
        Instantiate (hit_damage, this.transform.position, Quaternion.identity);
		// Any hit that leaves life at zero or below calls die again, so each branch checks a flag
		// to run its death sequence only once.
		if (life <= 0) {
            die();
        }
    }

    private void die() {
        // A zero shoot_wave marks the wall as already dying; it also stops the mini-boss from
        // firing during its explosion.
        if (this.gameObject.tag == "Wall" && this.gameObject.GetComponent<MiniBoss1Controller>().shoot_wave != 0) {
            StartCoroutine (BossExplosion ());
            this.gameObject.GetComponent<MiniBoss1Controller> ().shoot_wave = 0;
            GameManager.instance.addScore(score);
            GameManager.instance.bossExplosion();
        }
        else if (this.gameObject.tag == "Boss") {
            // Setting boss_state to 3 both marks the boss as dying and stops its firing, since
            // Update only fires in states 0, 1 and 2; the Star Gazer's pattern switching is stopped
            // so that it can't set another state.
            if (GameObject.Find("StarGazer") && this.gameObject.GetComponent<StarGazerController>().boss_state != 3) {
                    StartCoroutine (BossExplosion ());
                    this.gameObject.GetComponent<StarGazerController> ().StopAllCoroutines ();
                    this.gameObject.GetComponent<StarGazerController> ().boss_state = 3;
                    this.gameObject.GetComponent<BulletHellParallax> ().parallax_speed = 3;
                    GameManager.instance.addScore(score);
                    GameManager.instance.bossExplosion();
            } 
            else if(GameObject.Find("BalloonDude") && this.gameObject.GetComponent<BalloonDude>().boss_state != 3) {
                StartCoroutine (BossExplosion ());
                this.gameObject.GetComponent<BalloonDude>().boss_state = 3;
                GameManager.instance.addScore(score);
                GameManager.instance.bossExplosion();
            }
        }

        else if (this.gameObject.tag=="Enemy" && enabled) {
            // Regular enemies die at once: four explosions at random angles, then the object is
            // removed; disabling the script keeps a second hit in the same frame from dying again.
            enabled = false;
            Instantiate (explosion_1, this.transform.position, Quaternion.Euler (new Vector3 (0, 0, Random.Range (0, 360))));
            Instantiate (explosion_2, this.transform.position, Quaternion.Euler (new Vector3 (0, 0, Random.Range (0, 360))));
            Instantiate (explosion_1, this.transform.position, Quaternion.Euler (new Vector3 (0, 0, Random.Range (0, 360))));
            Instantiate (explosion_2, this.transform.position, Quaternion.Euler (new Vector3 (0, 0, Random.Range (0, 360))));
			Destroy (this.gameObject);
            GameManager.instance.addScore(score);

            // Random.Range with ints excludes the upper bound, so this picks 0, 1 or 2, one per
            // explosion sound.
            switch (Random.Range(0, 3)) {
                case 0:
                    GameManager.instance.explosion01();
                    break;
                case 1:
                    GameManager.instance.explosion02();
                    break;
                case 2:
                    GameManager.instance.explosion03();
                    break;
        }
        }
    }

    /// <summary>
    /// The white flash lasts 0.05 seconds; main_material has to be the sprite's normal material or
    /// the enemy keeps the wrong look afterwards.
    /// </summary>
    public IEnumerator Flash()
     {
         GetComponent<SpriteRenderer>().material = flash_material;
         yield return new WaitForSeconds(.05f);
         GetComponent<SpriteRenderer>().material = main_material;
     }

     /// <summary>
     /// Fires a burst of explosions every 13 frames over 400 frames, about 31 bursts, then ends the
     /// stage and removes the boss.
     /// </summary>
     public IEnumerator BossExplosion() {
        int end_explosion = 400;
        Vector3 pos;
        // Bosses explode at their Spawn_4 child rather than their pivot, so a boss scene must
        // contain an object named Spawn_4.
        if (this.gameObject.tag == "Boss")
            pos = GameObject.Find("Spawn_4").transform.position;
        else
            pos = this.transform.position;

         for(int i = 0 ; i < end_explosion; i++) {
             if (i % 13 == 0) {
                GameObject exp1 = Instantiate (explosion_1, pos, Quaternion.Euler (new Vector3 (0, 0, Random.Range (0, 360))));
                GameObject exp2 = Instantiate (explosion_2, pos, Quaternion.Euler (new Vector3 (0, 0, Random.Range (0, 360))));
                exp1.GetComponent<Explosion>().life_time = 1f;
                exp2.GetComponent<Explosion>().life_time = 1f;
             }
             yield return new WaitForEndOfFrame();
         }
         GameManager.instance.fim();
         Destroy(this.gameObject);
     }
}
