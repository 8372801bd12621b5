/*
 * Sends an enemy shot straight at the position the player held when it was spawned. Spawners set
 * speed right after Instantiate, which is before Start and the first Update run, so the set speed
 * applies to the whole flight.
 */
using UnityEngine;

public class Shoot2 : MonoBehaviour {

	public float speed;
    private Vector3 goal;
    public Transform player;

	// Use this for initialization
	void Start () {
        player = GameObject.Find("Player").transform;
		goal = player.position - transform.position;
        goal = goal.normalized;
	}
	
	// Update is called once per frame
	void Update () {
        // The early return comes before the off-screen checks, so on defeat the shots hang frozen
        // on screen.
        if (GameManager.instance.game_state == "Defeated")
            return;
        Vector3 screen_pos = Camera.main.WorldToViewportPoint(transform.position);
        if (screen_pos.x <= -0.1) Destroy(this.gameObject);
        if (screen_pos.x >= 1.1) Destroy(this.gameObject);
        if (screen_pos.y >= 1.1) Destroy(this.gameObject);
        if (screen_pos.y <= -0.1) Destroy(this.gameObject);
        transform.Translate(goal * speed * Time.deltaTime);
    }
}
