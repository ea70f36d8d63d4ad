using UnityEngine;

/// <summary>
/// @file InventoryManager.cs
/// @brief Keeps the coins, Sheep of Time, stars and shop levels.
/// </summary>
public class InventoryManager : MonoBehaviour
{
  /// <summary>
  /// Instance of InventoryManager.
  /// </summary>
  public static InventoryManager Instance
  {
    get;
    private set;
  }
  public struct PlayerInventory
  {
    public int TotalCoins;
    public int SheepOfTimeCount;
    public int StarCount;
    public int MagnetLevel;
    public int SuperWeaponLevel;
    public int SnailLevel;
  }
  public PlayerInventory Inventory;

  private void Awake()
  {
    Instance = this;
  }
  private void Start()
  {
    LoadInventory();
  }
  /// <summary>
  /// Coins are stored under "Coins", the key the award menu reads.
  /// </summary>
  public void SaveInventory()
  {
    PlayerPreffManager.Instance.SaveInt("Coins", Inventory.TotalCoins);
    PlayerPreffManager.Instance.SaveInt("SheepOfTimeCount", Inventory.SheepOfTimeCount);
    PlayerPreffManager.Instance.SaveInt("StarCount", Inventory.StarCount);
    PlayerPreffManager.Instance.SaveInt("MagnetLevel", Inventory.MagnetLevel);
    PlayerPreffManager.Instance.SaveInt("SuperWeaponLevel", Inventory.SuperWeaponLevel);
    PlayerPreffManager.Instance.SaveInt("SnailLevel", Inventory.SnailLevel);
  }
  public void LoadInventory()
  {
    Inventory.TotalCoins = PlayerPreffManager.Instance.LoadInt("Coins");
    Inventory.SheepOfTimeCount = PlayerPreffManager.Instance.LoadInt("SheepOfTimeCount");
    Inventory.StarCount = PlayerPreffManager.Instance.LoadInt("StarCount");
    Inventory.MagnetLevel = PlayerPreffManager.Instance.LoadInt("MagnetLevel");
    Inventory.SuperWeaponLevel = PlayerPreffManager.Instance.LoadInt("SuperWeaponLevel");
    Inventory.SnailLevel = PlayerPreffManager.Instance.LoadInt("SnailLevel");
  }
  /// <summary>
  /// Banks the run's points as coins, so they are counted once, and saves.
  /// </summary>
  public void UpdatePlayerInventory()
  {
    Inventory.TotalCoins += GameManager.Instance.Points;
    GameManager.Instance.ResetPoints(0);
    SaveInventory();
  }
}
