/*
 * Moves the player inside the screen, fires the selected gun while Z is held, and takes contact
 * damage from enemy-tagged objects. life is a 0 to 1 fraction of the health bar. Hits lower life
 * at once, and handleHealthBar eases the bar's fill toward it each frame. Death is triggered from
 * the bar's fill, so it comes a few frames after the fatal hit. Each hit starts Flash, which makes
 * the player invulnerable while it blinks.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PlayerController : MonoBehaviour {

    public float player_speed;
    public bool can_shoot;
    public Transform shoot1;
    public Transform shoot2;
    public Transform shoot_spawn;
    public Animator anim;
    public Image life_bar;

    public float life_position;
    public float life;
    public float offset;
    public Transform cam;

    public bool boss_fight;
    public bool invulnerable;

    public GameObject explosion_1;
    public GameObject explosion_2;

    // Use this for initialization
    void Start () {
        // Life starts from whatever fill the bar was given in the scene, so a half-filled bar
        // starts the player at half health.
        life = life_bar.fillAmount;
        life_position = life_bar.transform.position.y;
        offset = 2;
        boss_fight = false;
        invulnerable = false;
    }
	
	// Update is called once per frame
	void Update () {

        if (GameManager.instance.game_state == "Victory")
            return;

        // Death is checked against the displayed bar, not life, so the player explodes only once
        // the animated bar has drained to within 0.01 of zero; easing never reaches a life of zero.
        if (life_bar.fillAmount <= 0.01f) {
            Instantiate (explosion_1, this.transform.position, Quaternion.Euler (new Vector3 (0, 0, Random.Range (0, 360))));
            Instantiate (explosion_2, this.transform.position, Quaternion.Euler (new Vector3 (0, 0, Random.Range (0, 360))));
            Instantiate (explosion_1, this.transform.position, Quaternion.Euler (new Vector3 (0, 0, Random.Range (0, 360))));
            Instantiate (explosion_2, this.transform.position, Quaternion.Euler (new Vector3 (0, 0, Random.Range (0, 360))));
            // Destroy takes effect at the end of the frame, so the rest of this Update still runs
            // once. Setting Defeated freezes the enemy scripts that check it.
            Destroy(this.gameObject);
            GameManager.instance.game_state = "Defeated";
        }
		       
		float vertical = Input.GetAxis("Vertical");
		float horizontal = Input.GetAxis("Horizontal");

        // shootHandler starts shootDelay, which clears can_shoot before its first yield. Holding Z
        // therefore fires once per delay, not once per frame.
        if (can_shoot && Input.GetKey(KeyCode.Z)) {
            shootHandler();
            GameManager.instance.tiroJogador();
        }

		Vector3 screen_pos = Camera.main.WorldToViewportPoint(transform.position);
		// Movement is cut only in the direction that would leave the screen, so the player can
		// still move back from a 2 percent margin at each edge.
		if (screen_pos.x <= 0.02 && horizontal < 0) horizontal = 0;
		if (screen_pos.x >= 0.98 && horizontal > 0) horizontal = 0;
		if (screen_pos.y >= 0.98 && vertical > 0) vertical = 0;
		if (screen_pos.y <= 0.02 && vertical < 0) vertical = 0;

		if (vertical != 0) 
			anim.SetBool("Side_Move", true);
		else 
			anim.SetBool("Side_Move", false);
        
        handleHealthBar();
        transform.Translate(horizontal * player_speed * Time.deltaTime, vertical * player_speed * Time.deltaTime, 0);
    }

    private void shootHandler()
    {
        switch (GameManager.instance.gun_selected) {
            case 1:
                StartCoroutine(shootDelay(0.10f));
                Instantiate(shoot1, shoot_spawn.position, Quaternion.identity);
                break;
            case 2:
                StartCoroutine(shootDelay(0.40f));
                Instantiate(shoot2, shoot_spawn.position + new Vector3(0, 0.45f, 0), Quaternion.identity);
                Instantiate(shoot2, shoot_spawn.position + new Vector3(0, -0.45f, 0), Quaternion.identity);
                break;
        }
    }

    private void handleHealthBar() {
        // While the bar is more than 0.01 above life, it jumps between life_position plus and
        // minus 2 each frame, because offset flips sign, so it shakes while draining.
        if (life_bar.fillAmount > life+0.01) {
            life_bar.transform.position = new Vector3(life_bar.transform.position.x, life_position + offset, life_bar.transform.position.z);
            offset *= -1;
        } else {
            life_bar.transform.position = new Vector3(life_bar.transform.position.x, life_position, life_bar.transform.position.z);
        }
        // The fill closes a share of the gap equal to 10 times deltaTime each frame. At 60 frames
        // per second that is about a sixth, so a drop from 1.0 to 0.8 first shows as about 0.967.
        life_bar.fillAmount = Mathf.Lerp(life_bar.fillAmount, life, 10 * Time.deltaTime);
        
        //Mudando cor da barra de vida conforme a vida baixa
        
        float a = (1 - life) * 3;
        // Above half health, green stays at 1 and red is (1 - life) * 3: life 0.8 gives red 0.6,
        // so it turns yellow. At or below half, red is 1 and green equals life, so life 0.2 gives
        // a near-red bar.
        if (life > 0.5)
            life_bar.color = new Color(a, 1, 0, 1);
        else
            life_bar.color = new Color(1, life, 0, 1);
    }

    public IEnumerator shootDelay (float time) {
        can_shoot = false;
        yield return new WaitForSeconds(time);
        can_shoot = true;
    }

    void OnCollisionEnter2D (Collision2D col) {
        if (col.gameObject.tag == "Enemy" && !invulnerable) {
            int damage = col.gameObject.GetComponent<DamageDealler> ().doDamage ();
            // Damage is scaled into bar units, so a doDamage result of 2 removes 0.2, a fifth of a
            // full bar.
            life -= (damage / 10f);
            GameManager.instance.levandoHit();
            StartCoroutine(Flash());
        }
    }

    /// <summary>
    /// Same as the collision handler, for enemy objects whose colliders are triggers.
    /// </summary>
    void OnTriggerEnter2D (Collider2D col) {
        if (col.gameObject.tag == "Enemy" && !invulnerable) {
            int damage = col.gameObject.GetComponent<DamageDealler> ().doDamage ();
            life -= (damage / 10f);
            GameManager.instance.levandoHit();
            StartCoroutine(Flash());
        }
    }

    public IEnumerator Flash()
     {
         // The flash colour keeps the material's RGB but has alpha 0, so the sprite blinks out
         // completely.
         Vector4 flash_color = new Vector4 (GetComponent<SpriteRenderer>().material.color.r, 
            GetComponent<SpriteRenderer>().material.color.g,
            GetComponent<SpriteRenderer>().material.color.b, 
            0);

       Vector4 true_color = new Vector4 (GetComponent<SpriteRenderer>().material.color.r, 
            GetComponent<SpriteRenderer>().material.color.g,
            GetComponent<SpriteRenderer>().material.color.b, 
            GetComponent<SpriteRenderer>().material.color.a);


        // Hits are ignored until the loop ends. The loop runs 15 rounds of two 0.04 second waits
        // plus a frame, at least 1.2 seconds, and Flash can't be stacked by another hit in that
        // time.
        invulnerable = true;
        
         for(int i = 0 ; i < 15 ; i++) {
             GetComponent<SpriteRenderer>().material.color = flash_color;
             yield return new WaitForSeconds(.04f);
             GetComponent<SpriteRenderer>().material.color = true_color;
             yield return new WaitForSeconds(.04f);
             yield return new WaitForEndOfFrame();
         }

        invulnerable = false;
     }

}
