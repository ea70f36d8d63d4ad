/*
 * Tracks internet reachability in IsInternetAvailable, which Start and CheckInternet set to true.
 * A coroutine can fetch a URL with UnityWebRequest and update the flag. ConnectToURI makes a
 * blocking HTTP GET with one retry and reports whether a non-empty body came back.
 */
using System.Collections;
using System.IO;
using System.Net;
using UnityEngine;
using UnityEngine.Networking;

public class InternetController : MonoBehaviour
{
    private void Start()
    {
        Instance = this;
        IsInternetAvailable = true;
    }

    public static InternetController Instance { get; private set; }
    public bool IsInternetAvailable;

    public void CheckInternet()
    {
        IsInternetAvailable = true;
    }

    private IEnumerator WEBGLConnectToURI(string url)
    {
        using (UnityWebRequest request = UnityWebRequest.Get(url))
        {
            yield return request.Send();
            if (request.isError) {
                Debug.Log(request.error);
                IsInternetAvailable = false; 
            }
            else {
                Debug.Log(request.downloadHandler.text);
                string result = request.downloadHandler.text;
                // An empty body only logs, leaving the flag as it was.
                if (result == string.Empty)
                {
                    Debug.Log("failed");
                }
                else
                {
                    IsInternetAvailable = true;
                }
            }
        }
    }

    public bool ConnectToURI(string url)
    {
        bool retry = true;
        // Allows one retry. The first WebException takes retryCount from 1 to 0 and loops again; a
        // second one finds 0 and returns false. That is at most two attempts, each with a 5000 ms
        // timeout.
        int retryCount = 1;
        string html = string.Empty;

        while (retry)
        {
            var request = (HttpWebRequest) WebRequest.Create(url);
            request.Proxy = null;
            request.Timeout = 5000;
            retry = false;
            try
            {
                using var response = (HttpWebResponse) request.GetResponse();

                if (response.StatusCode == HttpStatusCode.OK)
                {
                    var sr = new StreamReader(response.GetResponseStream());
                    html = sr.ReadToEnd();
                }
                else
                {
                    // A non-OK status returns at once without retrying.
                    return false;
                }
            }
            catch (WebException ex)
            {
                Debug.LogWarning(ex.ToString());
                if (retryCount-- > 0)
                {
                    retry = true;
                }
                else
                {
                    retry = false;
                    return false;
                }
            }
        }

        if (html == string.Empty)
        {
            return false;
        }

        return true;
    }
}
