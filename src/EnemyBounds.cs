/*
 * Each frame, sets the object's y to TopPadding below the top of the Bounds collider, keeping its
 * x. It then clamps the object inside Bounds on each side whose behavior is not Nothing, using
 * half its own scaled collider size as the margin. The checks run above, below, left, right, each
 * reading the position left by the earlier ones.
 */
using UnityEngine;

public class EnemyBounds : MonoBehaviour
{
    public enum eBoundsBehavior
    {
        Nothing,
        Contrain
    }

    public BoxCollider2D Bounds;
    public EnemyBounds.eBoundsBehavior Above;
    public EnemyBounds.eBoundsBehavior Below;
    public EnemyBounds.eBoundsBehavior Left;
    public EnemyBounds.eBoundsBehavior Right;
    public float TopPadding = 5f;

    private BoxCollider2D _boxCollider;
    private Vector2 _startPos;
    private Vector2 _colliderSize;

    // Use this for initialization
    public void Start()
    {
        _boxCollider = GetComponent<BoxCollider2D>();
        _colliderSize = new Vector2(0, 0);
    }

    // Update is called once per frame
    public void Update()
    {
        _startPos.x = this.transform.position.x;
        // The y is reset every frame, so vertical movement made elsewhere is overwritten; with a
        // max.y of 10 and a TopPadding of 5, the centre sits at y 5.
        _startPos.y = Bounds.bounds.max.y - TopPadding;
        transform.position = _startPos;

        // These are half-extents in world units, and Abs keeps a flipped scale from giving a
        // negative size: a size of 2 at scale -3 gives a half-width of 3.
        _colliderSize.x = _boxCollider.size.x * Mathf.Abs(transform.localScale.x);
        _colliderSize.y = _boxCollider.size.y * Mathf.Abs(transform.localScale.y);
        _colliderSize /= 2f;

        if (Above != EnemyBounds.eBoundsBehavior.Nothing)
        {
            if (transform.position.y + _colliderSize.y > Bounds.bounds.max.y)
            {
                ApplyBoundsBehavior(Above, new Vector2(transform.position.x, Bounds.bounds.max.y - _colliderSize.y));
            }
        }

        if (Below != EnemyBounds.eBoundsBehavior.Nothing)
        {
            if (transform.position.y - _colliderSize.y < Bounds.bounds.min.y )
            {
                ApplyBoundsBehavior(Below, new Vector2(transform.position.x, Bounds.bounds.min.y + _colliderSize.y));
            }
        }

        if (Left != EnemyBounds.eBoundsBehavior.Nothing)
        {
            if (transform.position.x - _colliderSize.x < Bounds.bounds.min.x)
            {
                ApplyBoundsBehavior(Left, new Vector2(Bounds.bounds.min.x + _colliderSize.x, transform.position.y));
            }
        }

        if (Right != EnemyBounds.eBoundsBehavior.Nothing)
        {
            if (transform.position.x + _colliderSize.x > Bounds.bounds.max.x)
            {
                ApplyBoundsBehavior(Right, new Vector2(Bounds.bounds.max.x - _colliderSize.x, transform.position.y));
            }
        }
    }

    /// <summary>
    /// For any non-Nothing value, currently only Contrain, the object moves to the clamped position
    /// passed in.
    /// </summary>
    private void ApplyBoundsBehavior(EnemyBounds.eBoundsBehavior behavior, Vector2 constraintPosition){
        transform.position = constraintPosition;
    }
}
