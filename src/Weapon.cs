/*
 * Holds the shared weapon settings. The static ProjectileFireLocation is the single spawn point
 * that every weapon and projectile reads.
 */
using UnityEngine;

public abstract class Weapon : MonoBehaviour
{
	public float FireRate;
	public float MaxProjectileDistance;
	public float Speed;
	public float Damage;
	public static Transform ProjectileFireLocation;
	public AudioSource WeaponAudioSource;
	public AudioClip WeaponShootSound;
	public GameObject FireWeaponEffect;

	protected float _canFireIn;
}
