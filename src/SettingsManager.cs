/*
 * Holds the player's settings as four int flags and counters, mirrored to PlayerPrefs through
 * PlayerPreffManager. Awake zeroes them, LoadSettings and SaveSettings copy all four between
 * memory and storage, and ResetSettings writes zeros to storage only. PlayerPreffManager.Instance
 * must already be set before any of these three is called.
 */
using UnityEngine;

public class SettingsManager : MonoBehaviour
{

    public struct PlayerSetting
    {
        public int IsAudioDisabled;
        public int SkipStartAnimation;
        public int ChallengesCompletedCount;
        public int AllChallengesCompleted;

        public PlayerSetting(int isAudioDisabled, int skipStartAnimation, int challengesCompletedCount, int allChallengesCompleted)
        {
            this.IsAudioDisabled = isAudioDisabled;
            this.SkipStartAnimation = skipStartAnimation;
            this.ChallengesCompletedCount = challengesCompletedCount;
            this.AllChallengesCompleted = allChallengesCompleted;
        }

    }
    /// <summary>
    /// A public field of struct type, so callers such as LoadSettings can assign its members in
    /// place.
    /// </summary>
    public PlayerSetting Settings;

    public void Awake()
    {
        Instance = this;

        Settings = new PlayerSetting(0, 0, 0, 0);
    }

    // Use this for initialization
    public void Start()
    {

    }

    public void LoadSettings()
    {
        // Storage keys differ from member names: IsAudioDisabled uses "AudioStatusDisabled" and
        // SkipStartAnimation uses "StartAnimationStatus".
        Settings.IsAudioDisabled = PlayerPreffManager.Instance.LoadInt("AudioStatusDisabled");
        Settings.SkipStartAnimation = PlayerPreffManager.Instance.LoadInt("StartAnimationStatus");
        Settings.ChallengesCompletedCount = PlayerPreffManager.Instance.LoadInt("ChallengesCompletedCount");
        Settings.AllChallengesCompleted = PlayerPreffManager.Instance.LoadInt("AllChallengesCompleted");
    }

    public void SaveSettings()
    {
        PlayerPreffManager.Instance.SaveInt("AudioStatusDisabled", Settings.IsAudioDisabled);
        PlayerPreffManager.Instance.SaveInt("StartAnimationStatus", Settings.SkipStartAnimation);
        PlayerPreffManager.Instance.SaveInt("ChallengesCompletedCount", Settings.ChallengesCompletedCount);
        PlayerPreffManager.Instance.SaveInt("AllChallengesCompleted", Settings.AllChallengesCompleted);
    }

    public void ResetSettings()
    {
        // Settings in memory stays unchanged; a later LoadSettings is what brings the zeros back
        // in.
        PlayerPreffManager.Instance.SaveInt("AudioStatusDisabled", 0);
        PlayerPreffManager.Instance.SaveInt("StartAnimationStatus", 0);
        PlayerPreffManager.Instance.SaveInt("ChallengesCompletedCount", 0);
        PlayerPreffManager.Instance.SaveInt("AllChallengesCompleted", 0);
    }

    public static SettingsManager Instance
    {
        get;
        private set;
    }

}
