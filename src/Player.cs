using UnityEngine;

/// <summary>
/// @file Player.cs
/// @brief The player: runs right at FixedSpeed and takes the keys; each move, shot and pickup is
/// recorded for the challenges.
/// </summary>
public class Player : Animal
{
  public enum eEqippedWeapon
  {
    Rope,
    Shotgun,
    Rifle
  }
  /// <summary>
  /// Running speed.
  /// </summary>
  public float FixedSpeed;
  /// <summary>
  /// Speed added at each difficulty step.
  /// </summary>
  public float SpeedIncrease;
  /// <summary>
  /// Distance of a step back or forward.
  /// </summary>
  public float StepDistance;
  /// <summary>
  /// Where the weapons are held.
  /// </summary>
  public GameObject WeaponLocation;
  /// <summary>
  /// Magnet child, on while a magnet is picked up.
  /// </summary>
  public Magnet PlayerMagnet;
  /// <summary>
  /// Effect shown in super mode.
  /// </summary>
  public GameObject SuperEffect;
  private GameObject _weapon;
  private eEqippedWeapon _equippedWeapon;
  private bool _isBending;

  protected override void Update()
  {
    if (Input.GetKeyDown(KeyCode.P))
    {
      LevelManager.Instance.PauseToggleKey();
    }
    if (IsDead || LevelManager.Instance.GetPauseStatus())
    {
      return;
    }
    transform.Translate(new Vector3(FixedSpeed * Time.deltaTime, 0, 0));
    _isBending = Input.GetKey(KeyCode.B);
    if (Input.GetKeyDown(KeyCode.UpArrow) && CurrentLane != LevelManager.eThreeLane.TopLane)
    {
      CurrentLane--;
      UserActionController.Instance.SetUserAction(UserActionController.eUserActions.MOVE_UP);
    }
    if (Input.GetKeyDown(KeyCode.DownArrow) && CurrentLane != LevelManager.eThreeLane.BottomLane)
    {
      CurrentLane++;
      UserActionController.Instance.SetUserAction(UserActionController.eUserActions.MOVE_DOWN);
    }
    if (Input.GetKeyDown(KeyCode.LeftArrow))
    {
      transform.Translate(new Vector3(-StepDistance, 0, 0));
      UserActionController.Instance.SetUserAction(UserActionController.eUserActions.MOVE_LEFT);
    }
    if (Input.GetKeyDown(KeyCode.RightArrow))
    {
      transform.Translate(new Vector3(StepDistance, 0, 0));
      UserActionController.Instance.SetUserAction(UserActionController.eUserActions.MOVE_RIGHT);
    }
    if (Input.GetKeyDown(KeyCode.Space))
    {
      FireWeapon();
    }
    if (Input.GetKeyDown(KeyCode.Alpha1))
    {
      LevelManager.Instance.WeaponController.EquipWeapon(eEqippedWeapon.Rope);
    }
    if (Input.GetKeyDown(KeyCode.Alpha2))
    {
      LevelManager.Instance.WeaponController.EquipWeapon(eEqippedWeapon.Shotgun);
    }
    if (Input.GetKeyDown(KeyCode.Alpha3))
    {
      LevelManager.Instance.WeaponController.EquipWeapon(eEqippedWeapon.Rifle);
    }
  }
  /// <summary>
  /// Fires the equipped weapon forward; the rifle has no weapon script, so only the shot is
  /// recorded.
  /// </summary>
  private void FireWeapon()
  {
    Vector2 velocity = new Vector2(FixedSpeed, 0);
    if (_equippedWeapon == eEqippedWeapon.Rope)
    {
      _weapon.GetComponent<Rope>().Fire(gameObject, Vector2.right, velocity);
      UserActionController.Instance.SetUserAction(UserActionController.eUserActions.SHOOT_ROPE);
    }
    else if (_equippedWeapon == eEqippedWeapon.Shotgun)
    {
      _weapon.GetComponent<Shotgun>().Fire(gameObject, Vector2.right, velocity);
      UserActionController.Instance.SetUserAction(UserActionController.eUserActions.SHOOT_SHOTGUN);
    }
    else
    {
      UserActionController.Instance.SetUserAction(UserActionController.eUserActions.SHOOT_RIFLE);
    }
  }
  /// <summary>
  /// Pickups: a magnet turns on the magnet child, a super weapon starts super mode.
  /// </summary>
  protected override void OnTriggerEnter2D(Collider2D other)
  {
    if (other.GetComponent<MagnetGadget>())
    {
      PlayerMagnet.gameObject.SetActive(true);
      PlayerMagnet.ResetTimer();
      UserActionController.Instance.SetUserAction(UserActionController.eUserActions.PICK_MAGNET);
    }
    if (other.GetComponent<SuperWeaponGadget>())
    {
      LevelManager.Instance.SetSuperMode(true);
    }
  }
  public void IncreasePlayerSpeed()
  {
    FixedSpeed += SpeedIncrease;
  }
  public void Kill(bool dead)
  {
    if (dead)
    {
      Die();
    }
  }
  public void EquipWeaponPrefab(GameObject weapon, eEqippedWeapon weaponName)
  {
    _weapon = weapon;
    _equippedWeapon = weaponName;
  }
  public eEqippedWeapon GetEquippedWeapon()
  {
    return _equippedWeapon;
  }
  public bool GetPlayerBendStatus()
  {
    return _isBending;
  }
  public void SetSuperEffect(bool super)
  {
    SuperEffect.SetActive(super);
  }
}
