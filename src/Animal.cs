using UnityEngine;

/// <summary>
/// @file Animal.cs
/// @brief An animal of the run. It runs along x at Speed and goes back to its pool once far behind
/// the player. The species' interfaces decide what the rope, the shotgun and a touch do to it.
/// </summary>
public class Animal : MonoBehaviour
{
  public enum eAnimalName
  {
    Player,
    Sheep,
    Wildebeest,
    Elephant,
    Ibex,
    Gazelle,
    Lion,
    Coyote
  }
  /// <summary>
  /// Lane the animal runs in; AnimalBounds keeps it there.
  /// </summary>
  public LevelManager.eThreeLane CurrentLane;
  /// <summary>
  /// Distance below the top of the lane.
  /// </summary>
  public float TopPadding;
  /// <summary>
  /// Speed along x; negative runs towards the player from ahead.
  /// </summary>
  public float Speed;
  public int Health;
  public int Maxhealth;
  public bool IsDead;
  /// <summary>
  /// Distance behind the player at which the animal leaves the run.
  /// </summary>
  public float MaxDistanceBehindPlayer;
  public AudioSource AnimalAudioSource;
  /// <summary>
  /// Volume of the level music while the animal's call plays.
  /// </summary>
  public float MusicVolumeWhileCalling;
  /// <summary>
  /// Tombstone left where the animal dies.
  /// </summary>
  public GameObject RIPPrefab;

  /// <summary>
  /// What the species is, and what catching, killing or being killed by it records.
  /// </summary>
  protected virtual eAnimalName Name { get { return eAnimalName.Player; } }
  protected virtual UserActionController.eUserActions CatchAction { get { return UserActionController.eUserActions.EMPTY; } }
  protected virtual UserActionController.eUserActions KillAction { get { return UserActionController.eUserActions.EMPTY; } }
  protected virtual UserActionController.eDamageBy DamageBy { get { return UserActionController.eDamageBy.EMPTY; } }

  /// <summary>
  /// A pooled animal comes back alive, whole and touchable.
  /// </summary>
  protected virtual void OnEnable()
  {
    IsDead = false;
    Health = Maxhealth;
    GetComponent<Collider2D>().enabled = true;
  }
  protected virtual void Update()
  {
    if (transform.position.x < AnimalSpawnManager.PlayerPrefab.transform.position.x - MaxDistanceBehindPlayer)
    {
      gameObject.SetActive(false);
      return;
    }
    if (!IsDead)
    {
      transform.Translate(new Vector3(Speed * Time.deltaTime, 0, 0));
    }
  }
  /// <summary>
  /// Animals that give damage do so when the player touches them.
  /// </summary>
  protected virtual void OnTriggerEnter2D(Collider2D other)
  {
    IGiveDamageOnCollision giveDamage = this as IGiveDamageOnCollision;
    if (giveDamage != null)
    {
      giveDamage.GiveDamage(other.gameObject);
    }
  }
  /// <summary>
  /// Plays the animal's call, with the music lowered for its length; only with sound on.
  /// </summary>
  public void PlayAnimalSound()
  {
    if (GameAudioManager.Instance.GetGameSoundValue() == (int)GameAudioManager.eSoundValue.SoundEffectOn)
    {
      AnimalAudioSource.Play();
      AudioManager.Instance.SetAudioSourceVolume(MusicVolumeWhileCalling, AnimalAudioSource.clip.length);
    }
  }
  /// <summary>
  /// Caught by the rope: the animal leaves the run.
  /// </summary>
  public eAnimalName Capture(GameObject instigator)
  {
    UserActionController.Instance.SetUserAction(CatchAction);
    gameObject.SetActive(false);
    return Name;
  }
  public void KillAnimal(GameObject instigator)
  {
    Die();
    UserActionController.Instance.SetUserAction(KillAction);
  }
  public void TakeDamage(int damage, GameObject instigator)
  {
    if ((Health -= damage) <= 0)
    {
      KillAnimal(instigator);
    }
  }
  /// <summary>
  /// Only the player is harmed; a projectile takes no harm.
  /// </summary>
  public void GiveDamage(GameObject instigator)
  {
    Player player = instigator.GetComponent<Player>();
    if (player == null)
    {
      return;
    }
    UserActionController.Instance.SetDamageBy(DamageBy);
    LevelManager.Instance.KillPlayer();
  }
  protected void Die()
  {
    IsDead = true;
    GetComponent<Collider2D>().enabled = false;
    Instantiate(RIPPrefab, transform.position, transform.rotation);
  }
}
