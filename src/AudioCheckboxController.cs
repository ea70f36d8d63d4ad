/*
 * Keeps a game-audio toggle in step with the stored audio-disabled flag. The flag is the inverse
 * of the toggle, so 0 shows it on. Toggling mutes or unmutes the startup scene's audio source at
 * once and updates the settings object, which is written to storage only when SaveSettings runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class AudioCheckboxController : MonoBehaviour
{
    public Toggle AudioToggle;

    private int _gameSoundDisabled;
    
    private void Start ()
    {
        _gameSoundDisabled = SettingsManager.Instance.Settings.IsAudioDisabled;
	    UpdateAudioCheckBoxStatus();
	}

    public void UpdateAudioCheckBoxStatus()
    {
        if (_gameSoundDisabled == 0)
        {
            AudioToggle.isOn = true;
        }
        else
        {
            AudioToggle.isOn = false;
        }
    }

    public void OnCheckBoxClickGameAudio()
    {
        if (AudioToggle.isOn)
        {
            GameAudioManager.Instance.StartupSceneAudioSource.mute = false;
            _gameSoundDisabled = 0;
        }
        else
        {
            GameAudioManager.Instance.StartupSceneAudioSource.mute = true;
            _gameSoundDisabled = 1;
        }

        SettingsManager.Instance.Settings.IsAudioDisabled = _gameSoundDisabled;
    }

    public void SaveSettings()
    {
        SettingsManager.Instance.SaveSettings();
    }
}
