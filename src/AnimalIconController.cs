/*
 * Tracks one lion and one coyote ahead of this object and shows an indicator icon for each. Every
 * frame it casts a column of rightward rays, starting half the orthographic view width to the
 * right of this object and filtered by each animal's layer mask. The first matching animal found
 * while none is tracked gets an indicator prefab. That indicator is then eased toward a fixed x
 * and the animal's y, and is told the remaining x distance. Update computes the ray origin first,
 * then casts, then positions, then destroys; lion and coyote use separate but parallel fields.
 */
using UnityEngine;

public class AnimalIconController : MonoBehaviour
{
    public LayerMask LionLayerMask;
    public LayerMask CoyoteLayerMask;

    /// <summary>
    /// Length of every ray; also sets how far right an animal may go, through _rayendwidth, before
    /// its icon is dropped.
    /// </summary>
    public float RayDistance = 0.0f;
    public int TotalHorizontalRaysLion;
    public int TotalHorizontalRaysCoyote;

    public float LionIndicationIconYOffset = 0.0f;
    public float CoyoteeIndicationIconYOffset = 0.0f;

    public GameObject IndicationLionPrefab;
    public GameObject IndicationCoyotePrefab;
    public float SpriteWidth = 0.0f;

    private Transform _transform;
    private Vector3 _localScale;
    private BoxCollider2D _boxCollider2DLion;

    private Vector3 _rayCastTopLeft;
    private Vector3 _rayCastBottomLeft;
    private Vector2 _rayVector = new Vector2(0.0f, 0.0f);
    private Vector3 _rayCastTopLeftTemp = new Vector3(0.0f, 0.0f, 0.0f);
    private Vector3 _rayCastBottomLeftTemp = new Vector3(0.0f, 0.0f, 0.0f);

    private float _verticalDistanceBetweenRaysLion = 0.0f;
    private float _verticalDistanceBetweenRaysCoyote = 0.0f;

    private GameObject _indicationlionprefab;
    private GameObject _indicationCoyoteprefab;

    private Vector3 LionIconPosition;
    private Vector3 CoyoteIconPosition;

    private float _camWidth = 0.0f;
    private float _cammerascreenwidth = 0.0f;
    private float _rayendwidth = 0.0f;

    private Lion _animalLion;
    private Coyote _animalCoyote;
    private Camera _camera;

    #region MonoBehaviours

    // Use this for initialization
    public void Start()
    {
        _transform = transform;
        _localScale = transform.localScale;

        var height = _localScale.y;
        // Spacing that spreads the rays over the object's height and needs at least two rays. For
        // example, scale.y 4 with 5 rays gives spacing 1, so the rays sit at offsets -4, -3, -2,
        // -1 and 0 from this object's y.
        _verticalDistanceBetweenRaysLion = height / (TotalHorizontalRaysLion - 1);
        _verticalDistanceBetweenRaysCoyote = height / (TotalHorizontalRaysCoyote - 1);

        LionIconPosition = new Vector3(0.0f, 0.0f, 0.0f);
        CoyoteIconPosition = new Vector3(0.0f, 0.0f, 0.0f);

        //to work in all resolution ..
        _camera = GameObject.FindWithTag("MainCamera").GetComponent<Camera>();
        // orthographicSize is half the view height, so multiplying by the aspect ratio gives half
        // the view width in world units.
        _camWidth = _camera.orthographicSize * ((float)Screen.width / (float)Screen.height);
    }

    // Update is called once per frame
    public void Update()
    {
        //to work in all resolution ..
        CalcRayOrigin();
        // Casting reads _rayCastBottomLeft, so it must run after CalcRayOrigin. Destruction runs
        // last, so an icon created this frame is placed once before the drop checks run.
        CastHorizontalRaysLion();
        CastHorizontalRaysCoyote();

        UpdateIconPositionLion();
        UpdateIconPositionCoyote();

        DestroyIconLion();
        DestroyIconCoyote();
    }

    #endregion


    /// <summary>
    /// Drops the tracked lion once its x has fallen to or behind the icon's x, or has reached the
    /// end of the ray span.
    /// </summary>
    void DestroyIconLion()
    {
        if (_animalLion)
        {

            if (_animalLion.transform.position.x <= LionIconPosition.x)
		    {
                Destroy(_indicationlionprefab);
                _animalLion = null;
            }
            else if (_animalLion.transform.position.x >= _rayendwidth)
            {
                Destroy(_indicationlionprefab);
                _animalLion = null;
            }
        }
        // Unity's bool check on _animalLion is false for a destroyed Lion as well as a null one,
        // so an icon outliving its animal is removed here.
        if (_indicationlionprefab)
        {
            if (!_animalLion)
            {
                Destroy(_indicationlionprefab);
                _animalLion = null;
            }
        }
    }

