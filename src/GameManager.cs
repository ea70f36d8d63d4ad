using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// @file GameManager.cs
/// @brief Persistent manager for the platform, the run's points and the Sheep of Time state.
/// </summary>
public class GameManager : MonoBehaviour
{
  /// <summary>
  /// Instance of GameManager.
  /// </summary>
  public static GameManager Instance
  {
    get;
    private set;
  }
  /// <summary>
  /// Platforms the game is built for; the first one is the default (PC).
  /// </summary>
  public enum ePlatform
  {
    Platform_UNITY,
    Platform_UNITY_ANDROID,
    Platform_UNITY_IOS,
    Platform_UNITY_WEBGL,
    Platform_UNITY_STANDALONE_WIN,
    Platform_KONGREGATE,
    Platform_NEWGROUNDS,
    Platform_FACEBOOK,
    Platform_APPLE_STORE
  }
  /// <summary>
  /// Platform of this build.
  /// </summary>
  public ePlatform Platform;
  /// <summary>
  /// Points of the current run.
  /// </summary>
  public int Points;
  /// <summary>
  /// Difficulty level stored for a Sheep of Time restart.
  /// </summary>
  public int Difficulty;
  /// <summary>
  /// Player speed stored for a Sheep of Time restart.
  /// </summary>
  public float PlayerSpeed;
  /// <summary>
  /// Sheep of Time needed for the next restart.
  /// </summary>
  public int RequiredSheepOfTime = 1;
  /// <summary>
  /// Placement of the rewarded video ad.
  /// </summary>
  public string ZoneID;
  /// <summary>
  /// Link of the more-games button.
  /// </summary>
  public string AppLink;
  /// <summary>
  /// Set when the next game scene must restore the stored level attributes.
  /// </summary>
  private bool _sheepOfTimeStatus;

  /// <summary>
  /// Awake called before start; the manager object outlives scene loads.
  /// </summary>
  private void Awake()
  {
    Instance = this;
    DontDestroyOnLoad(gameObject);
  }
  public ePlatform GetPlatform()
  {
    return Platform;
  }
  public void SetPlatform(ePlatform platform)
  {
    Platform = platform;
  }
  /// <summary>
  /// Adds points earned at the source's position.
  /// </summary>
  public void AddPoints(int points, Transform source)
  {
    Points += points;
  }
  public void ResetPoints(int points)
  {
    Points = points;
  }
  /// <summary>
  /// Stores the run's state for a Sheep of Time restart and marks it for LevelManager.Start.
  /// </summary>
  public void SaveLevelAttributes(int points, int difficulty, float speed, int requiredSheepOfTime)
  {
    Points = points;
    Difficulty = difficulty;
    PlayerSpeed = speed;
    RequiredSheepOfTime = requiredSheepOfTime;
    _sheepOfTimeStatus = true;
  }
  public void SetRequiredSheepOfTime(int requiredSheepOfTime)
  {
    RequiredSheepOfTime = requiredSheepOfTime;
  }
  public bool GetSheepOfTimeStatus()
  {
    return _sheepOfTimeStatus;
  }
  public void SetSheepOfTimeStatus(bool status)
  {
    _sheepOfTimeStatus = status;
  }
  /// <summary>
  /// True while the running scene is the demo run.
  /// </summary>
  public bool GetDemoSceneStatus()
  {
    return SceneManager.GetActiveScene().name == "demo";
  }
  public void OpenStartupScene()
  {
    SceneManager.LoadScene("startup");
  }
}
