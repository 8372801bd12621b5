/*
 * Moves a straight-line projectile along its own x axis and destroys it once it is 10 percent
 * beyond any viewport edge. On contact it destroys itself and passes damage to the GazeController
 * of what it hit.
 */
using UnityEngine;

public class Shoot1 : MonoBehaviour {

    public float speed;
    public float slow;
    public int damage;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        Vector3 screen_pos = Camera.main.WorldToViewportPoint(transform.position);
        if (screen_pos.x <= -0.1) Destroy(this.gameObject);
		if (screen_pos.x >= 1.1) Destroy(this.gameObject);
		if (screen_pos.y >= 1.1) Destroy(this.gameObject);
		if (screen_pos.y <= -0.1) Destroy(this.gameObject);

		transform.Translate (speed * Time.deltaTime, 0, 0);
    }

	void OnTriggerEnter2D (Collider2D col) {
		// Any Shoot1 damages Enemy-tagged objects. Only projectiles not tagged Enemy damage Boss
		// and Eye objects or are stopped by walls, so enemy shots pass through these.
		if (col.gameObject.tag == "Enemy" || (col.gameObject.tag == "Boss" && this.gameObject.tag != "Enemy")) {
			Destroy (this.gameObject);
			col.GetComponent<GazeController> ().getDamage (damage);
		}

        if ((col.gameObject.tag == "Eye") && this.gameObject.tag != "Enemy") {
			Destroy (this.gameObject);
			// Eye colliders pass the damage to the GazeController found on the eye or its parents,
			// so hits on an eye count against the boss's shared life.
			col.GetComponentInParent<GazeController> ().getDamage (damage);
		}


		if (col.gameObject.tag == "Wall" && this.gameObject.tag != "Enemy") {
			Destroy (this.gameObject);
		}
	}

}
