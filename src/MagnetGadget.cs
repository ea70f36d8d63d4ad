using UnityEngine;

/// <summary>
/// @file MagnetGadget.cs
/// @brief Magnet gadget class definition.
/// </summary>
public class MagnetGadget : MonoBehaviour
{
  /// <summary>
  /// Event handler to trigger when something enters the collider.
  /// </summary>
  /// <param name="other">Colider object from contact</param>
  public void OnTriggerEnter2D(Collider2D other)
  {
    Player playerInstance = other.GetComponent<Player>();
    // Anything that is not the player passes through without effect.
    if (playerInstance == null)
      return;
    DestroyMagnet();
  }
  /// <summary>
  /// Event handler to destroy magnet.
  /// </summary>
  public void DestroyMagnet()
  {
    Destroy(gameObject);
  }
}
