/*
 * Thin wrapper over Unity's PlayerPrefs that saves and loads int, string and float values by key,
 * reached through a static Instance set in Awake.
 */
using UnityEngine;

public class PlayerPreffManager : MonoBehaviour
{


    public void Awake()
    {
        // Each Awake overwrites Instance, so the most recently awakened component is the one
        // others reach.
        Instance = this;
    }

    public void SaveInt(string attributeName, int value)
    {
        PlayerPrefs.SetInt(attributeName, value);
    }

    public void SaveString(string attributeName, string value)
    {
        PlayerPrefs.SetString(attributeName, value);
    }

    public void SaveFloat(string attributeName, float value)
    {
        PlayerPrefs.SetFloat(attributeName, value);
    }

    /// <summary>
    /// A key that was never saved yields PlayerPrefs' default value for the type.
    /// </summary>
    public int LoadInt(string attributeName)
    {
        return PlayerPrefs.GetInt(attributeName);
    }

    public string LoadString(string attributeName)
    {
        return PlayerPrefs.GetString(attributeName);
    }

    public float LoadFloat(string attributeName)
    {
        return PlayerPrefs.GetFloat(attributeName);
    }

    public static PlayerPreffManager Instance { get; private set; }

}
