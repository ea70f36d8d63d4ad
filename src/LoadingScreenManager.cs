using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// @file LoadingScreenManager.cs
/// @brief Loads scenes by build index.
/// </summary>
public class LoadingScreenManager : MonoBehaviour
{
  public static void LoadScene(int levelNum)
  {
    SceneManager.LoadScene(levelNum);
  }
}
