/*
 * Projectiles call this on collision and pass their own GameObject as the instigator.
 */
using UnityEngine;

public interface IGiveDamageOnCollision
{
	void GiveDamage(GameObject instigator);
}
