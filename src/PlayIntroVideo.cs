/*
 * Loads saved settings, plays the intro movie when the skip flag is 0, then loads the startup
 * scene.
 */
using UnityEngine;

public class PlayIntroVideo : MonoBehaviour {

    public GameObject GameManager;

	// Use this for initialization
	void Start () 
    {
        SettingsManager.Instance.LoadSettings();

        if (SettingsManager.Instance.Settings.SkipStartAnimation == 0)
        {
            Handheld.PlayFullScreenMovie("intro.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput);
            UnityEngine.SceneManagement.SceneManager.LoadScene("startup");
        }
	}
	
	// Update is called once per frame
	void Update () 
    {
        // With the flag at 1, Update loads "startup" on each frame until the scene changes; any
        // value other than 0 or 1 loads nothing.
        if (SettingsManager.Instance.Settings.SkipStartAnimation == 1)
            UnityEngine.SceneManagement.SceneManager.LoadScene("startup");
	}
}
