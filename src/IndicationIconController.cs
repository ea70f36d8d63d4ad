using UnityEngine;

/// <summary>
/// @file IndicationIconController.cs
/// @brief A predator's warning icon; while one is shown the enemy counts as sighted.
/// </summary>
public class IndicationIconController : MonoBehaviour
{
  /// <summary>
  /// Bar that shows how close the predator is.
  /// </summary>
  public GameObject IndicationBar;

  private void OnEnable()
  {
    LevelManager.Instance.SetEnemySighted(true);
  }
  private void OnDestroy()
  {
    // The enemy stays sighted while another predator's icon is shown.
    foreach (IndicationIconController icon in FindObjectsOfType<IndicationIconController>())
      if (icon != this)
        return;
    LevelManager.Instance.SetEnemySighted(false);
  }
}
