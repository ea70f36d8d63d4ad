using UnityEngine;

/// <summary>
/// @file Rope.cs
/// @brief The lasso: fires one RopeProjectile at a time from the fire location.
/// </summary>
public class Rope : Weapon
{
  public RopeProjectile ProjectileRope;
  private bool _isFired;

  private void Start()
  {
    ProjectileFireLocation = WeaponManager.WeaponLocation.transform;
  }
  public bool Fire(GameObject owner, Vector2 direction, Vector2 velocity)
  {
    if (_isFired)
    {
      return false;
    }
    RopeProjectile projectile = Instantiate(ProjectileRope, ProjectileFireLocation.position, ProjectileFireLocation.rotation);
    projectile.Initialize(owner, direction, velocity, Speed, MaxProjectileDistance, Damage);
    _isFired = true;
    if (GameAudioManager.Instance.GetGameSoundValue() == (int)GameAudioManager.eSoundValue.SoundEffectOn)
    {
      WeaponAudioSource.PlayOneShot(WeaponShootSound);
    }
    return true;
  }
  /// <summary>
  /// Called by the projectile when it is gone, so the rope can fire again.
  /// </summary>
  public void ProjectileDestroyed(bool destroyed)
  {
    _isFired = !destroyed;
  }
}
