using UnityEngine;

/// <summary>
/// Lasso projectile. It flies out along Direction and turns back to the fire location on any hit or
/// once it is too far away. It is destroyed after it arrives, and every frame it redraws a rope of
/// pooled trail units back to the player.
/// </summary>
public class RopeProjectile : Projectile
{
	public Vector3 StartPoint;
	public Vector3 EndPoint;
	public bool IsHit;
	public bool IsMiss;
	public float CurrentRopeLength;
	public GameObject RopeLoopGameobject;
	public GameObject RopeTrailGameobject;
	public LayerMask RopeTrailLayerMask;
	public SortingLayer RopeTrailSortingLayer;
	public int RopeTrailSortingNumber;
	public int RopeTrailUnitCount;
	public float RopeTrailSingleUnitWidth;
	public float RopeTrailSingleUnitHeight;

	//Animal capture textures.
	public Sprite SheepCaptured, IbexCaptured, GazelleCaptured;

	private Transform _projectileSpawner;
	private bool _returnToOrigin;
	private bool _returned;
	private SpriteRenderer _ropeLoopRenderer;
	private Rope _weaponRope;
	//Record the player distance.
	private float _distanceFromPlayer;

	private GameObject _ropeTrailOrigin;
	private GameObject _lastTrailUnit;
	private SpriteRenderer _trailunitrenderer;
	private GameObject[] TrailUnitsArray;
	private Vector3[] _pointsArray;
	
