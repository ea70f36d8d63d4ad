using UnityEngine;

/// <summary>
/// @file Projectile.cs
/// @brief Base of the rope and shotgun projectiles: flight values, and what a hit does for each
/// interface the hit object has.
/// </summary>
public class Projectile : MonoBehaviour
{
  public Vector2 Direction;
  public Vector2 InitialVelocity;
  public float Speed;
  public float MaxDistanceToLive;
  /// <summary>
  /// Animal caught by this projectile.
  /// </summary>
  public Animal.eAnimalName AnimalName;
  private GameObject _owner;

  public void Initialize(GameObject owner, Vector2 direction, Vector2 velocity, float speed, float maxDistance, float damage)
  {
    _owner = owner;
    Direction = direction;
    InitialVelocity = velocity;
    Speed = speed;
    MaxDistanceToLive = maxDistance;
  }
  /// <summary>
  /// The owner is never hit; anything without one of the four interfaces counts as other.
  /// </summary>
  public void OnTriggerEnter2D(Collider2D other)
  {
    if (other.gameObject == _owner)
    {
      return;
    }
    ICaptureable capture = other.GetComponent<ICaptureable>();
    IKillable kill = other.GetComponent<IKillable>();
    ITakeDamage takeDamage = other.GetComponent<ITakeDamage>();
    IGiveDamageOnCollision giveDamage = other.GetComponent<IGiveDamageOnCollision>();
    if (capture == null && kill == null && takeDamage == null && giveDamage == null)
    {
      OnCollideOther(other);
      return;
    }
    if (capture != null)
    {
      OnCollideCapture(other, capture);
    }
    if (kill != null)
    {
      OnCollideKill(other, kill);
    }
    if (takeDamage != null)
    {
      OnCollideTakeDamage(other, takeDamage);
    }
    if (giveDamage != null)
    {
      OnCollideGiveDamage(other, giveDamage);
    }
  }
  protected virtual void OnCollideOther(Collider2D other)
  {
  }
  protected virtual void OnCollideCapture(Collider2D other, ICaptureable capture)
  {
  }
  protected virtual void OnCollideKill(Collider2D other, IKillable kill)
  {
  }
  protected virtual void OnCollideTakeDamage(Collider2D other, ITakeDamage takeDamage)
  {
  }
  protected virtual void OnCollideGiveDamage(Collider2D other, IGiveDamageOnCollision giveDamage)
  {
  }
}
