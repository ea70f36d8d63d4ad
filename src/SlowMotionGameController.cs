using UnityEngine;

/// <summary>
/// @file SlowMotionGameController.cs
/// @brief The snail button: starts slow motion, then cools down before it can be used again.
/// </summary>
public class SlowMotionGameController : MonoBehaviour
{
  /// <summary>
  /// Seconds the button stays cool after slow motion ends.
  /// </summary>
  public float CoolDownTime;
  private float _coolTime;

  private void Update()
  {
    _coolTime -= Time.deltaTime;
  }
  /// <summary>
  /// Event handler for the snail button.
  /// </summary>
  public void OnButtonClickSlowMotion()
  {
    if (_coolTime > 0.0f || LevelManager.Instance.GetSlowMotionStatus())
    {
      return;
    }
    LevelManager.Instance.SetSlowMotion(true);
  }
  /// <summary>
  /// Starts the cool-down.
  /// </summary>
  public void ActivateCool(bool cool)
  {
    _coolTime = cool ? CoolDownTime : 0.0f;
  }
}
