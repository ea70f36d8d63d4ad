/*
 * Refreshes four HUD labels every frame: the score, the sheep-of-time count, the difficulty level
 * and the star count.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameHud : MonoBehaviour
{
	public Text GameScoreLabel;
	public Text TotalSheepOfTimeLabel;
	public Text DifficultyLevelLabel;
	public Text StarCountLabel;


	void Update ()
    {
		GameScoreLabel.text = GameManager.Instance.Points.ToString();
		TotalSheepOfTimeLabel.text = InventoryManager.Instance.Inventory.SheepOfTimeCount.ToString();
		DifficultyLevelLabel.text = LevelManager.Instance.DifficultyLevel.ToString();
		StarCountLabel.text = InventoryManager.Instance.Inventory.StarCount.ToString();
	}
}
