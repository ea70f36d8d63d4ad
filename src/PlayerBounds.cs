/*
 * Keeps the player inside the box collider of its current lane. Awake finds the three lane
 * colliders by tag, and Start caches the player's components. Update first pins the player's
 * height to the lane top, then, while the player is alive, clamps or kills on each side whose
 * behavior is not Nothing.
 */
using UnityEngine;

public class PlayerBounds : MonoBehaviour
{
    protected BoxCollider2D _topLaneBounds;
    protected BoxCollider2D _middleLaneBounds;
    protected BoxCollider2D _bottomLaneBounds;

    /// <summary>
    /// Contrain only moves the player back to the edge; Kill also calls LevelManager.KillPlayer
    /// before that move.
    /// </summary>
    public enum eBoundsBehavior { Nothing, Contrain, Kill }
    public eBoundsBehavior Above = eBoundsBehavior.Nothing;
    public eBoundsBehavior Below = eBoundsBehavior.Nothing;
    public eBoundsBehavior Left = eBoundsBehavior.Nothing;
    public eBoundsBehavior Right = eBoundsBehavior.Nothing;

    private Player _player;
    private BoxCollider2D _boxCollider;
    private BoxCollider2D _bounds;
    private Vector2 _startPos;
    private Vector2 _colliderSize;
    

    public void Awake()
    {
        GameObject topLaneObj = GameObject.FindWithTag("toplane");
        _topLaneBounds = topLaneObj.GetComponent<BoxCollider2D>();

        GameObject middleLaneObj = GameObject.FindWithTag("middlelane");
        _middleLaneBounds = middleLaneObj.GetComponent<BoxCollider2D>();

        GameObject bottomLaneObj = GameObject.FindWithTag("bottomlane");
        _bottomLaneBounds = bottomLaneObj.GetComponent<BoxCollider2D>();
    }

    public void Start()
    {
        this._player = GetComponent<Player>();
        this._boxCollider = GetComponent<BoxCollider2D>();

        _colliderSize = new Vector2(0, 0);
    }

    public void Update()
    {
        // A lane value other than the three listed keeps _bounds from the previous frame.
        if (_player.CurrentLane == LevelManager.eThreeLane.TopLane)
        {
            _bounds = _topLaneBounds;
        }
        else if (_player.CurrentLane == LevelManager.eThreeLane.MiddleLane)
        {
            _bounds = _middleLaneBounds;
        }
        else if (_player.CurrentLane == LevelManager.eThreeLane.BottomLane)
        {
            _bounds = _bottomLaneBounds;
        }
   
        // The vertical position is set every frame, even when dead, to TopPadding below the lane's
        // top edge; for example, a top at 4 with padding 1.5 puts the player at y = 2.5.
        _startPos.x = transform.position.x;
        _startPos.y = _bounds.bounds.max.y - _player.TopPadding;
        transform.position = _startPos;
        

        if(_player.IsDead)
            return;

	    // Gives half extents in world units: size (2, 4) with scale (-1.5, 1) gives (3, 4) and
	    // then (1.5, 2). Abs keeps a flipped sprite from yielding a negative extent.
	    _colliderSize.x = this._boxCollider.size.x * Mathf.Abs(this.transform.localScale.x);
	    _colliderSize.y = this._boxCollider.size.y * Mathf.Abs(this.transform.localScale.y);
	    _colliderSize = _colliderSize / 2; // Since the anchor is in the middle we can say that where is a hit from this object to the bounds it should be just half the distance

        // Only perform the calculations if the bounds behavior is applicaable
        if (Above != eBoundsBehavior.Nothing)
	    	if (this.transform.position.y + _colliderSize.y > _bounds.bounds.max.y) this.ApplyBoundsBehavior(Above, new Vector2(this.transform.position.x,  _bounds.bounds.max.y - (_colliderSize.y)));
        // Each side is tested on its own, so a box wider than the lane can be moved by both Left
        // and Right in the same frame, and the later move wins.
        if (Below != eBoundsBehavior.Nothing)
	    	if (this.transform.position.y - _colliderSize.y < _bounds.bounds.min.y) this.ApplyBoundsBehavior(Below, new Vector2(this.transform.position.x, _bounds.bounds.min.y + (_colliderSize.y )));
        if (Left != eBoundsBehavior.Nothing)
	    	if (this.transform.position.x - _colliderSize.x < _bounds.bounds.min.x)  this.ApplyBoundsBehavior(Left, new Vector2(_bounds.bounds.min.x + (_colliderSize.x) , this.transform.position.y ));
        if (Right != eBoundsBehavior.Nothing)
	    	if (this.transform.position.x + _colliderSize.x > _bounds.bounds.max.x)  this.ApplyBoundsBehavior(Right, new Vector2(_bounds.bounds.max.x - (_colliderSize.x) , this.transform.position.y));
    }

    private void ApplyBoundsBehavior(eBoundsBehavior behavior, Vector2 constraintPosition)
    {
        if (behavior == eBoundsBehavior.Kill)
        {
            LevelManager.Instance.KillPlayer();
        }
        this.transform.position = constraintPosition;
    }
}
