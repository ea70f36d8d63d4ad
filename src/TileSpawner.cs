/*
 * Spawns one randomly chosen tile prefab at this object's position when a collider carrying
 * CameraBound enters its trigger, then disables its own collider so later entries no longer
 * trigger it.
 */
using UnityEngine;

public class TileSpawner : MonoBehaviour 
{
	public GameObject TileType1Prefab;
	public GameObject TileType2Prefab;
	public GameObject TileType3Prefab;

	private BoxCollider2D _collider;
	private BoxCollider2D _camBounds;
	
	private GameObject _tilePrefabRef;

	public void Start()
	{
		_collider = GetComponent<BoxCollider2D>();
	}

	public void OnTriggerEnter2D(Collider2D other)
	{
		if (other.GetComponent<CameraBound>() == null)
		{
			return;
		}

		SpawnNextTile();
		_collider.enabled = false;
	}

	public void SpawnNextTile()
	{
		// The integer overload excludes the upper bound, so the result is 1, 2 or 3 and the final
		// else is never reached.
		int newTile = Random.Range(1, 4);

		if (newTile == 1)
		{
			_tilePrefabRef = Instantiate(TileType1Prefab, transform.position, transform.rotation);
		}
		else if (newTile == 2)
		{
			_tilePrefabRef = Instantiate(TileType2Prefab, transform.position, transform.rotation);
		}
		else if (newTile == 3)
		{
			_tilePrefabRef = Instantiate(TileType3Prefab, transform.position, transform.rotation);
		}
		else
		{
			_tilePrefabRef = Instantiate(TileType1Prefab, transform.position, transform.rotation);
		}
	}
}