    void DestroyIconCoyote()
    {
        if (_animalCoyote)
        {

            if (_animalCoyote.transform.position.x <= CoyoteIconPosition.x)
            {
                Destroy(_indicationCoyoteprefab);
                _animalCoyote = null;
            }
            else if (_animalCoyote.transform.position.x >= _rayendwidth)
            {
                Destroy(_indicationCoyoteprefab);
                _animalCoyote = null;
            }
        }
        if (_indicationCoyoteprefab)
        {
            if (!_animalCoyote)
            {
                Destroy(_indicationCoyoteprefab);
                _animalCoyote = null;
            }
        }
    }

    void UpdateIconPositionLion()
    {
        if (!_animalLion)
            return;

        if (_indicationlionprefab)
        {
            // to move FrontField  SpriteWidth
            float camWidth = _camera.orthographicSize * ((float)Screen.width / (float)Screen.height);
            // Lerp factor 2*deltaTime closes a share of the gap each frame; at 60 fps that is
            // about 3%, so the icon glides instead of snapping. The target x is half the view
            // width from this object, minus SpriteWidth.
            LionIconPosition.x = Mathf.Lerp(LionIconPosition.x, transform.position.x + camWidth - SpriteWidth, 2.0f * Time.deltaTime);
            LionIconPosition.y = Mathf.Lerp(LionIconPosition.y, _animalLion.transform.position.y - LionIndicationIconYOffset, 2.0f*Time.deltaTime);
            // Depth is copied directly rather than eased.
            LionIconPosition.z = _animalLion.transform.position.z;

            _indicationlionprefab.transform.position = LionIconPosition;
            var e = _indicationlionprefab.GetComponent<IndicationIconController>();
            // Distance stays positive while the lion is right of the icon; once it is zero or
            // less, DestroyIconLion removes the icon this same frame.
            e.IndicationBar.GetComponent<IndicationIconBarController>().SetDistance(_animalLion.transform.position.x - LionIconPosition.x);
            
        }
    }

    void UpdateIconPositionCoyote()
    {

        if (!_animalCoyote)
            return;

        if (_indicationCoyoteprefab)
        {
            // to move FrontField
            float camWidth = _camera.orthographicSize * ((float)Screen.width / (float)Screen.height);
            float x = 10.0f;
            // The coyote target uses the fixed offset x rather than SpriteWidth.
            CoyoteIconPosition.x = Mathf.Lerp(CoyoteIconPosition.x, transform.position.x + camWidth - x, 2.0f * Time.deltaTime);
            CoyoteIconPosition.y = Mathf.Lerp(CoyoteIconPosition.y, _animalCoyote.transform.position.y - CoyoteeIndicationIconYOffset, 2.0f * Time.deltaTime);
            CoyoteIconPosition.z = _animalCoyote.transform.position.z;

            _indicationCoyoteprefab.transform.position = CoyoteIconPosition;
            var e = _indicationCoyoteprefab.GetComponent<IndicationIconController>();
            // Same distance rule as the lion: the coyote icon is removed when this reaches zero or
            // less.
            e.IndicationBar.GetComponent<IndicationIconBarController>().SetDistance(_animalCoyote.transform.position.x - CoyoteIconPosition.x);
        }

    }

    /// <summary>
    /// Rays go from the bottom origin upward, one per spacing step. The scan ends at the first hit,
    /// or after creating an icon for a newly found lion.
    /// </summary>
    void CastHorizontalRaysLion()
    {
        var rayDistance = RayDistance;
        var rayDirction = Vector2.right;
        var rayStartPos = _rayCastBottomLeft;

        for (var i = 0; i < TotalHorizontalRaysLion; i++)
        {
            _rayVector.x = rayStartPos.x;
            _rayVector.y = rayStartPos.y + i * _verticalDistanceBetweenRaysLion;

            var hit = Physics2D.Raycast(_rayVector, rayDirction, rayDistance, LionLayerMask);
            // A miss just tries the next ray up.
            if (!hit)
                continue;

            // Hits are ignored when the ray length is shorter than this object's x scale.
            if (rayDistance < _localScale.x)
                break;
            // Only one lion is tracked at a time, so any hit while one is held ends the scan.
            if (_animalLion)
                break;

            _animalLion = hit.collider.gameObject.GetComponent<Lion>();

            // The hit object lacks a Lion component, so nothing is tracked and the scan stops.
            if (!_animalLion)
                break;

            CreateLionIcon();
        }
    }

