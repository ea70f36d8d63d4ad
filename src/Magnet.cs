using UnityEngine;

/// <summary>
/// @file Magnet.cs
/// @brief Magnet class definition.
/// </summary>
public class Magnet : MonoBehaviour
{
  /// <summary>
  /// Reference to coin layer mask.
  /// </summary>
  public LayerMask CoinLayerMask;
  /// <summary>
  /// Reference to ray radius.
  /// </summary>
  public float RayRadius;
  /// <summary>
  /// Reference to total rays for magnet.
  /// </summary>
  public int TotalRaysForMagnet;
  /// <summary>
  /// Reference to vertical distance between rays in magnet.
  /// </summary>
  private float _verticalDistanceBetweenRaysMagnet;
  /// <summary>
  /// Local scale of the magnet; its height spans the rays.
  /// </summary>
  private Vector3 _localScale;
  /// <summary>
  /// Reference to transform.
  /// </summary>
  private Transform _transform;
  /// <summary>
  /// Reference to Coin.
  /// </summary>
  private Coin _coin;
  /// <summary>
  /// Magnet timeout value.
  /// </summary>
  private float _magnetTimeOut;
  /// <summary>
  /// Ray origin at bottom left.
  /// </summary>
  private Vector3 _rayCastBottomLeft;
  /// <summary>
  /// Reference to ray vector.
  /// </summary>
  private Vector2 _rayVector;

  /// <summary>
  /// Start is called on the frame when a script is enabled just before any of 
  /// the Update methods is called the first time.
  /// </summary>
  private void Start()
  {
    _transform = transform;
    _localScale = transform.localScale;
    float totalSpaceForRays = _localScale.y;
    // Spreads the rays evenly from bottom to top of the object's height; with a height of 3 and 4
    // rays the spacing is 1. A ray count of 1 divides by zero and gives infinity.
    _verticalDistanceBetweenRaysMagnet = totalSpaceForRays / (TotalRaysForMagnet - 1);
    // The timeout is read once here; later activations depend on ResetTimer or the refill after
    // expiry.
    _magnetTimeOut = GadgetsManager.Instance.GetMagnetTimeOut();
    _rayVector = new Vector2(0.0f, 0.0f);
  }
  /// <summary>
  /// Event handler to reset the timeout timer.
  /// </summary>
  public void ResetTimer()
  {
    _magnetTimeOut = GadgetsManager.Instance.GetMagnetTimeOut();
  }
  /// <summary>
  /// Update is called every frame, if the MonoBehaviour is enabled.
  /// </summary>
  private void Update()
  {
    CalculateRayOrigin();
    CastHorizontalRays();
    // The object deactivates itself on expiry and refills its timer, so the next activation starts
    // with a full timeout.
    if ((_magnetTimeOut -= Time.deltaTime) <= 0.0f)
    {
      gameObject.SetActive(false);
      _magnetTimeOut = GadgetsManager.Instance.GetMagnetTimeOut();
    }
  }
  /// <summary>
  /// Event handler to calculate the ray origin for casting in magnet.
  /// </summary>
  private void CalculateRayOrigin()
  {
    _rayCastBottomLeft = _transform.position;
    _rayCastBottomLeft.x = _transform.position.x - RayRadius / 2.0f;
    // The origin is the bottom-left of a box centred on the transform, RayRadius wide and
    // localScale.y tall, so rays sweep left to right across the centre.
    _rayCastBottomLeft.y = _transform.position.y - _localScale.y / 2.0f;
  }
  /// <summary>
  /// Event handler for casing horizontal ray in magnet.
  /// </summary>
  private void CastHorizontalRays()
  {
    float rayLength = RayRadius;
    Vector2 rayDir = Vector2.right;
    Vector3 cachedRayCastBottomLeft = _rayCastBottomLeft;

    for ( int i = 0; i < TotalRaysForMagnet; i++)
    {
      _rayVector.x = cachedRayCastBottomLeft.x;
      _rayVector.y = cachedRayCastBottomLeft.y + i * _verticalDistanceBetweenRaysMagnet;
      // Only colliders on CoinLayerMask are hit, and each ray returns just the first coin along
      // it.
      RaycastHit2D hit = Physics2D.Raycast(_rayVector, rayDir, rayLength, CoinLayerMask);

      if (!hit)
      {
        continue;
      }
      _coin = hit.collider.gameObject.GetComponent<Coin>();
      // Attraction is only turned on here; it is never turned off in this class.
      if (_coin)
      {
        _coin.SetAttractionToMagnet(true);
      }
    }
  }
}
