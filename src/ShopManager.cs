/*
 * Runs the upgrade shop for three items (magnet, super weapon and snail) plus sheep-of-time
 * purchases. Each item's level from InventoryManager picks a level-bar sprite and a price, which
 * grows by that item's factor per level. The buttons spend coins, raise the level, refresh the
 * item's UI, save and reload the inventory and play a sound. They charge the cached upgrade
 * prices, so these must be refreshed, as Start does through UpdateUI, before a purchase.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopManager : MonoBehaviour
{

    /// <summary>
    /// Indexed directly by item level, which can reach the item's max level, so it needs max level
    /// plus one sprites.
    /// </summary>
    public Sprite[] LevelBarImageArray;

    public GameObject MagnetLevelBar;
    public GameObject MagnetUpdatePriceLabel;

    public GameObject SuperWeaponLevelBar;
    public GameObject SuperWeaponUpdatePriceLabel;

    public GameObject SnailLevelBar;
    public GameObject SnailUpdatePriceLabel;

    public GameObject SheepOfTimePriceLabel;
    public int      SheepOfTimePrice;

    public float        MagnetUpdatefactor;
    public int          MagnetStartPrice;
    public int          MagnetMaxLevel;

    public float        SuperWeaponUpdatefactor;
    public int          SuperWeaponStartPrice;
    public int          SuperWeaponMaxLevel;
    
    public float        SnailUpdatefactor;
    public int          SnailStartPrice;
    public int          SnailMaxLevel;

    public AudioSource  AudioSrc;

    /// <summary>
    /// Text shown instead of a price once an item is at its max level.
    /// </summary>
    public string MaxLevelReached;

    /// <summary>
    /// Cached prices that the upgrade buttons charge; each is rewritten whenever its price label is
    /// updated or its Get…Price method runs.
    /// </summary>
    private int _magnetUpgradePrice;
    private int _superWeaponUpgradePrice;
    private int _snailUpgradePrice;

    // Use this for initialization
    void Start()
    {
        // These starting values hold only until UpdateUI recomputes them from the saved levels on
        // the next line.
        _magnetUpgradePrice = MagnetStartPrice;
        _superWeaponUpgradePrice = SuperWeaponStartPrice;
        _snailUpgradePrice = SnailStartPrice;

        UpdateUI();
    }

    public void UpdateUI()
    {
        UpdateMagnetLevelsTexture();
        UpdateMagnetLevelPriceLabel();

        UpdateSuperWeaponLevelsTexture();
        UpdateSuperWeaponLevelPriceLabel();

        UpdateSnailLevelsTexture();
        UpdateSnailLevelPriceLabel();

        UpdateSheepOfTimeCountLabel();
    }

    public void UpdateMagnetLevelsTexture()
    {

        MagnetLevelBar.GetComponent<Image>().sprite = LevelBarImageArray[InventoryManager.Instance.Inventory.MagnetLevel];

    }

    public void UpdateMagnetLevelPriceLabel()
    {
        _magnetUpgradePrice = GetMagnetUpdatePrice();
        // The price is recomputed even at max level, where the label shows MaxLevelReached
        // instead.
        if (InventoryManager.Instance.Inventory.MagnetLevel >= MagnetMaxLevel)
            MagnetUpdatePriceLabel.GetComponent<Text>().text = MaxLevelReached;
        else
            MagnetUpdatePriceLabel.GetComponent<Text>().text = _magnetUpgradePrice.ToString();
    }

    public void UpdateSuperWeaponLevelsTexture()
    {
        SuperWeaponLevelBar.GetComponent<Image>().sprite = LevelBarImageArray[InventoryManager.Instance.Inventory.SuperWeaponLevel];
    }

    public void UpdateSuperWeaponLevelPriceLabel()
    {
        _superWeaponUpgradePrice = GetSuperWeaponUpdatePrice();
        if (InventoryManager.Instance.Inventory.SuperWeaponLevel >= SuperWeaponMaxLevel)
            SuperWeaponUpdatePriceLabel.GetComponent<Text>().text = MaxLevelReached;
        else
            SuperWeaponUpdatePriceLabel.GetComponent<Text>().text = _superWeaponUpgradePrice.ToString();
    }

    public void UpdateSnailLevelsTexture()
    {
        SnailLevelBar.GetComponent<Image>().sprite = LevelBarImageArray[InventoryManager.Instance.Inventory.SnailLevel];
    }

    public void UpdateSnailLevelPriceLabel()
    {
        _snailUpgradePrice = GetSnailUpdatePrice();
        if (InventoryManager.Instance.Inventory.SnailLevel >= SnailMaxLevel)
            SnailUpdatePriceLabel.GetComponent<Text>().text = MaxLevelReached;
        else
            SnailUpdatePriceLabel.GetComponent<Text>().text = _snailUpgradePrice.ToString();
    }

    /// <summary>
    /// Starts from MagnetStartPrice and multiplies once per level, truncating to int each step:
    /// start 100 with factor 1.5 gives 100, 150, 225 for levels 0, 1, 2. Truncation compounds, so
    /// start 10 with factor 1.25 gives 12 then 15 rather than 15.625.
    /// </summary>
    public int GetMagnetUpdatePrice()
    {
        _magnetUpgradePrice = MagnetStartPrice;
        for (int i = 0; i < InventoryManager.Instance.Inventory.MagnetLevel; i++)
        {
            _magnetUpgradePrice = (int)(_magnetUpgradePrice * MagnetUpdatefactor);
        }

        return _magnetUpgradePrice;
    }

    /// <summary>
    /// Same compounding as GetMagnetUpdatePrice, using the super weapon's start price, factor and
    /// level.
    /// </summary>
    public int GetSuperWeaponUpdatePrice()
    {
        _superWeaponUpgradePrice = SuperWeaponStartPrice;
        for (int i = 0; i < InventoryManager.Instance.Inventory.SuperWeaponLevel; i++)
        {
            _superWeaponUpgradePrice = (int)(_superWeaponUpgradePrice * SuperWeaponUpdatefactor);
        }

        return _superWeaponUpgradePrice;
    }

    /// <summary>
    /// Same compounding again, with the snail's start price, factor and level.
    /// </summary>
    public int GetSnailUpdatePrice()
    {
        _snailUpgradePrice = SnailStartPrice;
        for (int i = 0; i < InventoryManager.Instance.Inventory.SnailLevel; i++)
        {
            _snailUpgradePrice = (int)(_snailUpgradePrice * SnailUpdatefactor);
        }

        return _snailUpgradePrice;
    }

    public void PlayBuySoundEffect()
    {

        if (GameAudioManager.Instance.GetGameSoundValue() == (int)GameAudioManager.eSoundValue.SoundEffectOn)
        {
            AudioSrc.Play();
        }
    }

    public void OnButtonClickedMagnetUpgrade()
    {

        // Charges the cached price for the current level. The coin check comes first, so at max
        // level with enough coins the method returns before spending anything.
        if (InventoryManager.Instance.Inventory.TotalCoins >= _magnetUpgradePrice)
        {
            if (InventoryManager.Instance.Inventory.MagnetLevel >= MagnetMaxLevel)
                return;

            // Level rises before the charge, but the charge uses the cached price of the old
            // level, which is the price the label showed; the label refresh below then computes
            // the next price.
            InventoryManager.Instance.Inventory.MagnetLevel++;
            InventoryManager.Instance.Inventory.TotalCoins -= _magnetUpgradePrice;

            UpdateMagnetLevelsTexture();
            UpdateMagnetLevelPriceLabel();

            InventoryManager.Instance.SaveInventory();
            InventoryManager.Instance.LoadInventory();
            
            PlayBuySoundEffect();

        }

    }

    public void OnButtonClickedSuperWeaponUpgrade()
    {

        // Same flow as the magnet upgrade with the super weapon's level, price and cap.
        if (InventoryManager.Instance.Inventory.TotalCoins >= _superWeaponUpgradePrice)
        {
            if (InventoryManager.Instance.Inventory.SuperWeaponLevel >= SuperWeaponMaxLevel)
                return;

            InventoryManager.Instance.Inventory.SuperWeaponLevel++;
            InventoryManager.Instance.Inventory.TotalCoins -= _superWeaponUpgradePrice;

            UpdateSuperWeaponLevelsTexture();
            UpdateSuperWeaponLevelPriceLabel();

            InventoryManager.Instance.SaveInventory();
            InventoryManager.Instance.LoadInventory();

            PlayBuySoundEffect();
        }

    }

    public void OnButtonClickedSnailUpgrade()
    {

        // Same flow again for the snail.
        if (InventoryManager.Instance.Inventory.TotalCoins >= _snailUpgradePrice)
        {
            if (InventoryManager.Instance.Inventory.SnailLevel >= SnailMaxLevel)
                return;

            InventoryManager.Instance.Inventory.SnailLevel++;
            InventoryManager.Instance.Inventory.TotalCoins -= _snailUpgradePrice;

            UpdateSnailLevelsTexture();
            UpdateSnailLevelPriceLabel();

            InventoryManager.Instance.SaveInventory();
            InventoryManager.Instance.LoadInventory();

            PlayBuySoundEffect();
        }

    }

    public void OnButtonClickedBuySheepOfTime()
    {
        // A fixed price with no cap on how many can be bought.
        if (InventoryManager.Instance.Inventory.TotalCoins >= SheepOfTimePrice)
        {
            InventoryManager.Instance.Inventory.SheepOfTimeCount++;
            InventoryManager.Instance.Inventory.TotalCoins -= SheepOfTimePrice;

            InventoryManager.Instance.SaveInventory();
            InventoryManager.Instance.LoadInventory();

            PlayBuySoundEffect();
        }
    }

    public void UpdateSheepOfTimeCountLabel()
    {
        // Writes the price, not the owned count, into SheepOfTimePriceLabel.
        SheepOfTimePriceLabel.GetComponent<Text>().text = SheepOfTimePrice.ToString();
    }

}
