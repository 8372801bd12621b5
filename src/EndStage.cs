/*
 * Calls fim and removes itself at screen x ≤ 0.5 once PlaneDude and SuperDude are gone.
 */
using UnityEngine;

public class EndStage : MonoBehaviour
{
	private void Update()
	{
		if (Camera.main.WorldToScreenPoint(transform.position).x <= 0.5f && !GameObject.Find("PlaneDude") && !GameObject.Find("SuperDude"))
		{
			GameManager.instance.fim();
			Destroy(gameObject);
		}
	}
}
