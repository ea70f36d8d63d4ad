using UnityEngine;

/// <summary>
/// @file IndicationIconBarController.cs
/// @brief Shortens the warning bar as the predator comes closer.
/// </summary>
public class IndicationIconBarController : MonoBehaviour
{
  /// <summary>
  /// Distance at which the bar is full.
  /// </summary>
  public float MaxDistance;

  public void SetDistance(float distance)
  {
    transform.localScale = new Vector3(Mathf.Clamp01(distance / MaxDistance), 1, 1);
  }
}
