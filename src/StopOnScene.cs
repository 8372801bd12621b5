/*
 * Stops an object's scrolling once when it reaches a set viewport x, then starts it again at speed
 * -3 after timeout_delay seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StopOnScene : MonoBehaviour {

    public bool timeout;
    public int timeout_delay;
    public float timeout_pos;

	// Use this for initialization
	void Start () {
        timeout = false;
	}
	
	// Update is called once per frame
	void Update () {
		// The timeout flag keeps the stop from firing again while the object is still past
		// timeout_pos, so the resume isn't undone.
		if (Camera.main.WorldToViewportPoint(transform.position).x <= timeout_pos && !timeout) {
            timeout = true;
            this.GetComponent<BulletHellParallax> ().parallax_speed = 0;
            StartCoroutine(setTimeOut());
        }
	}

    public IEnumerator setTimeOut() {
        yield return new WaitForSeconds(timeout_delay);
        this.GetComponent<BulletHellParallax> ().parallax_speed = -3;
    }
}
