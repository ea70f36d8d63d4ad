/*
 * Each frame, shows the ad button only while Advertisement reports an ad ready for GameManager's
 * zone.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class UnityVideoAdButtonController : MonoBehaviour
{
    public GameObject AdButtonGO;
    public bool AdReady;

    void Update ()
    {
        CheckAdAvailability();
    }

    public void CheckAdAvailability()
    {
        // An empty zone is turned into null before the readiness check.
        if (string.IsNullOrEmpty(GameManager.Instance.ZoneID))
        {
            GameManager.Instance.ZoneID = null;
        }
    
        AdReady = Advertisement.IsReady(GameManager.Instance.ZoneID);      
        AdButtonGO.SetActive(AdReady);
    }
}
