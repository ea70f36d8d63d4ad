/*
 * Handles the two game-over buttons. Both first update the inventory, save the settings and the
 * profile, and submit the profile's highest score when running on Kongregate. Then one restarts
 * the level, while the other resets it and opens the startup scene.
 */
using UnityEngine;

public class GameOverMenuController : MonoBehaviour
{
	public float Score;
	
	public void PlayAgainButton()
	{
		InventoryManager.Instance.UpdatePlayerInventory();
		SettingsManager.Instance.SaveSettings();
		ProfileManager.Instance.SaveSettingsOfProfile();
		
		if (GameManager.Instance.GetPlatform() == GameManager.ePlatform.Platform_KONGREGATE)
		{
			KongregateAPI.Instance.SubmitData("HighScore",ProfileManager.Instance.ProSettings.HighestScore);
		}
		else
		{
			Debug.Log("Not Kongregate platform");
		}
		
		LevelManager.Instance.RestartLevel();
		// Clears the UI selection last, so the clicked button does not remain selected.
		EventSystemController.Instance.DeselectGameObjects();
    }
	
	public void MainMenuButton()
	{
		InventoryManager.Instance.UpdatePlayerInventory();
		SettingsManager.Instance.SaveSettings();
		ProfileManager.Instance.SaveSettingsOfProfile();

		if (GameManager.Instance.GetPlatform() == GameManager.ePlatform.Platform_KONGREGATE)
		{
			KongregateAPI.Instance.SubmitData("HighScore", ProfileManager.Instance.ProSettings.HighestScore);
		}
		else
		{
			Debug.Log("Not Kongregate platform");
		}
		
		LevelManager.Instance.ResetLevel();
		GameManager.Instance.OpenStartupScene();
		EventSystemController.Instance.DeselectGameObjects();
	}

}
