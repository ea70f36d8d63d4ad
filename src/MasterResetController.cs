using UnityEngine;

/// <summary>
/// @file MasterResetController.cs
/// @brief MasterReset class to control MasterReset.
/// </summary>
public class MasterResetController : MonoBehaviour
{
  /// <summary>
  /// Reference to button object.
  /// </summary>
  public GameObject MasterResetButton;
  /// <summary>
  /// Reference to active time.
  /// </summary>
  public float ActiveTime;
  /// <summary>
  /// Flag value.
  /// </summary>
  private bool _toggle=false;
  /// <summary>
  /// Reference to active time MasterResetController.
  /// </summary>
  private float _activeTime;
  /// <summary>
  /// Lock for 'n' mapping.
  /// </summary>
  private bool _lockOne=false;
  /// <summary>
  /// Lock for 'n' mapping.
  /// </summary>
  private bool _lockTwo=false;
  /// <summary>
  /// OnStart of monobehaviour.
  /// </summary>
  void Start()
  {
    _toggle = true;
    _lockOne = false;
    _lockTwo = false;
    _activeTime = ActiveTime;
  }
  /// <summary>
  /// Update of monobehaviour.
  /// </summary>
  void Update()
  {
    // The button toggles only from the third N press onward, and every later press flips it; the
    // presses must fall inside one ActiveTime window.
    if (Input.GetKeyDown(KeyCode.N))
    {
      if (_lockOne)
      {
        if (_lockTwo)
        {
          MasterResetButton.SetActive(_toggle);
          _toggle = !_toggle;
        }
        _lockTwo = true;
      }
      _lockOne = true;
    }

    // This timer runs whether or not keys are pressed, so the window is a fixed period rather than
    // time since the last press. On expiry it hides the button and clears the press count and toggle.
    if ((_activeTime -= Time.deltaTime) <= 0.0f)
    {
      MasterResetButton.SetActive(false);
      _activeTime = ActiveTime;
      _toggle = true;
      _lockOne = false;
      _lockTwo = false;
    }
  }
}
