/*
 * Mirrors the skip-start-animation setting in a UI toggle. Start copies the stored flag into the
 * toggle, and the toggle callback writes changes back into the shared settings object. Nothing
 * reaches storage until SaveSettings runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class AnimationCheckboxController : MonoBehaviour
{
    public Toggle StartAnimationToggle;
    /// <summary>
    /// 1 means skip; any other stored value shows the toggle off.
    /// </summary>
    private int _skipStartAnimation;

    private void Start()
    {
        _skipStartAnimation = SettingsManager.Instance.Settings.SkipStartAnimation;
        UpdateCheckBoxStatus();
    }
	
    public void UpdateCheckBoxStatus()
    {
        if (_skipStartAnimation == 1)
        {
            StartAnimationToggle.isOn = true;
        }
        else
        {
            StartAnimationToggle.isOn = false;
        }
    }

    public void OnCheckBoxSkipAnimation()

    {
        if (StartAnimationToggle.isOn)
        {
            _skipStartAnimation = 1;
        }
        else
        {
            _skipStartAnimation = 0;
        }

        SettingsManager.Instance.Settings.SkipStartAnimation = _skipStartAnimation;
    }
    
    public void SaveSettings()
    {
        SettingsManager.Instance.SaveSettings();
    }
}
