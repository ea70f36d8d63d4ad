/*
 * Keeps an animal within the collider of its current lane. Awake finds the three lane colliders by
 * tag, and each Update picks one by the Animal's CurrentLane. It snaps y to that lane's top minus
 * TopPadding, then, unless the animal is dead, pushes it back inside on each side marked Contrain.
 * Needs Animal and BoxCollider2D on the same object.
 */
using UnityEngine;

public class AnimalBounds : MonoBehaviour
{
    public enum eBoundsBehavior { Nothing, Contrain };

    //Colliders for the three lanes
    protected BoxCollider2D _topLaneBounds;
    protected BoxCollider2D _middleLaneBounds;
    protected BoxCollider2D _bottomLaneBounds;

    public eBoundsBehavior Above = eBoundsBehavior.Nothing;
    public eBoundsBehavior Below = eBoundsBehavior.Nothing;
    public eBoundsBehavior Left = eBoundsBehavior.Nothing;
    public eBoundsBehavior Right = eBoundsBehavior.Nothing;

    private Animal _animal;
    private BoxCollider2D _boxCollider;
    private BoxCollider2D _bounds;
    private Vector2 _startPos;
    private Vector2 _colliderSize = new Vector2(0, 0);

    public void Awake()
    {
        GameObject topLane = GameObject.FindWithTag("toplane");
        _topLaneBounds = topLane.GetComponent<BoxCollider2D>();

        GameObject middleLane = GameObject.FindWithTag("middlelane");
        _middleLaneBounds = middleLane.GetComponent<BoxCollider2D>();

        GameObject bottomLane = GameObject.FindWithTag("bottomlane");
        _bottomLaneBounds = bottomLane.GetComponent<BoxCollider2D>();
    }

    public void Start()
    {
        _animal = GetComponent<Animal>();
        _boxCollider = GetComponent<BoxCollider2D>();
    }

    public void Update()
    {
        // If CurrentLane matches none of the three lanes, _bounds keeps last frame's collider.
        if (_animal.CurrentLane == LevelManager.eThreeLane.TopLane)
        {
            _bounds = _topLaneBounds;
        }
        else if (_animal.CurrentLane == LevelManager.eThreeLane.MiddleLane)
        {
            _bounds = _middleLaneBounds;
        }
        else if (_animal.CurrentLane == LevelManager.eThreeLane.BottomLane)
        {
            _bounds = _bottomLaneBounds;
        }

        // This snap runs every frame, dead animals included, so y always follows the lane; only x
        // carries over from the current position.
        _startPos.x = transform.position.x;
        _startPos.y = _bounds.bounds.max.y - _animal.TopPadding;

        transform.position = _startPos;

        if (_animal.IsDead)
            return;

        // Half extents in world units. A 2 × 1 collider at scale (-3, 2) becomes 6 × 2, halved to
        // 3 × 1; Abs keeps mirrored scales from giving negative sizes.
        _colliderSize.x = _boxCollider.size.x * Mathf.Abs(transform.localScale.x);
        _colliderSize.y = _boxCollider.size.y * Mathf.Abs(transform.localScale.y);
        _colliderSize = _colliderSize / 2f;

        if (Above != eBoundsBehavior.Nothing)
        {
            // Since y was just set to max.y - TopPadding, this fires when TopPadding is less than
            // the half height, pulling the top edge down to the lane top.
            if (transform.position.y + _colliderSize.y > _bounds.bounds.max.y)
            {
                ApplyBoundsBehavior(Above, new Vector2(transform.position.x, _bounds.bounds.max.y - _colliderSize.y));
            }
        }

        if (Below != eBoundsBehavior.Nothing)
        {
            if (transform.position.y - _colliderSize.y < _bounds.bounds.min.y)
            {
                ApplyBoundsBehavior(Below, new Vector2(transform.position.x, _bounds.bounds.min.y + _colliderSize.y));
            }
        }

        if (Left != eBoundsBehavior.Nothing)
        {
            if (transform.position.x - _colliderSize.x < _bounds.bounds.min.x)
            {
                ApplyBoundsBehavior(Left, new Vector2(_bounds.bounds.min.x + _colliderSize.x, transform.position.y));
            }

        }

        if (Right != eBoundsBehavior.Nothing)
        {
            if (transform.position.x + _colliderSize.x > _bounds.bounds.max.x)
            {
                ApplyBoundsBehavior(Right, new Vector2(_bounds.bounds.max.x - _colliderSize.x, transform.position.y));
            }
        }
    }

    /// <summary>
    /// Any behavior passed here moves the animal to the given position; callers never pass Nothing.
    /// </summary>
    private void ApplyBoundsBehavior(eBoundsBehavior behavior, Vector2 constraintPosition)
    {
        transform.position = constraintPosition;
    }

}
