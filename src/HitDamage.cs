/*
 * Shows a hit marker that drifts upward in its own space and destroys itself after life_time
 * seconds. The timer keeps running while movement is frozen on defeat, so markers still disappear.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HitDamage : MonoBehaviour {

    public float life_time;
    public float speed;

	// Use this for initialization
	void Start () {
        StartCoroutine(die(life_time));
        // Moves the marker 5 units lower in z than where it was spawned, so it sits at a different
        // depth from the object that was hit.
        transform.position = new Vector3 (transform.position.x, transform.position.y, transform.position.z - 5);
	}
	
	// Update is called once per frame
	void Update () {
        if (GameManager.instance.game_state == "Defeated")
            return;

        transform.Translate (Vector2.up * speed * Time.deltaTime);
	}

    public IEnumerator die(float time) {
		yield return new WaitForSeconds (time);
        Destroy (gameObject);
    }
}
