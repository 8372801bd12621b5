/*
 * Flies an enemy in a straight line toward the spot where the player stood when it first crossed
 * viewport x 0.8, without steering after that; it freezes while the game is lost or the player
 * object is gone.
 */
using UnityEngine;

public class GreenGazeController : MonoBehaviour {

    public float speed;

    private Vector3 goal;
    private bool track;
    public Transform player;

	// Use this for initialization
	void Start () {
        track = false;
        player = GameObject.Find("Player").transform;
	}
	
	// Update is called once per frame
	void Update () {
        if (GameManager.instance.game_state == "Defeated" || !GameObject.Find("Player"))
            return;
        // The track flag makes the direction get sampled only once, so later player moves don't
        // change the path.
        if (Camera.main.WorldToViewportPoint(transform.position).x < 0.8 && !track) {
            goal = player.position - transform.position;
            goal = goal.normalized;
            track = true;
        }

        if (track) {
            transform.Translate(goal * speed * Time.deltaTime);
        }
    }
}
