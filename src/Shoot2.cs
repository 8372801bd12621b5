using UnityEngine;

/// <summary>
/// Enemy bullet aimed at the player's position when it spawns and flying straight from there; it
/// needs an object named Player in the scene.
/// </summary>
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
        if (GameManager.instance.game_state == "Defeated")
            return;
        transform.Translate(goal * speed * Time.deltaTime);
    }
}
