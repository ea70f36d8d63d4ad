/*
 * ShotgunProjectile calls this on a hit and passes itself as the instigator.
 */
using UnityEngine;

public interface IKillable
{
	void KillAnimal(GameObject instigator);
}
