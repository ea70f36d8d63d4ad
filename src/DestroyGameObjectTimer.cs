/*
 * Destroys its game object after a countdown whose length is chosen once in Start from the
 * player's FixedSpeed, so faster players get shorter lifetimes.
 */
using UnityEngine;

public class DestroyGameObjectTimer : MonoBehaviour
{
    public float DestroyTime;
    protected Player _player;
    private float _destroyTime;
    // Use this for initialization
    public void Start()
    {
        _destroyTime = DestroyTime;
        _player = AnimalSpawnManager.PlayerPrefab.GetComponent<Player>();

        // Bands are checked in ascending order and the first one the speed is under wins, so
        // FixedSpeed 45 fails <20, <30 and <40 and gets 20 seconds; at 90 or above no band matches
        // and the inspector DestroyTime is kept.
        if (_player.FixedSpeed < 20)
        {
            _destroyTime = 35f;
        }
        else if (_player.FixedSpeed < 30)
        {
            _destroyTime = 30f;
        }
        else if (_player.FixedSpeed < 40)
        {
            _destroyTime = 25f;
        }
        else if (_player.FixedSpeed < 50)
        {
            _destroyTime = 20f;
        }
        else if (_player.FixedSpeed < 60)
        {
            _destroyTime = 20f;
        }
        else if (_player.FixedSpeed < 70)
        {
            _destroyTime = 15f;
        }
        else if (_player.FixedSpeed < 80)
        {
            _destroyTime = 15f;
        }
        else if (_player.FixedSpeed < 90)
        {
            _destroyTime = 10f;
        }
    }

    // Update is called once per frame
    public void Update()
    {
        _destroyTime -= Time.deltaTime;
        if (_destroyTime <= 0)
        {
            Destroy(this.gameObject);
        }
    }
}
