using UnityEngine;

/// <summary>
/// Shotgun pellets pass their DamageToAnimal value, then return to the pool.
/// </summary>
public interface ITakeDamage
{
	/// <summary>
	/// Without knowing any internals, give damage to the object. Aggregate to health if need be, immune however, want.
	/// </summary>
	/// <param name="damage">Damage.</param>
	/// <param name="instigator">Instigator.</param>
	void TakeDamage(int damage, GameObject instigator);
}
