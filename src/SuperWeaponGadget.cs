/*
 * Destroys its own game object when a collider with a Player component enters its trigger.
 */
using UnityEngine;

public class SuperWeaponGadget : MonoBehaviour 
{
	public void OnTriggerEnter2D(Collider2D other)
	{
		Player player = other.GetComponent<Player>();

		if (player == null)
		{
			return;
		}

		DestroySuperWeapon();		
	}

	public void DestroySuperWeapon()
	{
		Destroy(gameObject);
	}
}
