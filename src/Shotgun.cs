/*
 * Fires a shotgun volley of pooled projectiles from the shared fire location. A cooldown that
 * Update counts down each frame gates every volley. Fire chooses a pool and a spread from
 * ProjectileCount and places and initialises each shot. It then shows a pooled muzzle effect,
 * plays the sound if enabled, and restarts the cooldown. Start must run first, because it fills
 * the static fire location that Fire and the projectiles read.
 */
using UnityEngine;

public class Shotgun : Weapon
{
	public ShotgunProjectile ProjectileShotgun;
	public bool IsSuper ;
	/// <summary>
	/// Chooses the volley in Fire: 3 takes three basic shots and 5 takes five super shots.
	/// </summary>
	public int ProjectileCount ;

	private Vector2 _velocity;
	private Player _player;

	private void Start()
	{
		// This writes the static Weapon field, so whichever weapon starts last sets the spawn
		// point for all projectiles.
		ProjectileFireLocation = WeaponManager.WeaponLocation.transform;
	}
	private void Update()
	{
		// The countdown has no floor. For example, FireRate 0.5 at 60 frames a second keeps Fire
		// blocked for about 30 frames.
		_canFireIn -= Time.deltaTime;		
	}

	public bool Fire(GameObject owner, Vector2 direction , Vector2 velocity)
	{
		// Fire is blocked while the countdown is zero or above. Even the first call fails until
		// one Update has pushed the default 0 below zero.
		if (_canFireIn >= 0)
			return false;

		if (ProjectileCount == 3) 
		{
			GameObject go = PoolManager.Instance.GetPooledObject (PoolManager.ePoolType.SHOTGUN_BULLET_BASIC);

			// An empty pool ends the volley early. Shots already activated stay in flight, and
			// false is returned without the effect, the sound or a cooldown restart.
			if (go == null)
				return false;
			
			go.transform.position = ProjectileFireLocation.position;
			go.transform.rotation = ProjectileFireLocation.rotation;
			// Each shot keeps the caller's x and replaces y, so the spread is fixed whatever the
			// input's own y. The basic volley uses y of 0 and ±0.45.
			go.GetComponent<ShotgunProjectile> ().Initialize (owner, new Vector2 (direction.x, 0), velocity, this.Speed, MaxProjectileDistance, this.Damage);
			go.SetActive (true);

			GameObject go1 = PoolManager.Instance.GetPooledObject (PoolManager.ePoolType.SHOTGUN_BULLET_BASIC);

			if (go1 == null)
				return false;
			
			go1.transform.position = ProjectileFireLocation.position;
			go1.transform.rotation = ProjectileFireLocation.rotation;
			go1.GetComponent<ShotgunProjectile> ().Initialize (owner, new Vector2 (direction.x, 0.45f), velocity, this.Speed, MaxProjectileDistance, this.Damage);
			go1.SetActive (true);

			GameObject go2 = PoolManager.Instance.GetPooledObject (PoolManager.ePoolType.SHOTGUN_BULLET_BASIC);

			if (go2 == null)
				return false;
			
			go2.transform.position = ProjectileFireLocation.position;
			go2.transform.rotation = ProjectileFireLocation.rotation;
			go2.GetComponent<ShotgunProjectile> ().Initialize (owner, new Vector2  (direction.x, -0.45f), velocity, this.Speed, MaxProjectileDistance, this.Damage);
			go2.SetActive (true);
		} 
		else if (ProjectileCount == 5) 
		{
			// The super volley takes from its own pool and adds y values of ±0.25 to the three
			// basic directions.
			GameObject go3 = PoolManager.Instance.GetPooledObject (PoolManager.ePoolType.SHOTGUN_BULLET_SUPER);

			if (go3 == null)
				return false;
			
			go3.transform.position = ProjectileFireLocation.position;
			go3.transform.rotation = ProjectileFireLocation.rotation;
			go3.GetComponent<ShotgunProjectile> ().Initialize (owner, new Vector2 (direction.x, 0), velocity, this.Speed, MaxProjectileDistance, this.Damage);
			go3.SetActive (true);

			GameObject go4 = PoolManager.Instance.GetPooledObject (PoolManager.ePoolType.SHOTGUN_BULLET_SUPER);

			if (go4 == null)
				return false;
			
			go4.transform.position = ProjectileFireLocation.position;
			go4.transform.rotation = ProjectileFireLocation.rotation;
			go4.GetComponent<ShotgunProjectile> ().Initialize (owner, new Vector2 (direction.x, 0.45f), velocity, this.Speed, MaxProjectileDistance, this.Damage);
			go4.SetActive (true);

			GameObject go5 = PoolManager.Instance.GetPooledObject (PoolManager.ePoolType.SHOTGUN_BULLET_SUPER);

			if (go5 == null)
				return false;
			
			go5.transform.position = ProjectileFireLocation.position;
			go5.transform.rotation = ProjectileFireLocation.rotation;
			go5.GetComponent<ShotgunProjectile> ().Initialize (owner, new Vector2  (direction.x, 0.25f), velocity, this.Speed, MaxProjectileDistance, this.Damage);
			go5.SetActive (true);

			GameObject go6 = PoolManager.Instance.GetPooledObject (PoolManager.ePoolType.SHOTGUN_BULLET_SUPER);

			if (go6 == null)
				return false;
			
			go6.transform.position = ProjectileFireLocation.position;
			go6.transform.rotation = ProjectileFireLocation.rotation;
			go6.GetComponent<ShotgunProjectile> ().Initialize (owner, new Vector2  (direction.x, -0.25f), velocity, this.Speed, MaxProjectileDistance, this.Damage);
			go6.SetActive (true);

			GameObject go7 = PoolManager.Instance.GetPooledObject (PoolManager.ePoolType.SHOTGUN_BULLET_SUPER);

			if (go7 == null)
				return false;
			
			go7.transform.position = ProjectileFireLocation.position;
			go7.transform.rotation = ProjectileFireLocation.rotation;
			go7.GetComponent<ShotgunProjectile> ().Initialize (owner, new Vector2  (direction.x, -0.45f), velocity, this.Speed, MaxProjectileDistance, this.Damage);
			go7.SetActive (true);
		}

		ShowFireWeaponEffect ();
		// The sound plays only when the audio setting equals SoundEffectOn. The cooldown restarts
		// either way.
		if(GameAudioManager.Instance.GetGameSoundValue() == (int)GameAudioManager.eSoundValue.SoundEffectOn)
			WeaponAudioSource.PlayOneShot (WeaponShootSound);
		// The cooldown is restarted only here, so a volley cut short by an empty pool leaves the
		// weapon able to fire on the next call.
		_canFireIn = FireRate;

		return true;
	}

	/// <summary>
	/// Show the fire weapon fx.
	/// </summary>
	private void ShowFireWeaponEffect()
	{
		// Both volley sizes use the basic effect pool. If that pool is empty, no effect shows but
		// Fire still succeeds.
		GameObject go = PoolManager.Instance.GetPooledObject (PoolManager.ePoolType.SHOTGUN_BULLET_BASIC_EFFECT);

		if (go == null)
			return;

		go.transform.position = ProjectileFireLocation.position;
		go.transform.rotation = ProjectileFireLocation.rotation;

		go.SetActive (true);
	}

	/// <summary>
	/// Names the same three animals that RopeProjectile has capture sprites for.
	/// </summary>
	public enum eCatchableAnimalTypes
	{
		Sheep,
		Ibex,
		Gazelle
	}
}
