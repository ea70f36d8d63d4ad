/*
 * Waits as a coroutine, checking every half second, until Unity Ads reports initialized and ready,
 * then ends without showing anything.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;

public class ShowAdOnStart : MonoBehaviour
{
    public bool EnableTestMode;

	IEnumerator Start ()
	{
		while (!Advertisement.isInitialized || !Advertisement.IsReady())
		{
			yield return new WaitForSeconds(0.5f);		
		}
	}
}