	public void Start()
	{
		// Reads the static fire location, so a weapon's Start must already have set it.
		_projectileSpawner = Weapon.ProjectileFireLocation;
		_ropeLoopRenderer = RopeLoopGameobject.GetComponent<SpriteRenderer> ();
		_weaponRope = GameObject.FindWithTag("WeaponRope").GetComponent<Rope> ();

		Transform[] children = GetComponentsInChildren<Transform>(true);
		foreach(var child in children)
		{
			if(child.gameObject.name == "TrailOrigin")
			{
				_ropeTrailOrigin = child.gameObject;
			}
		}
		// This pooled unit is taken to measure the trail sprite. If the pool is empty, Start
		// returns early and the unit sizes stay at their inspector values.
		_lastTrailUnit = PoolManager.Instance.GetPooledObject(PoolManager.ePoolType.ROPE_TRAIL_BASIC);
		if (_lastTrailUnit == null)
			return;
		
		_lastTrailUnit.transform.position = _projectileSpawner.transform.position;
		_lastTrailUnit.transform.rotation = _projectileSpawner.transform.rotation;
		_lastTrailUnit.SetActive (true);

		Transform[] trailChildren = _lastTrailUnit.GetComponentsInChildren<Transform>(true);
		foreach(var childTrail in trailChildren)
		{
			if(childTrail.gameObject.name == "RopeTrailTexture")
			{
				_trailunitrenderer = childTrail.gameObject.GetComponent<SpriteRenderer> ();
			}
		}

		// Sizes come from the sprite's world bounds and set the spacing of every trail point.
		RopeTrailSingleUnitWidth = _trailunitrenderer.bounds.size.x;
		RopeTrailSingleUnitHeight = _trailunitrenderer.bounds.size.y;
		StartPoint = _ropeTrailOrigin.transform.position;
		EndPoint = _projectileSpawner.transform.position;
		RopeTrailUnitCount = 0;
		_distanceFromPlayer = 0;
		RopeTrailUnitCount = PoolManager.Instance.PoolInfoArray [0].PooledAmount - 1;
	}
	public void Update()
	{
		// Checked first, so on the frame after arrival the projectile is removed instead of moving
		// again.
		if (_returned)
		{
			DestroyProjectile ();
			DestroyTrail ();
			_returned = false;
			return;
		}

		//Set up the return position if the distance of the player and the projectile is too high.
		if (_distanceFromPlayer >= MaxDistanceToLive) 
		{
			ReturnToOriginProjectile (true);
		}
		//Start moving the projectile to the player if it is initiated.
		if (!_returned && _returnToOrigin)
		{
			// Returns at twice Speed. A squared distance of 0.0001 means within 0.01 units.
			transform.position = Vector3.MoveTowards(transform.position, _projectileSpawner.transform.position, Time.deltaTime * Speed * 2);
			float distance = (_projectileSpawner.transform.position - transform.position).sqrMagnitude;

			if (distance <= 0.0001f)
				_returned = true;
		}
		//Update the projectile position only if it was not initiated to be returned. 
		if (!_returnToOrigin) 
			transform.Translate (Direction * ((Mathf.Abs (InitialVelocity.x) + Speed) * Time.deltaTime));

		//Update the distance between player and projectile.
		Vector3 distanceFromPlayer = _projectileSpawner.transform.position - transform.position;
		_distanceFromPlayer = Mathf.Abs (distanceFromPlayer.x);

		//Update the rope between player and projectile.
		UpdateRopeTrail ();
	}
	/// <summary>
	/// The collider is turned off so the returning loop cannot hit anything else.
	/// </summary>
	protected override void OnCollideOther (Collider2D other)
	{
		ReturnToOriginProjectile (true);
		Collider2D col = GetComponent<Collider2D> ();
		col.enabled = false; 
	}
	protected override void OnCollideCapture (Collider2D other, ICaptureable capture)
	{
		// The captured animal picks the loop sprite. Other animals keep the current sprite, but
		// the loop still grows.
		AnimalName = capture.Capture (gameObject);
		ChangeRopeLoopTexture (AnimalName);
		ScaleRopeLoopGameobject ();
		InitiateLoopReturn ();
	}
	protected override void OnCollideGiveDamage (Collider2D other, IGiveDamageOnCollision giveDamage)
	{
		giveDamage.GiveDamage (gameObject);
		InitiateLoopReturn ();
	}
	/// <summary>
	/// Only increases loop gameobject scale.
	/// </summary>
	private void ScaleRopeLoopGameobject()
	{
		// Additive, so each call adds 1 per axis; for example, scale 1 becomes 2.
		RopeLoopGameobject.transform.localScale += new Vector3 (1, 1, 1);
	}
	/// <summary>
	/// Shows the captured animal on the rope loop.
	/// </summary>
	private void ChangeRopeLoopTexture(Animal.eAnimalName animalName)
	{
		switch (animalName) 
		{
		case Animal.eAnimalName.Sheep:
			_ropeLoopRenderer.sprite = SheepCaptured;
			break;
		case Animal.eAnimalName.Ibex:
			_ropeLoopRenderer.sprite = IbexCaptured;
			break;
		case Animal.eAnimalName.Gazelle:
			_ropeLoopRenderer.sprite = GazelleCaptured;
			break;
		}
	}
	private void DestroyProjectile()
	{
		// Unity destroys the object at the end of the frame, so the rope notification below still
		// runs.
		Destroy (gameObject);
		if (_weaponRope) 
			_weaponRope.ProjectileDestroyed (true);
	}
	/// <summary>
	/// Return to the player and then die.
	/// </summary>
	private void InitiateLoopReturn()
	{
		ReturnToOriginProjectile (true);
		Collider2D col = GetComponent<Collider2D> ();
		col.enabled = false;
	}
	private void ReturnToOriginProjectile(bool returnToOrigin)
	{
		_returnToOrigin = returnToOrigin;	
	}
	public void UpdateRopeTrail()
	{
		//We should destroy all the rope trail units so we don't have to change any of their properties (transforms, OBB components or any other dynamic component)
		DestroyTrail ();

		StartPoint = _ropeTrailOrigin.transform.position;
		EndPoint = _projectileSpawner.transform.position;
		// For example, a distance of 5.2 with a unit width of 0.5 gives ceil(10.4) = 11 units. A
		// distance of 0 gives no units.
		RopeTrailUnitCount = Mathf.CeilToInt (_distanceFromPlayer / RopeTrailSingleUnitWidth);
		_pointsArray = new Vector3[RopeTrailUnitCount];
		GetPathPointsFromProjectileToPlayer (_pointsArray);

		for(int i=0; i<_pointsArray.Length; i++)
		{
			GameObject trailunit = PoolManager.Instance.GetPooledObject(PoolManager.ePoolType.ROPE_TRAIL_BASIC);

			// If the pool runs dry, the rope is drawn with fewer units.
			if (trailunit == null)
				break;
			
			trailunit.transform.position = _pointsArray[i];
			trailunit.transform.rotation = _projectileSpawner.transform.rotation;
			trailunit.SetActive (true);
		}
	}
	/// <summary>
	/// Destroys the trail by removing all its instances from the scene.
	/// </summary>
	public void DestroyTrail()
	{
		// The measuring unit, if the pool had one, is always hidden. The pool-wide disable is
		// skipped while the unit count is 0.
		if (_lastTrailUnit)
			_lastTrailUnit.SetActive (false);
		if (RopeTrailUnitCount == 0)
			return;

		PoolManager.Instance.DisablePoolObjects (PoolManager.ePoolType.ROPE_TRAIL_BASIC);
	}
	/// <summary>
	/// Fills the array with the path points from projectile to player.
	/// </summary>
	public void GetPathPointsFromProjectileToPlayer(Vector3[] pointsArray)
	{
		float X1 = StartPoint.x;
		float Y1 = StartPoint.y;

		float YH = RopeTrailSingleUnitHeight;
		float VerticalDelta = 0;
		float HorizontalDelta = 0;
		bool LeftToRight = false;
		bool BottomToTop = false;

		// LeftToRight true makes x decrease per step; it is set when EndPoint is not to the right.
		if (EndPoint.x > StartPoint.x) 
		{
			HorizontalDelta = EndPoint.x - StartPoint.x;
			LeftToRight = false; 
		}
		else
		{
			HorizontalDelta = StartPoint.x - EndPoint.x  ;
			LeftToRight = true;
		}

		// When the y values are equal, VerticalDelta stays 0, so YH is 0 and the rope is flat.
		if (EndPoint.y > StartPoint.y) 
		{
			VerticalDelta = EndPoint.y - StartPoint.y ;
			BottomToTop = false;
		}

		if (StartPoint.y > EndPoint.y) 
		{
			VerticalDelta = StartPoint.y - EndPoint.y ;
			BottomToTop = true;
		}

		// For example, unit height 0.2, vertical 1 and horizontal 4 give YH = 0.05 per step.
		YH = RopeTrailSingleUnitHeight * VerticalDelta  / HorizontalDelta;

		for (int i = 0; i< pointsArray.Length; i++) 
		{
			pointsArray[i].x = _projectileSpawner.transform.position.x;
			pointsArray[i].y = _projectileSpawner.transform.position.y;
			pointsArray[i].z = _projectileSpawner.transform.position.z;


			if (LeftToRight) 
				X1 -= RopeTrailSingleUnitWidth ;
			else
				X1 += RopeTrailSingleUnitWidth ;
			
			pointsArray [i].x = X1;

			if (BottomToTop) 
				Y1 -= YH ;
			else
				Y1 +=  YH;
			
			pointsArray [i].y = Y1;
			// Depth always comes from StartPoint.
			pointsArray [i].z = StartPoint.z;
		}
	}
}
