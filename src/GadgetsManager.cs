using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// @file GadgetsManager.cs
/// @brief Gadget timeouts, which grow with the shop levels, and their countdowns on the HUD.
/// </summary>
public class GadgetsManager : MonoBehaviour
{
  /// <summary>
  /// Instance of GadgetsManager.
  /// </summary>
  public static GadgetsManager Instance
  {
    get;
    private set;
  }
  /// <summary>
  /// Timeouts in seconds at shop level 0.
  /// </summary>
  public float MagnetTimeOut;
  public float SnailTimeOut;
  public float SuperWeaponTimeOut;
  /// <summary>
  /// Seconds each shop level adds to a timeout.
  /// </summary>
  public float TimeOutPerLevel;
  /// <summary>
  /// HUD labels that count the gadgets down.
  /// </summary>
  public Text SnailTimerLabel;
  public Text SuperWeaponTimerLabel;
  private float _snailTimer;
  private float _superWeaponTimer;

  private void Awake()
  {
    Instance = this;
  }
  /// <summary>
  /// The snail counts in real time, as LevelManager does; nothing counts while paused.
  /// </summary>
  private void Update()
  {
    if (Time.timeScale <= 0.0f)
    {
      return;
    }
    _snailTimer = CountDown(SnailTimerLabel, _snailTimer, Time.deltaTime / Time.timeScale);
    _superWeaponTimer = CountDown(SuperWeaponTimerLabel, _superWeaponTimer, Time.deltaTime);
  }
  private float CountDown(Text label, float timer, float delta)
  {
    if (timer <= 0.0f)
    {
      return timer;
    }
    timer -= delta;
    label.text = Mathf.CeilToInt(timer).ToString();
    label.gameObject.SetActive(timer > 0.0f);
    return timer;
  }
  public float GetMagnetTimeOut()
  {
    return MagnetTimeOut + InventoryManager.Instance.Inventory.MagnetLevel * TimeOutPerLevel;
  }
  public float GetSnailTimeOut()
  {
    return SnailTimeOut + InventoryManager.Instance.Inventory.SnailLevel * TimeOutPerLevel;
  }
  public float GetSuperWeaponTimeOut()
  {
    return SuperWeaponTimeOut + InventoryManager.Instance.Inventory.SuperWeaponLevel * TimeOutPerLevel;
  }
  public void EnableSnailTimer()
  {
    _snailTimer = CountDown(SnailTimerLabel, GetSnailTimeOut(), 0.0f);
  }
  public void EnableSuperWeaponTimer()
  {
    _superWeaponTimer = CountDown(SuperWeaponTimerLabel, GetSuperWeaponTimeOut(), 0.0f);
  }
  /// <summary>
  /// A picked-up Sheep of Time goes straight into the saved inventory.
  /// </summary>
  public void IncrementSheepOfTime()
  {
    InventoryManager.Instance.Inventory.SheepOfTimeCount++;
    InventoryManager.Instance.SaveInventory();
  }
}
