using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;

/// <summary>
/// @file LevelManager.cs
/// @brief Manager class for game level.
/// </summary>
public class LevelManager : MonoBehaviour
{
  /// <summary>
  /// Instance of LevelManager.
  /// </summary>
  public static LevelManager Instance
  {
    get;
    private set;
  }
  /// <summary>
  /// Three lanes defined in enum type.
  /// </summary>
  public enum eThreeLane
  {
    TopLane,
    MiddleLane,
    BottomLane
  }
  /// <summary>
  /// Current player instance.
  /// </summary>
  public Player playerInstance
  {
    get;
    private set;
  }
  /// <summary>
  /// Reference to Star Prefab.
  /// </summary>
  public GameObject Star;
  /// <summary>
  /// Reference to audio source component.
  /// </summary>
  public AudioSource GameSceneAudioSource;
  /// <summary>
  /// Reference to camera controller.
  /// </summary>
  public CameraController CameraInstance
  {
    get;
    private set;
  }
  /// <summary>
  /// Reference to PauseMenu game object.
  /// </summary>
  public GameObject PauseMenu;
  /// <summary>
  /// Reference to SlowMoController.
  /// </summary>
  public SlowMotionGameController SlowMoController;
  /// <summary>
  /// Reference to GameOverMenu game object.
  /// </summary>
  public GameObject GameOverMenu;
  /// <summary>
  /// Reference to Highest Score.
  /// </summary>
  public Text HighestScore;
  /// <summary>
  /// Reference to Challenge Text.
  /// </summary>
  public Text ChallengeText;
  /// <summary>
  /// Difficulty level of the game.
  /// </summary>
  public int DifficultyLevel;
  /// <summary>
  /// Reference to weapon manager.
  /// </summary>
  public WeaponManager WeaponController;
  /// <summary>
  /// Reference to AudioManager.
  /// </summary>
  public AudioManager LevelAudioManager;
  /// <summary>
  /// Slow motion factor.
  /// </summary>
  public float SlowMotionFactor;
  /// <summary>
  /// Last known speed of player.
  /// </summary>
  public float PlayerLastSpeed;
  /// <summary>
  /// Timeout value for slowmotion gadget.
  /// </summary>
  private float _slowMotionTimeOut;
  /// <summary>
  /// Timeout value for supermode gadget.
  /// </summary>
  private float _superWeaponTimeOut;
  /// <summary>
  /// Reference to Star Prefab.
  /// </summary>
  private GameObject _star;
  /// <summary>
  /// Boolean value to trigger pausemode.
  /// </summary>
  private bool _isPaused;
  /// <summary>
  /// Boolean value to trigger slowmode.
  /// </summary>
  private bool _isSlowMotionActivated;
  /// <summary>
  /// Boolean value to trigger supermode.
  /// </summary>
  private bool _isSuperWeaponActivated;
  /// <summary>
  /// Previous value of game time scale.
  /// </summary>
  private float _prevTimeScale;
  /// <summary>
  /// Flag set once the new highscore text has been shown.
  /// </summary>
  private bool _newHighScoreTriggered;
  /// <summary>
  /// temporary store of total game points.
  /// </summary>
  private int _savedPoints;
  /// <summary>
  /// Boolean value to trigger enemy sight flag.
  /// </summary>
  private bool _enemySighted;