    void CastHorizontalRaysCoyote()            
    {
        var rayDistance = RayDistance;
        var rayDirction = Vector2.right;
        var rayStartPos = _rayCastBottomLeft;

        for (var i = 0; i < TotalHorizontalRaysCoyote; i++)
        {
            _rayVector.x = rayStartPos.x;
            _rayVector.y = rayStartPos.y + i * _verticalDistanceBetweenRaysCoyote;

            var hit = Physics2D.Raycast(_rayVector, rayDirction, rayDistance, CoyoteLayerMask);
            if (!hit)
                continue;

            if (rayDistance < _localScale.x)
                break;
            if (_animalCoyote)
                break;

            _animalCoyote = hit.collider.gameObject.GetComponent<Coyote>();

            if (!_animalCoyote)
                break;

            CreateCoyoteIcon();
        }

    }

    /// <summary>
    /// Any of the three lanes creates the same icon; any other lane value leaves the lion tracked
    /// with no icon.
    /// </summary>
    void CreateLionIcon()
    {
        

        if (this._animalLion.CurrentLane == LevelManager.eThreeLane.TopLane)
        {
            CreateLionIndicationIcon(this._animalLion);
        }      
        else if (this._animalLion.CurrentLane == LevelManager.eThreeLane.MiddleLane)
        {
            CreateLionIndicationIcon(this._animalLion);
        }
        else if (this._animalLion.CurrentLane == LevelManager.eThreeLane.BottomLane)
        {
            CreateLionIndicationIcon(this._animalLion);
        }
    }

    void CreateCoyoteIcon()
    {
        if (this._animalCoyote.CurrentLane == LevelManager.eThreeLane.TopLane)
        {
            CreateCoyoteIndicationIcon(this._animalCoyote);
        }
        else if (this._animalCoyote.CurrentLane == LevelManager.eThreeLane.MiddleLane)
        {
            CreateCoyoteIndicationIcon(this._animalCoyote);
        }
        else if (this._animalCoyote.CurrentLane == LevelManager.eThreeLane.BottomLane)
        {
            CreateCoyoteIndicationIcon(this._animalCoyote);
        }
    }

    void CreateLionIndicationIcon(Lion animal)
    {
        _camWidth = _camera.orthographicSize * ((float)Screen.width / (float)Screen.height);
        LionIconPosition.y = animal.transform.position.y;
        LionIconPosition.z = animal.transform.position.z;
        // The icon spawns at the starting x of the ray column, at the animal's height, then eases
        // left toward its target in UpdateIconPositionLion.
        LionIconPosition.x = transform.position.x + _camWidth;
        //creater prefab
        _indicationlionprefab = Instantiate(IndicationLionPrefab, LionIconPosition, animal.transform.rotation);
    }

    void CreateCoyoteIndicationIcon(Coyote animal)
    {
        _camWidth = _camera.orthographicSize * ((float)Screen.width / (float)Screen.height);
        CoyoteIconPosition.y = animal.transform.position.y;
        CoyoteIconPosition.z = animal.transform.position.z;
        CoyoteIconPosition.x = transform.position.x + _camWidth;
        //creater prefab

        _indicationCoyoteprefab = Instantiate(IndicationCoyotePrefab, CoyoteIconPosition, animal.transform.rotation);
    }


    // calculate ray origin to match camera resoultion
    void CalcRayOrigin()
    {
        // Recomputed every frame so that changes in screen size or orthographic size move the ray
        // origin.
        _camWidth = _camera.orthographicSize * ((float)Screen.width / (float)Screen.height);
        _rayCastTopLeftTemp.x = _camWidth;
        _rayCastTopLeftTemp.y = _localScale.y;

        _rayCastBottomLeftTemp.x = _camWidth;
        _rayCastBottomLeftTemp.y = -_localScale.y;

        _rayCastTopLeft = _transform.position + new Vector3(_rayCastTopLeftTemp.x, _rayCastTopLeftTemp.y);
        // For example, position (0,0), half-width 8.9 and scale.y 4 give a bottom origin at
        // (8.9,-4) and a top origin at (8.9,4).
        _rayCastBottomLeft = _transform.position + new Vector3(_rayCastBottomLeftTemp.x, _rayCastBottomLeftTemp.y);

        // With RayDistance 5, the example above gives an end x of 13.9; animals at or beyond it
        // lose their icon.
        _rayendwidth = _rayCastTopLeft.x + RayDistance;

    }

}
