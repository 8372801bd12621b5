/*
 * Fires a stream while the object's parallax speed is exactly 0, for example during a pause
 * StopOnScene makes. Each stream is 25 shots over 50 frames with speeds from 3 to 7.8, then a
 * pause of shoot_delay seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WipShoot : MonoBehaviour {

    public bool can_shoot;
    public int shoot_delay;
    public GameObject shoot;
    public Transform spawn_position;

    // Use this for initialization
    void Start() {
        can_shoot = true;
    }

    // Update is called once per frame
    void Update() {
        // A stream already under way runs to the end even if scrolling resumes. The speed is only
        // checked before a new stream starts.
        if (this.GetComponent<BulletHellParallax>().parallax_speed == 0 && can_shoot) {
            StartCoroutine(Shoot());
        }
    }

    public IEnumerator Shoot() {
        can_shoot = false;
        for (int i = 0; i < 50; i++) {
            if (i % 2 == 0) {
                Instantiate(shoot, spawn_position.position, Quaternion.identity).GetComponent<Shoot2>().speed = 3 + (i / 10f);
            }
            yield return new WaitForEndOfFrame();
        }
        yield return new WaitForSeconds(shoot_delay);
        can_shoot = true;
    }
}