  /// <summary>
  /// Awake called before start.
  /// </summary>
  public void Awake()
  {
    // Points are sampled before the reset paths run, so a restart can hand this value back through
    // ResetPoints.
    _savedPoints = GameManager.Instance.Points;
    DifficultyLevel = 0;
    Instance = this;
    RestartLevelMusicTrack(AudioManager.eGameTracks.MainTrackStart, false);
    _prevTimeScale = 1.0f;
    _isSlowMotionActivated = false;
    _isSuperWeaponActivated = false;
    _isPaused = false;
    _newHighScoreTriggered = false;
    // A sound value of 0 is treated as sound on and anything else as muted, here and in every
    // other GetGameSoundValue check.
    if (GameAudioManager.Instance.GetGameSoundValue() == (int)GameAudioManager.eSoundValue.SoundEffectOn)
    {
      GameSceneAudioSource.mute = false;
    }
    else
    {
      GameSceneAudioSource.mute = true;
    }
    SetEnemySighted(false);
    // Records the current time scale so an unpause right after load restores it instead of the 1.0
    // set two lines above.
    SetPrevGameTimeScale(Time.timeScale);
  }
  /// <summary>
  /// Event handler to show star on game screen.
  /// </summary>
  public void ShowStar()
  {
    // Spawns 15 world units below the player; this needs playerInstance, which is only assigned in
    // Start.
    _star = Instantiate(Star, new Vector3(playerInstance.transform.position.x,
                                         playerInstance.transform.position.y - 15,
                                         playerInstance.transform.position.z),
                                         transform.rotation);
  }
  /// <summary>
  /// Event handler to get snail (slowmotion mode) status.
  /// </summary>
  /// <returns>Status of snail</returns>
  public bool GetSlowMotionStatus()
  {
    return _isSlowMotionActivated;
  }
  /// <summary>
  /// Event handler to set super (supermode) mode.
  /// </summary>
  /// <param name="super">Status of supermode</param>
  public void SetSuperMode(bool super)
  {
    // When super mode was already active, the countdown restarts at the full timeout instead of
    // carrying on from its remaining time.
    if (_isSuperWeaponActivated)
    {
      _superWeaponTimeOut = GadgetsManager.Instance.GetSuperWeaponTimeOut();
    }

    _isSuperWeaponActivated = super;
    playerInstance.SetSuperEffect(super);
    if (super)
    {
      GadgetsManager.Instance.EnableSuperWeaponTimer();
    }

    // The weapon is re-equipped on every toggle so the change in super state applies to the
    // current weapon.
    Instance.WeaponController.EquipWeapon(playerInstance.GetEquippedWeapon());
  }
  /// <summary>
  /// Event handler to get super mode status.
  /// </summary>
  /// <returns>Super mode status</returns>
  public bool GetSuperMode()
  {
    return _isSuperWeaponActivated;
  }
  /// <summary>
  /// Event handler to set enemy sighted status.
  /// </summary>
  /// <param name="sighted">Sighted status</param>
  public void SetEnemySighted(bool sighted)
  {
    _enemySighted = sighted;
  }
  /// <summary>
  /// Event handler to get enemy sighted status.
  /// </summary>
  /// <returns>Enemy sighted status</returns>
  public bool GetEnemySighted()
  {
    return _enemySighted;
  }
  /// <summary>
  /// Event handler to reset the level to its initial configuration.
  /// </summary>
  public void ResetLevel()
  {
    _savedPoints = 0; 
    // Timers are refilled so a power-up left mid-countdown does not carry a shortened timeout into
    // the next run.
    _slowMotionTimeOut = GadgetsManager.Instance.GetSnailTimeOut();
    _superWeaponTimeOut = GadgetsManager.Instance.GetSuperWeaponTimeOut();
    DifficultyLevel = 0;
    if (GameAudioManager.Instance.GetGameSoundValue() == (int)GameAudioManager.eSoundValue.SoundEffectOn)
    {
      RestartLevelMusicTrack(AudioManager.eGameTracks.MainTrackStart, false);
    }
    _prevTimeScale = 1.0f;
    _isSlowMotionActivated = false;
    _isSuperWeaponActivated = false;
    _isPaused = false;
    // Time.timeScale is global and outlives scene loads, so it must be put back to 1 or a paused
    // or slowed value would freeze the next scene.
    SetGameTimeScale(1.0f);
    if (!GameManager.Instance.GetDemoSceneStatus())
    {
      TileManager.Instance.ClearTileList();
    }
    GameManager.Instance.SetSheepOfTimeStatus(false);
    GameManager.Instance.SetRequiredSheepOfTime(1);
  }
  /// <summary>
  /// Start is called on the frame when a script is enabled just before any of the Update methods is called the first time.
  /// </summary>
  public void Start()
  {
    _slowMotionTimeOut = GadgetsManager.Instance.GetSnailTimeOut();
    _superWeaponTimeOut = GadgetsManager.Instance.GetSuperWeaponTimeOut();
    HighestScore.text = ProfileManager.Instance.ProSettings.HighestScore.ToString();
    if (!GameManager.Instance.GetDemoSceneStatus())
    {
      ChallengeText.text = ChallengeManager.Instance.ActiveChallenge.ChallengeText;
    }
    playerInstance = FindObjectOfType<Player>();
    CameraInstance = FindObjectOfType<CameraController>();
    // The stored difficulty and speed are restored once, then the flag is cleared so a later
    // normal load starts from defaults.
    if (GameManager.Instance.GetSheepOfTimeStatus())
    {
      DifficultyLevel = GameManager.Instance.Difficulty;
      playerInstance.FixedSpeed = GameManager.Instance.PlayerSpeed;
      GameManager.Instance.SetSheepOfTimeStatus(false);
    }
    if (!GameManager.Instance.GetDemoSceneStatus())
    {
      UserActionController.Instance.UpdateActiveChallengeActionPair();
      if (ChallengeText)
      {
        ChallengeText.text = ChallengeManager.Instance.GetActiveChallengeText();
      }
    }
    AdMobController.Instance.RequestAd();
  }
  /// <summary>
  /// Update is called every frame, if the MonoBehaviour is enabled.
  /// </summary>
  public void Update()
  {
    // While paused, timers, score and challenge checks are frozen, even though a timeScale of 0
    // already stops deltaTime.
    if (GetPauseStatus())
    {
      return;
    }
    if (_isSuperWeaponActivated)
    { 
      if ((_superWeaponTimeOut -= Time.deltaTime) <= 0.0f)
      {
        SetSuperMode(false);
        _superWeaponTimeOut = GadgetsManager.Instance.GetSuperWeaponTimeOut();
      }
    }
    if (_isSlowMotionActivated)
    {
      // Dividing by timeScale turns scaled time back into real time, so the slow-motion power-up
      // lasts its full timeout in seconds however slow the game runs; at a factor of 0.5, a 0.01 s
      // delta counts as 0.02 s.
      if ((_slowMotionTimeOut -= Time.deltaTime / Time.timeScale) <= 0.0f)
      {
        SetSlowMotion(false);
        _slowMotionTimeOut = GadgetsManager.Instance.GetSnailTimeOut();
      }
    }
    _savedPoints = GameManager.Instance.Points;
    // The profile best is raised live as points grow, so the check stays true for the rest of the
    // run; the flag keeps the floating text to a single showing.
    if (_savedPoints > ProfileManager.Instance.ProSettings.HighestScore)
    {
      if (!_newHighScoreTriggered)
      {
        FloatingText.Show(" New HighScore ",
              "GameHud",
              new FromWorldPointTextPositioner(Camera.main,playerInstance.transform.position, 1.5f, 50f));
        _newHighScoreTriggered = true;
      }
      ProfileManager.Instance.ProSettings.HighestScore = _savedPoints;
      HighestScore.text = _savedPoints.ToString();
    }
    if (!GameManager.Instance.GetDemoSceneStatus())
    { 
      if (ChallengeManager.Instance.GetActiveChallengeStatus())
      {
        ChallengeManager.Instance.SetChallenge();
      }
      if (ChallengeText)
      {
        ChallengeText.text = ChallengeManager.Instance.GetActiveChallengeText();
      }
      if (ChallengeManager.Instance.NextChallengePairStatus)
      {
        UserActionController.Instance.UpdateActiveChallengeActionPair();
      }
    }
  }
  /// <summary>
  /// Event handler to kill player.
  /// </summary>
  public void KillPlayer()
  {
    StartCoroutine(KillPlayerCoroutine());
  }
  /// <summary>
  /// Event handler to set slow motion mode.
  /// </summary>
  /// <param name="enable">Status of slow motion</param>
  public void SetSlowMotion(bool enable)
  {
    // Ignored while paused so the 0 scale set by PauseGame is not overwritten; a disable request
    // at that point is also dropped.
    if (_isPaused)
    {
      return;
    }
    if (enable)
    {
      SetGameTimeScale(SlowMotionFactor);
      GadgetsManager.Instance.EnableSnailTimer();
    }
    else
    {
      SetGameTimeScale(1.0f);
      SlowMoController.ActivateCool(true);
    }
    _isSlowMotionActivated = enable;
  }
  /// <summary>
  /// Event handler to set game time in timescale.
  /// </summary>
  /// <param name="value">Value of timescale</param>
  public void SetGameTimeScale(float value)
  {
    Time.timeScale = value;
  }
  /// <summary>
  /// Event handler to get previous timescale value.
  /// </summary>
  /// <returns>Timescale</returns>
  public float GetPrevGameTimeScale()
  {
    return _prevTimeScale;
  }
  /// <summary>
  /// Event handler to set the current timescale value.
  /// </summary>
  /// <param name="timeScale">Timescale</param>
  public void SetPrevGameTimeScale(float timeScale)
  {
    _prevTimeScale = timeScale;
  }
  /// <summary>
  /// Event handler to get pause status.
  /// </summary>
  /// <returns>Pause status</returns>
  public bool GetPauseStatus()
  {
    return _isPaused;
  }
  /// <summary>
  /// Event handler for pause toggle key.
  /// </summary>
  public void PauseToggleKey()
  {
    if (_isPaused)
    {
      UnPauseGame();
      if (!GameManager.Instance.GetDemoSceneStatus())
      {
        PauseMenu.SetActive(false);
      }
    }
    else
    {
      PauseGame();
      if (!GameManager.Instance.GetDemoSceneStatus())
      {
        PauseMenu.SetActive(true);
      }
    }
  }
  /// <summary>
  /// Event handler to pause the game mode.
  /// </summary>
  public void PauseGame()
  {
    LevelAudioManager.PauseTrack(true);
    // Saves the current scale, which may be the slow-motion factor, so unpausing returns to it
    // rather than to 1.
    SetPrevGameTimeScale(Time.timeScale);
    SetGameTimeScale(0.0f);
    _isPaused = true;
  }
  /// <summary>
  /// Event handler to unpause game from pause mode.
  /// </summary>
  public void UnPauseGame()
  {
    // The music stays paused on resume when sound is off.
    if (GameAudioManager.Instance.GetGameSoundValue() == (int)GameAudioManager.eSoundValue.SoundEffectOn)
    {
      LevelAudioManager.PauseTrack(false);
    }
    SetGameTimeScale(GetPrevGameTimeScale());
    _isPaused = false;
  }
  /// <summary>
  /// Event handler for kiiling player coroutine.
  /// </summary>
  /// <returns>Wait for a while in coroutine</returns>
  private IEnumerator KillPlayerCoroutine()
  {
    if (!GameManager.Instance.GetDemoSceneStatus())
    {
      UserActionController.Instance.SetUserAction(UserActionController.eUserActions.GET_KILLED);
    }
    PlayerLastSpeed = playerInstance.FixedSpeed;
    playerInstance.Kill(true);
    CameraInstance.IsFollowing = false;
    // Scaled seconds: under slow motion the wait runs longer in real time, and at a timeScale of 0
    // it never ends.
    yield return new WaitForSeconds(2.0f);
    CameraInstance.IsFollowing = true;
    _savedPoints = GameManager.Instance.Points;
    // Update may already have raised HighestScore to these points, so a tie also saves it.
    if (_savedPoints >= ProfileManager.Instance.ProSettings.HighestScore)
    {
      ProfileManager.Instance.ProSettings.HighestScore = _savedPoints;
      SaveHighScore();
    }
    if (GameOverMenu)
    {
      AdMobController.Instance.ShowAd();
      GameOverMenu.SetActive(true);
      GameSceneAudioSource.mute = true;
    }
  }
  /// <summary>
  /// Event handler to save the player highscore for current player profile.
  /// </summary>
  public void SaveHighScore()
  {
    ProfileManager.Instance.SaveSettingsOfProfile();
    
    if (GameManager.Instance.GetPlatform() == GameManager.ePlatform.Platform_KONGREGATE)
    {
      // _savedPoints must be set before this call; only the Kongregate build submits the score
      // remotely.
      KongregateAPI.Instance.SubmitData("HighScore", _savedPoints);
    }
    else
    {
      Debug.Log("Not Kongregate platform");
    }
  }
  /// <summary>
  /// Event handler to restart the game level.
  /// </summary>
  public void RestartLevel()
  {
    // ResetLevel zeroes _savedPoints before ResetPoints reads it, so points are always reset with
    // 0.
    ResetLevel();
    GameManager.Instance.ResetPoints(_savedPoints);
    // The reset must come before LoadScene because the time scale and tile list persist across the
    // load.
    SceneManager.LoadScene("game");
    if (GameAudioManager.Instance.GetGameSoundValue() == (int)GameAudioManager.eSoundValue.SoundEffectOn)
    {
      RestartLevelMusicTrack(AudioManager.eGameTracks.MainTrackStart, false);
    }
  }
  /// <summary>
  /// Event handler to restart the game level with sheep of time returned.
  /// </summary>
  public void RestartLevelWithSheep()
  {
    _newHighScoreTriggered = false;
    _slowMotionTimeOut = GadgetsManager.Instance.GetSnailTimeOut();
    _prevTimeScale = 1.0f;
    _isSlowMotionActivated = false;
    _isSuperWeaponActivated = false;
    _isPaused = false;
    SetGameTimeScale(1.0f);
    TileManager.Instance.ClearTileList();
    SceneManager.LoadScene("game");
    if (GameAudioManager.Instance.GetGameSoundValue() == (int)GameAudioManager.eSoundValue.SoundEffectOn)
    {
      RestartLevelMusicTrack(AudioManager.eGameTracks.MainTrackStart, false);
    }
  }
  /// <summary>
  /// Event handler to return to game curtain scene.
  /// </summary>
  public void OpenGameStartScene()
  {
    // Unpausing first restores audio and the time scale before the scene change.
    UnPauseGame();
    ResetLevel();
    GameManager.Instance.ResetPoints(_savedPoints);
    SceneManager.LoadScene("startup");
  }
  /// <summary>
  /// Event handler to restart level main track.
  /// </summary>
  /// <param name="track">Track</param>
  /// <param name="loop">Looping status</param>
  private void RestartLevelMusicTrack(AudioManager.eGameTracks track, bool loop)
  {
    LevelAudioManager.RestartMainTrackSequence(track, loop);
  }
}
