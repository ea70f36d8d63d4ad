/*
 * A pickup that awards points when the player touches it and, while magnet attraction is on, moves
 * toward the player each frame. Collected coins are deactivated rather than destroyed so that they
 * can be reused.
 */
using UnityEngine;

public class Coin : MonoBehaviour
{
	public int PointsToAdd = 1;
	public GameObject Effect;
	public AudioClip HitCoinSound;
    public bool IsAttractedByMagnet;

    public float Speed;
    private Player _player;

    void Start()
    {
		_player = AnimalSpawnManager.PlayerPrefab.GetComponent<Player> ();
        IsAttractedByMagnet = false;
    }

	void Update()
    {
        if (IsAttractedByMagnet == true)
        {
			// MoveTowards never overshoots, so with Speed 5 the coin covers at most 5 units per
			// second and stops on the player's position.
			transform.position = Vector3.MoveTowards(this.transform.position , _player.transform.position, Time.deltaTime * Speed);
        }
    }
	
	public void OnTriggerEnter2D (Collider2D other)
	{
	    Player player = other.GetComponent<Player>();
		
		if (player == null)
		{
			return;
		}
		if (GameAudioManager.Instance.GetGameSoundValue() == (int)GameAudioManager.eSoundValue.SoundEffectOn)
		{
			if (HitCoinSound != null)
			{
		   		AudioSource.PlayClipAtPoint(HitCoinSound, this.transform.position);
			}
		}
		GameManager.Instance.AddPoints(PointsToAdd, this.transform);

		DestroyCoin ();
	}

	public void DestroyCoin()
	{
		// Clears magnet attraction first so that a reused coin does not resume flying toward the
		// player.
		ResetCoin ();
		this.gameObject.SetActive (false);
	}

    public void SetAttractionToMagnet(bool attract)
    {
        IsAttractedByMagnet = attract;
    }
    
    public void ResetCoin()
    {
        IsAttractedByMagnet = false;
    }
}
