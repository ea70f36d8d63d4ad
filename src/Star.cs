/*
 * A collectible that homes in on the player and, once touched, sticks to the player, spins and
 * emits pooled challenge coins for AttachedTime seconds before destroying itself.
 */
using UnityEngine;
using UnityEngine.UI;


public class Star : MonoBehaviour
{

    
    public GameObject CoinSpawnNozzle;
    public GameObject CoinPrefab;
    public bool IsAttractedByMagnet;

    public float Speed;
    public float AttachedTime;

    private Player _player;
    private float _attachedTime;
    private bool _isAttached;
    private GameObject _coinPrefab;

    // Use this for initialization
    void Start()
    {
        _player = AnimalSpawnManager.PlayerPrefab.GetComponent<Player>();
        // Always ten units per second above the player's FixedSpeed, so the star closes in while
        // the player moves; Start also forces magnet attraction on, whatever the inspector held.
        Speed = _player.FixedSpeed + 10;
        IsAttractedByMagnet = true;
        _attachedTime = AttachedTime;
        _isAttached = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (IsAttractedByMagnet)
        {
            // MoveTowards never overshoots and stops at the player's position.
            transform.position = Vector3.MoveTowards(transform.position, _player.transform.position, Time.deltaTime * Speed);
        }

        // Each attached frame turns the star by Mathf.Lerp(0, 360, deltaTime), which is 360 *
        // deltaTime degrees because Lerp clamps its factor; for example, 7.2 degrees at 0.02
        // seconds.
        if (_isAttached)
        {
            // One pooled coin is taken each frame while attached; no coin comes out while the
            // pool is empty, but the timer still runs.
            transform.Rotate(new Vector3(transform.rotation.x, transform.rotation.y, Mathf.Lerp(0, 360, 1f * Time.deltaTime)));
            GameObject coin = PoolManager.Instance.GetPooledObject(PoolManager.ePoolType.CHALLENGE_COMPLETE_COINS);
            if (coin != null)
            {
                coin.transform.position = CoinSpawnNozzle.transform.position;
                coin.transform.rotation = CoinSpawnNozzle.transform.rotation;
                coin.SetActive(true);
            }
        }

        // Counts down from AttachedTime, and at zero or below the star is destroyed, so an
        // AttachedTime of 2 gives about two seconds of coins.
        if (_isAttached)
        {
            _attachedTime -= Time.deltaTime;

            if (_attachedTime <= 0.0f)
            {
                _isAttached = false;
                _attachedTime = AttachedTime;
                DestroyStar();
            }
        }
    }

    public void OnTriggerEnter2D(Collider2D other)
    {
        if (other.GetComponent<Player>() == null)
            return;
        // Parenting to the player makes the star follow it from then on; a second trigger contact
        // only sets the same parent and flag again.
        transform.parent = other.GetComponent<Player>().gameObject.transform;
        _isAttached = true;
    }

    public void DestroyStar()
    {
        Destroy(gameObject);
    }
}
