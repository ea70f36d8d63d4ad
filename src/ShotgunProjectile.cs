using UnityEngine;

/// <summary>
/// Pooled pellet. It is released by deactivating it, so it must be reset before reuse.
/// </summary>
public class ShotgunProjectile : Projectile
{
	public float MaxDistanceToLive;
	public int Damage;
	public bool IsHit;
	public bool IsMiss;

	private Transform _projectileSpawner;
	private Shotgun _weaponShotgun;
	//Record the player distance.
	private float _distanceFromPlayer;

	public int DamageToAnimal;
	private float _maxDistanceToLive;
	
	public void Start()
	{
		_projectileSpawner = Weapon.ProjectileFireLocation;
		// Remembers the inspector range so each reset restores it.
		_maxDistanceToLive = MaxDistanceToLive;
	}
	public void Update()
	{
		//Release the projectile once it has travelled its maximum distance.
		if((_maxDistanceToLive -= Time.deltaTime * Speed) <= 0)
		{
			DestroyProjectile();
		}
		
		transform.Translate (Direction * ((Mathf.Abs (InitialVelocity.x) + Speed) * Time.deltaTime));
		
		//Update the distance between player and projectile.
		Vector3 distanceFromPlayer = _projectileSpawner.transform.position - transform.position;
		_distanceFromPlayer = Mathf.Abs (distanceFromPlayer.x);
	}
	/// <summary>
	/// Only the collider goes off; the pellet keeps flying until its range runs out.
	/// </summary>
	protected override void OnCollideOther (Collider2D other)
	{
		Collider2D col = GetComponent<Collider2D> ();
		col.enabled = false;
	}
	protected override void OnCollideKill (Collider2D other, IKillable kill)
	{
		kill.KillAnimal(gameObject);

		Collider2D col = GetComponent<Collider2D> ();
		col.enabled = false;

		//Release this object onto the pool.
		DestroyProjectile ();
	}
	protected override void OnCollideGiveDamage (Collider2D other, IGiveDamageOnCollision giveDamage)
	{
		// Giving damage does not release the pellet, unlike kill and take-damage.
		giveDamage.GiveDamage(gameObject);
	}
	protected override void OnCollideTakeDamage (Collider2D other, ITakeDamage takeDamage)
	{
		takeDamage.TakeDamage(DamageToAnimal, gameObject);

		DestroyProjectile();
	}
	private void DestroyProjectile()
	{
		// Reset happens before deactivation so the next pool fetch gets full range and an enabled
		// collider.
		ResetShotgunProjectile ();
		gameObject.SetActive (false);
	}

	/// <summary>
	/// Resets the travel distance and re-enables the collider for reuse from the pool.
	/// </summary>
	public void ResetShotgunProjectile()
	{
		_maxDistanceToLive = MaxDistanceToLive;
		//Re-enable the collider.
		Collider2D col = GetComponent<Collider2D> ();
		col.enabled = true;
	}
}
