/*
 * Plays level music as a start track followed by an endless cycle of secondary tracks, but only
 * while the game sound setting is on. Update notices when the source has stopped and plays the
 * next secondary clip, wrapping the index to 0. SetMainTrack and PauseTrack set a flag that halts
 * this auto-advance. SetAudioSourceVolume applies a temporary volume that Update restores, after a
 * countdown, to the volume captured in Start.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour {

    //---------------------------------
    //	public data member
    //---------------------------------
    //Sound
    public AudioClip MainTrackStart = null;
    public AudioClip[] MainTrackSecondary;
    //Level
    public AudioSource LevelAudioSource = null;
    //---------------------------------
    //	private data member
    //---------------------------------
    private bool _levelMusicStopped = false;
    /// <summary>
    /// Index of the next secondary clip; after a clip is played it points one past that clip.
    /// </summary>
    private int _audioClipIndex;
    private float _timeInSecLowVolume;
    private float _volume;
    private bool _isVolumeDown;
    //---------------------------------
    //	Enum
    //---------------------------------
    public enum eGameTracks
    {
        MainTrackStart,
        MainTrackSecondary,
    }

    /// <summary>
    /// Assigned in Start, so it is null for anything that reads it before this component starts.
    /// </summary>
    public static AudioManager Instance
    {
        get;
        private set;
    }

    // Use this for initialization
    public void Start ()
    {
        this._audioClipIndex = 0;
        // Baseline volume that every temporary volume drop returns to.
        this._volume = this.LevelAudioSource.volume;
        this._isVolumeDown = false;

		Instance = this;
    }

    public void RestartMainTrackSequence(eGameTracks track, bool loop)
    {
        if (GameAudioManager.Instance.GetGameSoundValue() == (int)GameAudioManager.eSoundValue.SoundEffectOn)
        {
            if (track == eGameTracks.MainTrackStart)
            {
                LevelAudioSource.clip = MainTrackStart;
            }
            else if (track == eGameTracks.MainTrackSecondary)
            {

                // Because the index sits one past the clip last played, index 2 replays
                // MainTrackSecondary[1], the current one; index 0 falls back to the first clip.
                if (_audioClipIndex > 0)
                {
                    LevelAudioSource.clip = MainTrackSecondary[_audioClipIndex - 1];
                }
                else
                {
                    LevelAudioSource.clip = MainTrackSecondary[0];
                }
            }

            LevelAudioSource.Play();
            // Loop is set after Play, on the source that is already playing.
            LevelAudioSource.loop = loop;
        }
    }
    // Update is called once per frame
    public void Update () {

        if (GameAudioManager.Instance.GetGameSoundValue() == (int)GameAudioManager.eSoundValue.SoundEffectOn)
        {

            if (this._levelMusicStopped)
                return;
            // Handles the start track finishing; the next check handles any clip finishing, so
            // secondary tracks follow one another.
            if (!LevelAudioSource.isPlaying && LevelAudioSource.clip == this.MainTrackStart)
            {
                if (this._audioClipIndex >= MainTrackSecondary.Length)
                {
                    // For example, with 3 secondary clips an index of 3 wraps to 0, clip 0 plays,
                    // and the index becomes 1.
                    this._audioClipIndex = 0;
                }
                LevelAudioSource.clip = this.MainTrackSecondary[this._audioClipIndex];
                this._audioClipIndex++;
                LevelAudioSource.Play();
            }
            if (!LevelAudioSource.isPlaying)
            {
                if (this._audioClipIndex >= MainTrackSecondary.Length)
                {
                    this._audioClipIndex = 0;
                }
                LevelAudioSource.clip = this.MainTrackSecondary[this._audioClipIndex];
                this._audioClipIndex++;
                LevelAudioSource.Play();
            }

            if (this._isVolumeDown)
            {
                // The countdown runs only while sound is on and the music flag is clear, because
                // earlier returns skip it.
                this._timeInSecLowVolume -= Time.deltaTime;
                if (this._timeInSecLowVolume <= 0)
                {
                    this.LevelAudioSource.volume = this._volume;
                    this._isVolumeDown = false;
                }
            }
        }
    }
    //---------------------------------
    //	Set the Level Music
    //---------------------------------
    public void SetMainTrack(bool activate)
    {
        if (!activate)
        {
            if (LevelAudioSource.isPlaying)
            {
                LevelAudioSource.Stop();
                // The flag is set only when something was playing; stopping a silent source leaves
                // the flag unchanged.
                this._levelMusicStopped = true;
            }
        }
        else
        {
            if (!LevelAudioSource.isPlaying)
            {
                LevelAudioSource.Play();
                this._levelMusicStopped = false;
            }
        }
    }

    public void PauseTrack(bool pause)
    {
        if (pause)
        {
            this.LevelAudioSource.Pause();
            this._levelMusicStopped = true;
        }
        else
        {
            this.LevelAudioSource.UnPause();
            this._levelMusicStopped = false;
        }
    }
    //--------------------------------------
    //	Set the Volume to low for a time
    //--------------------------------------
    public void SetAudioSourceVolume(float volume, float timeInSec)
    {
        // The lowered volume holds until Update counts timeInSec down to zero.
        this.LevelAudioSource.volume = volume;
        this._timeInSecLowVolume = timeInSec;
        this._isVolumeDown = true;
    }
}
