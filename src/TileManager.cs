/*
 * Keeps a front-removed queue of TileInfo records built from tiles' child transforms, with
 * TileCount tracked beside it, plus a batch of tile objects waiting to be destroyed. Queued
 * objects are destroyed together on the next DeleteTileGameObjects call, which also clears the
 * batch.
 */
using UnityEngine;
using System.Collections.Generic;

public class TileManager : MonoBehaviour 
{
	public static TileManager Instance { get; private set;}

	public GameObject[] StartupTiles;

	public List<TileInfo> TileList;
	public List<GameObject> TilesToRemove;
	public bool RemoveTile;
	public int TileCount;

	void Start () 
	{
		Instance = this;
		TileList = new List<TileInfo>();
		RemoveTile = false;
	}

	public void AddStartupTiles()
	{
		for (int i = 0; i < StartupTiles.Length; i++) 
		{
			AddTileToList(StartupTiles[i]);
		}
	}

	public void AddTileToList(GameObject tile)
	{
		if (!tile)
		{
			return;
		}

		Transform[] ts = tile.transform.GetComponentsInChildren<Transform>(true);
		TileInfo newTileToAdd = new TileInfo(ts);

		TileList.Add(newTileToAdd);
		TileCount++;
	}

	public void RemoveTileFromList()
	{
		// Drops the oldest record; on an empty list this throws.
		TileList.RemoveAt(0);
		TileCount--;
	}

	public void AddTileToListToBeRemoved(GameObject tileGameObject)
	{
		TilesToRemove.Add(tileGameObject);
		RemoveTile = true;
	}

	public bool DeleteTileGameObjects()
	{
		if (RemoveTile)
		{
			for (int i = 0; i < TilesToRemove.Count; i++) 
			{
				Destroy(TilesToRemove[i]);
			}

			TilesToRemove.Clear();
			
			RemoveTile = false;
		}

		// Always false here, because the flag is either already false or was just reset above.
		return RemoveTile;
	}

	public void ClearTileList()
	{
		if(TileList.Count > 0)
		{
			TileList.Clear();
			TileCount = 0;
		}
	}

	public class TileInfo
	{
		public string TileName;
		public Transform[] Background = new Transform[2];
		public TileInfo(Transform[] ts)
		{
			foreach (Transform t in ts) 
			{
				// A later matching child overwrites an earlier one, and a slot with no matching
				// child stays null.
				if(t.name == "obj2")
				{
					Background[0] = t;
					TileName = t.parent.name;
				}
				else if (t.name == "obj5_front")
				{
					Background[1] = t;
				}
			}
		}
	}
}
