/*
 * When a CameraBound collider enters this trigger, lays out a horizontal row of up to five pooled
 * coins. The row sits at the height of one of three lane markers and starts at this object's
 * position.
 */
using UnityEngine;

public class CoinSpawnManager : MonoBehaviour 
{
	public GameObject CoinPrefab;
	
	public GameObject TopRowMidPoint;
	public GameObject MidRowMidPoint;
	public GameObject BottomRowMidPoint;

	public float CoinsOffset;

	private BoxCollider2D _collider;
	private BoxCollider2D _camBounds;

	private GameObject _coinPrefab;
	private float _coinYpos;

	public void Start() 
	{
		_collider = GetComponent<BoxCollider2D>();
	}
	
	public void OnTriggerEnter2D(Collider2D other)
	{
		CameraBound camBound = other.GetComponent<CameraBound>();
		if (camBound == null)
		{
			return;
		}
		SpawnCoins();
	}

	
	public void SpawnCoins()
	{
		Vector3 pos		     = transform.position;
		// Integer Random.Range excludes 5, so this yields 1 to 4; a 4 spawns nothing, so each
		// trigger has a one-in-four chance of giving no coins.
		int coinRow = Random.Range (1, 5);
		
		if (coinRow == 1)
		{
			_coinYpos = TopRowMidPoint.transform.position.y;
		}
		else if (coinRow == 2)
		{
			_coinYpos = MidRowMidPoint.transform.position.y;
		}
		else if (coinRow == 3)
		{
			_coinYpos = BottomRowMidPoint.transform.position.y;
		}
		else 
		return;

		pos.y = _coinYpos;

		// Coins step right by CoinsOffset; for example, from x 10 with offset 1.5 they land at 10,
		// 11.5, 13, 14.5 and 16. An empty pool ends the row early.
		for (int i = 0; i < 5; i++) 
		{
			var coin = PoolManager.Instance.GetPooledObject (PoolManager.ePoolType.LEVEL_COINS);
			if (coin == null)
			{
				return;
			}
			coin.transform.position = pos;
			coin.transform.rotation = transform.rotation;
			coin.SetActive(true);

			pos.x += CoinsOffset;
		}
	}
}
