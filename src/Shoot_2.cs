/*
 * Moves a homing projectile that picks the nearest target again on every frame and steers straight
 * at it. It falls back to moving along positive x when there is no target. The search also runs
 * scene-wide lookups by tag and by name every frame, so its cost grows with the number of enemies.
 * Hits work the same way as for Shoot1.
 */
using UnityEngine;

public class Shoot_2 : MonoBehaviour {

    private GameObject target;
    public float speed;
    public int damage;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        if (GameManager.instance.game_state == "Defeated" || !GameObject.Find("Player"))
            return;
        Vector3 screen_pos = Camera.main.WorldToViewportPoint(transform.position);
        if (screen_pos.x <= -0.1) Destroy(this.gameObject);
        if (screen_pos.x >= 1.1) Destroy(this.gameObject);
        if (screen_pos.y >= 1.1) Destroy(this.gameObject);
        if (screen_pos.y <= -0.1) Destroy(this.gameObject);

        // Retargeting each frame lets the projectile switch to a closer enemy mid-flight or keep
        // going if its target is destroyed.
        target = FindClosestEnemy();

        Vector3 goal;
        if (target != null) {
            goal = target.transform.position - transform.position;
            goal = goal.normalized;
        }
        else {
            // With no candidates, such as between waves, it flies straight along x until it leaves
            // the screen and is destroyed.
            goal = new Vector3(1, 0, 0);
        }
        transform.Translate(goal * speed * Time.deltaTime);
    }

    public GameObject FindClosestEnemy() {
        GameObject[] gameObjects = GameObject.FindGameObjectsWithTag("Enemy");
        GameObject closestGameObject = null;
        float distance = Mathf.Infinity;
        Vector3 position = transform.position;
        foreach (GameObject go in gameObjects) {
            // Objects on layer 9 are never chosen, so anything placed on that layer can't be homed
            // onto even when it is tagged Enemy.
            if (go.layer == 9)
                continue;
            Vector3 diff = go.transform.position - position;
            // Squared distances compare in the same order as real ones without a square root.
            // Enemy at 3 units gives 9, and Spawn_4 at 2 units gives 4, so Spawn_4 wins.
            float curDistance = diff.sqrMagnitude;
            if (curDistance < distance) {
                closestGameObject = go;
                distance = curDistance;
            }
        }

        // The object named Spawn_4 joins the candidates by name rather than by tag, which makes it
        // the boss's aim point. It only replaces the enemy pick when strictly closer.
        if (GameObject.Find("Spawn_4")) {
            GameObject closestBoss = GameObject.Find("Spawn_4");
            Vector3 difference = closestBoss.transform.position - position;
            float cur = difference.sqrMagnitude;
            if (cur < distance) {
                closestGameObject = closestBoss;
                distance = cur;
            }
        }

        // The lookup by name only gates the search. The candidates come from the Eye tag and
        // follow the same layer 9 exclusion.
        if (GameObject.Find("Eye")) {
            gameObjects = GameObject.FindGameObjectsWithTag("Eye");
            foreach (GameObject go in gameObjects) {
                if (go.layer == 9)
                    continue;
                Vector3 diff = go.transform.position - position;
                float curDistance = diff.sqrMagnitude;
                if (curDistance < distance) {
                    closestGameObject = go;
                    distance = curDistance;
                }
            }
        }


        return closestGameObject;
    }

    void OnTriggerEnter2D(Collider2D col) {
        if (col.gameObject.tag == "Enemy" || (col.gameObject.tag == "Boss" && this.gameObject.tag != "Enemy"))
        {
            Destroy(this.gameObject);
            col.GetComponent<GazeController>().getDamage(damage);
        }

        if ((col.gameObject.tag == "Eye") && this.gameObject.tag != "Enemy")
        {
            Destroy(this.gameObject);
            col.GetComponentInParent<GazeController>().getDamage(damage);
        }


        if (col.gameObject.tag == "Wall" && this.gameObject.tag != "Enemy")
        {
            Destroy(this.gameObject);
        }
    }
}
