/*
 * Mutes the game-over scene's audio source at start unless the game sound value equals the
 * sound-effects-on setting.
 */
using UnityEngine;
public class GameOverMenuAudioController : MonoBehaviour
{
	public AudioSource GameOverSceneAudioSource;
	
	private void Start()
	{
        if (GameAudioManager.Instance.GetGameSoundValue() == (int)GameAudioManager.eSoundValue.SoundEffectOn)
        {
            GameOverSceneAudioSource.mute = false;
        }
        else
        {
            GameOverSceneAudioSource.mute = true;
        }
	}
}
