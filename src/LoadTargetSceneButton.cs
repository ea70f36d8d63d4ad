/*
 * Loads a scene by build index through the loading screen, ignoring indices below 0 or at or above
 * the build scene count.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class LoadTargetSceneButton : MonoBehaviour
{
    public void LoadSceneNum(int num)
    {
        if (num < 0 || num >= SceneManager.sceneCountInBuildSettings)
        {
            return;
        }

        LoadingScreenManager.LoadScene(num);
    }

}
