/*
 * Spawns a short-lived effect. Start moves it 5 units along negative z, Update drifts it along its
 * local up axis, and die destroys it after life_time seconds.
 */
using System.Collections;
using UnityEngine;

public class Explosion : MonoBehaviour
{
	public float life_time;

	public float speed;

	private void Start()
	{
		StartCoroutine(die(life_time));
		transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z - 5f);
	}

	private void Update()
	{
		transform.Translate(Vector2.up * speed * Time.deltaTime);
	}

	public IEnumerator die(float time)
	{
		yield return new WaitForSeconds(time);
		Destroy(gameObject);
	}
}
