using UnityEngine;

/// <summary>
/// @file GameAudioManager.cs
/// @brief Gives the saved sound setting and plays the startup scene's music.
/// </summary>
public class GameAudioManager : MonoBehaviour
{
  /// <summary>
  /// Instance of GameAudioManager.
  /// </summary>
  public static GameAudioManager Instance
  {
    get;
    private set;
  }
  /// <summary>
  /// Values of the saved sound flag; 0 is sound on.
  /// </summary>
  public enum eSoundValue
  {
    SoundEffectOn,
    SoundEffectOff
  }
  /// <summary>
  /// Music of the startup scene; none in other scenes.
  /// </summary>
  public AudioSource StartupSceneAudioSource;

  private void Awake()
  {
    Instance = this;
  }
  private void Start()
  {
    if (StartupSceneAudioSource)
    {
      StartupSceneAudioSource.mute = GetGameSoundValue() != (int)eSoundValue.SoundEffectOn;
      StartupSceneAudioSource.Play();
    }
  }
  /// <summary>
  /// The saved audio flag: 0 means sound on.
  /// </summary>
  public int GetGameSoundValue()
  {
    return PlayerPreffManager.Instance.LoadInt("AudioStatusDisabled");
  }
}
