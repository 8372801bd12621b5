/*
 * Holds a damage amount that doDamage returns unchanged; debuf is not read here.
 */
using UnityEngine;

public class DamageDealler : MonoBehaviour
{
	public int damage;

	public int debuf;

	public int doDamage()
	{
		return damage;
	}
}
