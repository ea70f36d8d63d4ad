using System;
using UnityEngine;

/// <summary>
/// @file ProfileManager.cs
/// @brief Keeps the player's name, unique key and highest score.
/// </summary>
public class ProfileManager : MonoBehaviour
{
  /// <summary>
  /// Instance of ProfileManager.
  /// </summary>
  public static ProfileManager Instance
  {
    get;
    private set;
  }
  /// <summary>
  /// FinalNameAndKey is the name plus a key made once, which tells players of one name apart.
  /// </summary>
  public struct ProfileSettings
  {
    public string Name;
    public string FinalNameAndKey;
    public int HighestScore;
  }
  public ProfileSettings ProSettings;

  private void Awake()
  {
    Instance = this;
  }
  /// <summary>
  /// Loads the profile; a first start names the player and makes the key.
  /// </summary>
  private void Start()
  {
    ProSettings.Name = PlayerPreffManager.Instance.LoadString("ProfileName");
    ProSettings.FinalNameAndKey = PlayerPreffManager.Instance.LoadString("ProfileNameAndKey");
    ProSettings.HighestScore = PlayerPreffManager.Instance.LoadInt("ProfileHighestScore");
    if (ProSettings.FinalNameAndKey == string.Empty)
    {
      ProSettings.Name = "Player";
      ProSettings.FinalNameAndKey = ProSettings.Name + Guid.NewGuid().ToString("N");
      SaveSettingsOfProfile();
    }
  }
  public void SaveSettingsOfProfile()
  {
    PlayerPreffManager.Instance.SaveString("ProfileName", ProSettings.Name);
    PlayerPreffManager.Instance.SaveString("ProfileNameAndKey", ProSettings.FinalNameAndKey);
    PlayerPreffManager.Instance.SaveInt("ProfileHighestScore", ProSettings.HighestScore);
  }
  public void ResetHighScore()
  {
    ProSettings.HighestScore = 0;
    SaveSettingsOfProfile();
  }
}
