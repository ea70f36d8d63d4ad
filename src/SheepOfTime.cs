/*
 * Shows the sheep-of-time cost taken from GameManager and, on button press, spends that many sheep
 * to restart the level.
 */
using UnityEngine;
using UnityEngine.UI;

public class SheepOfTime : MonoBehaviour
{

    public Text SheepOfTimeNeededLabel;
    public int RequiredSheepOfTime;
    
    // Use this for initialization
    public void Start()
    {
        UpdateSheepOfTimeNeededLabel();
    }

    // Update is called once per frame
    public void Update()
    {
        UpdateSheepOfTimeNeededLabel();
    }

    public void UpdateSheepOfTimeNeededLabel()
    {
        // Runs every frame, so any local change to RequiredSheepOfTime lasts only until the next
        // Update.
        RequiredSheepOfTime = GameManager.Instance.RequiredSheepOfTime;
        this.SheepOfTimeNeededLabel.text = RequiredSheepOfTime.ToString();
    }

    public void OnButtonClickUseSheepOfTime()
    {
        // With too few sheep, nothing happens.
        if ((InventoryManager.Instance.Inventory.SheepOfTimeCount >= RequiredSheepOfTime))
        {
            InventoryManager.Instance.Inventory.SheepOfTimeCount = InventoryManager.Instance.Inventory.SheepOfTimeCount - RequiredSheepOfTime;
            // For example, a cost of 2 with 5 owned leaves 3 and makes the cost 4; the doubled
            // cost is handed to SaveLevelAttributes before the restart.
            RequiredSheepOfTime = RequiredSheepOfTime * 2;
            InventoryManager.Instance.SaveInventory();
            ExecuteSheepOfTime();
        }
            
    }

    private void ExecuteSheepOfTime()
    {
        GameManager.Instance.SaveLevelAttributes(GameManager.Instance.Points, LevelManager.Instance.DifficultyLevel, LevelManager.Instance.PlayerLastSpeed, RequiredSheepOfTime);
        LevelManager.Instance.RestartLevelWithSheep();
    }

}
