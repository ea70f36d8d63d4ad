using UnityEngine;

/// <summary>
/// @file CameraController.cs
/// @brief Follows the player's x, ahead of it by an offset that grows with its speed.
/// </summary>
public class CameraController : MonoBehaviour
{
  /// <summary>
  /// While false the camera stays where it is.
  /// </summary>
  public bool IsFollowing = true;
  /// <summary>
  /// Offset in world units per unit of player speed.
  /// </summary>
  public float XOffsetFactor;
  private float _xOffset;

  public void SetXOffset(float speed)
  {
    _xOffset = speed * XOffsetFactor;
  }
  private void LateUpdate()
  {
    if (!IsFollowing)
    {
      return;
    }
    Vector3 position = transform.position;
    position.x = AnimalSpawnManager.PlayerPrefab.transform.position.x + _xOffset;
    transform.position = position;
  }
}
