/*
 * Sends player-score and platform queries to a remote HTTP score service and turns the replies
 * into string arrays for the leaderboard and profile code. Each public request first checks
 * connectivity through InternetController and builds an "?op=..." query with escaped values. If
 * bWait is set, it then branches on GameManager's current platform: desktop and mobile block on an
 * HttpWebRequest with one retry, while the four web platform values start a UnityWebRequest
 * coroutine and return at once. Every parser writes into the shared fields sResponse, sResult and
 * aResAstrx, so whichever reply is parsed last is what those fields hold. Parsed lists go to
 * LeaderBoardManager, and a confirmed score reset goes to ProfileManager and shows a dialog.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using System.IO;
using System.Net;
using UnityEngine;
using UnityEngine.Networking;
using System.Threading;
/// <summary>
/// Derives from MonoBehaviour so the web branches can run coroutines through StartCoroutine; it
/// must sit on an active object in the scene, or Awake never sets Instance.
/// </summary>
public class DBManager : MonoBehaviour
{
    /// <summary>
    /// Success is zero and every failure is negative. The offline check in AddPlayerInfo,
    /// ResetHighScore, UpdateHighScore and GetPlayerAttribute returns Error, while GetPlatformLink
    /// returns QueryFailure when offline.
    /// </summary>
    public enum gdbStatusCode
    {
        Success = 0,
        Error = -1,
        QueryFailure = -2,
        InvalidArguments = -3,

    }

    public struct PlayerInfoDB
    {
        public string PlayerName;
        public int Score;
    }

    /// <summary>
    /// Activated by ResetHighScoreInPlayerProfile once the server confirms a reset. It must be
    /// assigned in the Inspector, or SetActive throws a NullReferenceException.
    /// </summary>
    public GameObject ResetHighScoreDialog;

    /// <summary>
    /// Address of the score service that every query is sent to.
    /// </summary>
    public string ScoreServiceURL = "http://scores.example/thatsmysheep/GameAccess/gameaccess.php/";

    /// <summary>
    /// Holds the payload between the "dbResult:" and "_dbResult" markers, split on '*'. Each parse
    /// assigns a new array, and an empty payload gives a one-element array holding an empty string.
    /// </summary>
    public string[] aResAstrx;

    /// <summary>
    /// Inspector-set names that PlatformStringVal picks from; the chosen one is sent escaped as the
    /// valPlatform query value.
    /// </summary>
    public string PlatformNameKongregate;
    public string PlatformNameNewGrounds;
    public string PlatformNameWebsite;
    public string PlatformNamePC;
    public string PlatformNameAndriod;
    public string PlatformNameIOS;
    public string PlatformNameFacebook;


    //other variables
    public string sResponse = string.Empty;
    /// <summary>
    /// The marker-delimited payload of the most recently parsed reply; it is reset to empty before
    /// each parse, so it stays empty when the markers are not found.
    /// </summary>
    public string sResult = string.Empty;

    /// <summary>
    /// Set in Awake. If several instances exist, the last one to wake is the one other code
    /// reaches.
    /// </summary>
    public static DBManager Instance { get; private set; }

    void Awake()
    {
        Instance = this;
    }
    public void Start()
    {

    }

    /// <summary>
    /// Every public request checks this first and sends nothing when it is false.
    /// </summary>
    public bool CheckInternetAvailability()
    {
        return InternetController.Instance.IsInternetAvailable;
    }


    public void AddPlayerToList(PlayerInfoDB playerEntity)
    {

    }

    /// <summary>
    /// Maps the platform enum to its configured name by an if/else chain. The enum's default (zero)
    /// value is treated like the Windows standalone build and gets PlatformNamePC. Any value not
    /// listed returns an empty string, which is then sent as an empty valPlatform.
    /// </summary>
    public string PlatformStringVal(GameManager.ePlatform ePlatform)
    {
        string sPlatformValue = string.Empty;
        if (ePlatform == GameManager.ePlatform.Platform_KONGREGATE)
        {
            sPlatformValue = PlatformNameKongregate;
        }
        else if (ePlatform == GameManager.ePlatform.Platform_NEWGROUNDS)
        {
            sPlatformValue = PlatformNameNewGrounds;
        }
        else if (ePlatform == GameManager.ePlatform.Platform_UNITY_WEBGL)
        {
            sPlatformValue = PlatformNameWebsite;
        }
        else if (ePlatform == GameManager.ePlatform.Platform_UNITY_STANDALONE_WIN || ePlatform == default(GameManager.ePlatform))
        {
            sPlatformValue = PlatformNamePC;
        }
        else if (ePlatform == GameManager.ePlatform.Platform_UNITY_ANDROID)
        {
            sPlatformValue = PlatformNameAndriod;
        }
        else if (ePlatform == GameManager.ePlatform.Platform_UNITY_IOS)
        {
            sPlatformValue = PlatformNameIOS;
        }
        else if (ePlatform == GameManager.ePlatform.Platform_FACEBOOK)
        {
            sPlatformValue = PlatformNameFacebook;
        }

        return sPlatformValue;
    }

    /// <summary>
    /// When bWait is true, desktop and mobile wait for the reply and pass its status on; web
    /// platforms start the request and return QueryFailure. When bWait is false, nothing is sent
    /// and it returns Success.
    /// </summary>
    public gdbStatusCode GetPlatformLink(GameManager.ePlatform ePlatform, bool bWait)
    {
        //check if we have internet available
        gdbStatusCode Status = gdbStatusCode.QueryFailure;
        // Unlike the other public requests, the offline case here returns QueryFailure rather than
        // Error.
        if (!CheckInternetAvailability())
        {
            return Status;
        }
        //create DB message query
        string sPlatformVal = string.Empty;
        string sURL = ScoreServiceURL;


        string sCommands = string.Empty;

        sPlatformVal = PlatformStringVal(ePlatform);

        // Example: with PlatformNamePC set to "PC Build", the query becomes
        // "?op=getPlatFormLink&valPlatform=PC%20Build", because EscapeDataString turns the space
        // into %20.
        sCommands += "?op=getPlatFormLink";
        sCommands += "&valPlatform=" + EscapeQueryValue(sPlatformVal);

        if (bWait)
        {
            // Non-web platforms block on the reply, and WaitForResponseForRetrievingPlatforms
            // hands the parsed list to LeaderBoardManager.SetPlatformArray before returning.
            if((GameManager.Instance.GetPlatform() != GameManager.ePlatform.Platform_UNITY_WEBGL)
            && (GameManager.Instance.GetPlatform() != GameManager.ePlatform.Platform_KONGREGATE)
            && (GameManager.Instance.GetPlatform() != GameManager.ePlatform.Platform_NEWGROUNDS)
            && (GameManager.Instance.GetPlatform() != GameManager.ePlatform.Platform_FACEBOOK))
            {
                Status = WaitForResponseForRetrievingPlatforms(sURL + sCommands);
            }
            else
            {
                // The coroutine's reply still reaches LeaderBoardManager later, but Status stays
                // at its initial QueryFailure for this return.
                StartCoroutine(WebGLRequestForRetrievingPlatforms(sURL + sCommands));
            }

            return Status;
        }
        return gdbStatusCode.Success;
    }

    /// <summary>
    /// Null or empty input becomes an empty string; anything else is percent-encoded so characters
    /// such as '&amp;', '=' or spaces cannot break the query. For example, "a&amp;b" is sent as
    /// "a%26b".
    /// </summary>
    private static string EscapeQueryValue(string value)
    {
        return string.IsNullOrEmpty(value) ? string.Empty : Uri.EscapeDataString(value);
    }

    /// <summary>
    /// Fire-and-forget: it returns Success as soon as the coroutine is started, before any reply
    /// arrives. cmd must begin with '?' because it is appended directly to ScoreServiceURL.
    /// </summary>
    private gdbStatusCode WebGLDBRequest(string cmd)
    {
        string db_url = ScoreServiceURL;
        db_url += cmd;

        StartCoroutine(WebGLRequest(db_url));

        return gdbStatusCode.Success;
    }
    /// <summary>
    /// Non-web platforms get WaitForResponse's status. For the four web values, the coroutine is
    /// started and Success is returned without waiting.
    /// </summary>
    private gdbStatusCode DBRequest(string cmd)
    {
        string db_url = ScoreServiceURL;
        db_url += cmd;

        if((GameManager.Instance.GetPlatform() != GameManager.ePlatform.Platform_UNITY_WEBGL)
            && (GameManager.Instance.GetPlatform() != GameManager.ePlatform.Platform_KONGREGATE)
            && (GameManager.Instance.GetPlatform() != GameManager.ePlatform.Platform_NEWGROUNDS)
            && (GameManager.Instance.GetPlatform() != GameManager.ePlatform.Platform_FACEBOOK))
        {
            return WaitForResponse(db_url);
        }
        else
        {
            StartCoroutine(WebGLRequest(db_url));
        }
        

        return gdbStatusCode.Success;
    }

    /// <summary>
    /// Only logs the outcome. The reply body is not parsed or stored, so the shared result fields
    /// stay untouched on this path.
    /// </summary>
    IEnumerator WebGLRequest(string url)
    {
        using (UnityWebRequest request = UnityWebRequest.Get(url))
        {
            yield return request.Send();
            if (request.isError)
            {
                Debug.Log(request.error);

            }
            else
            {
                Debug.Log("Success");
            }
        }
    }

    /// <summary>
    /// Blocks the calling thread for up to 15 seconds per attempt, with at most two attempts.
    /// iMaxRetryCount starts at 1, so the post-decrement test passes once (1 &gt; 0) and fails the
    /// next time (0 &gt; 0), for a worst case near 30 seconds. On success it fills sResult and
    /// aResAstrx but hands them to no other manager.
    /// </summary>
    private gdbStatusCode WaitForResponse(string url)
    {
        bool bRetry = true;
        int iMaxRetryCount = 1;
        while (bRetry)
        {
            bRetry = false;
            // A new request object is built for each attempt, because an HttpWebRequest cannot be
            // sent again after GetResponse.
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Proxy = null;
            //15 secs timeout set
            request.Timeout = 15 * 1000;
            try
            {
                using HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                // GetResponse throws a WebException for most HTTP error statuses, so those reach
                // the catch and are retried. A non-OK status that does not throw returns here with
                // no retry.
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    StreamReader strm = new StreamReader(response.GetResponseStream());
                    sResponse = strm.ReadToEnd();
                }
                else
                {
                    return gdbStatusCode.QueryFailure;
                }

            }
            catch (WebException ex)
            {
                Debug.LogWarning(ex.ToString());

                //response timed out (15 secs)
                //or "(404)File Not Found" error raised

                if (iMaxRetryCount-- > 0)
                {
                    bRetry = true;
                }
                else
                {
                    bRetry = false;
                    return gdbStatusCode.QueryFailure;
                }
            }
        }

        // An empty body counts as a failed query even though the transport succeeded.
        if (sResponse == string.Empty)
        {
            return gdbStatusCode.QueryFailure;
        }
        int iPosBegin = 0;
        int iPosFindStart = 0;
        int iPosFindEnd = 0;

        sResult = string.Empty;
        iPosFindStart = sResponse.IndexOf("dbResult:", iPosBegin);
        // "dbResult:" is 9 characters, so the payload starts 9 past the match. If the start marker
        // is missing, the end is not searched for and the pair check below rejects the reply.
        iPosFindEnd = iPosFindStart == -1 ? -1 : sResponse.IndexOf("_dbResult", iPosFindStart + 9);

        // If either marker is missing, sResult stays empty, aResAstrx becomes a single empty
        // string, and the method still returns Success.
        if ((iPosFindStart != -1) && (iPosFindEnd != -1))
        {
            // Example: for "xx dbResult:a*b_dbResult", the start marker is at 3, so the payload
            // starts at 12 and the end marker is at 15. Substring(12, 3) gives "a*b", which splits
            // into ["a", "b"].
            sResult = sResponse.Substring(iPosFindStart + 9, iPosFindEnd - (iPosFindStart + 9));
            iPosBegin = iPosFindEnd + 1;
        }
        if (sResult != null)
        {
            aResAstrx = sResult.Split('*');
        }

        return gdbStatusCode.Success;
    }


    /// <summary>
    /// When bWait is set, both platform branches start a coroutine request, so the call returns
    /// Success as soon as it is sent, on every platform. The score is sent as its plain integer
    /// text.
    /// </summary>
    public gdbStatusCode AddPlayerInfo(string playerID, string UniqueKeyPlayer, int HighScorePlayer, bool bWait)
    {
        //check if we have internet available
        if (!CheckInternetAvailability())
        {
            return gdbStatusCode.Error;
        }
        string sCommands = string.Empty;

        sCommands += "?op=AddPlayerInfo";
        sCommands += "&valPlayer=" + EscapeQueryValue(playerID);
        sCommands += "&UniqueKeyPlayer=" + EscapeQueryValue(UniqueKeyPlayer);
        sCommands += "&HighScorePlayer=" + HighScorePlayer.ToString();

        gdbStatusCode Status = gdbStatusCode.QueryFailure;
        if (bWait)
        {
            if((GameManager.Instance.GetPlatform() != GameManager.ePlatform.Platform_UNITY_WEBGL)
            && (GameManager.Instance.GetPlatform() != GameManager.ePlatform.Platform_KONGREGATE)
            && (GameManager.Instance.GetPlatform() != GameManager.ePlatform.Platform_NEWGROUNDS)
            && (GameManager.Instance.GetPlatform() != GameManager.ePlatform.Platform_FACEBOOK))
            {
                Status = WebGLDBRequest(sCommands);
            }
            else
            {
                Status = WebGLDBRequest(sCommands);
            }
            
            return Status;
        }
        return gdbStatusCode.Success;
    }

    /// <summary>
    /// Non-web platforms wait for the server's answer and apply the reset before returning. Web
    /// platforms apply it later inside the coroutine. bWait false sends nothing and returns
    /// Success.
    /// </summary>
    public gdbStatusCode ResetHighScore(string UniqueKeyPlayer, bool bWait)
    {
        //check if we have internet available
        if (!CheckInternetAvailability())
        {
            return gdbStatusCode.Error;
        }

        string sCommands = string.Empty;

        sCommands = "?op=ResetScore";
            sCommands += "&UniqueKeyPlayer=" + EscapeQueryValue(UniqueKeyPlayer);

        gdbStatusCode Status = gdbStatusCode.QueryFailure;
        if (bWait)
        {
            if((GameManager.Instance.GetPlatform() != GameManager.ePlatform.Platform_UNITY_WEBGL)
            && (GameManager.Instance.GetPlatform() != GameManager.ePlatform.Platform_KONGREGATE)
            && (GameManager.Instance.GetPlatform() != GameManager.ePlatform.Platform_NEWGROUNDS)
            && (GameManager.Instance.GetPlatform() != GameManager.ePlatform.Platform_FACEBOOK))
            {
                Status = DBRequestResetHighScore(sCommands);
            }
            else
            {
                Status = WebGLDBRequestResetHighScore(sCommands);
            }
            return Status;
        }
        return gdbStatusCode.Success;
    }

    /// <summary>
    /// Returns Success as soon as the coroutine starts; the profile reset, if any, happens when the
    /// reply arrives.
    /// </summary>
    private gdbStatusCode WebGLDBRequestResetHighScore(string cmd)
    {
        string db_url = ScoreServiceURL;
        db_url += cmd;

        StartCoroutine(WebGLRequestResetHighScore(db_url));

        return gdbStatusCode.Success;
    }

    /// <summary>
    /// Treats a reply as confirming the reset when it contains a '1' past its first character. For
    /// example, "ok:1" has '1' at index 3, so the profile is reset and the dialog shown, while a
    /// reply whose only '1' is at index 0 does not count. On a transport error it only logs.
    /// </summary>
    IEnumerator WebGLRequestResetHighScore(string url)
    {
        using (UnityWebRequest request = UnityWebRequest.Get(url))
        {
            yield return request.Send();
            if (request.isError)
            {
                Debug.Log(request.error);

            }
            else
            {
                Debug.Log("Success");
                string info = request.downloadHandler.text;
                int result = 0;
                result = info.IndexOf('1');
                if (result > 0)
                {
                    ResetHighScoreInPlayerProfile();
                }
                Debug.Log(info);
            }
        }
    }

    /// <summary>
    /// Clears the stored high score through ProfileManager, then shows the dialog. Both
    /// ProfileManager.Instance and ResetHighScoreDialog must exist, or this throws.
    /// </summary>
    public void ResetHighScoreInPlayerProfile()
    {
        ProfileManager.Instance.ResetHighScore();
        ResetHighScoreDialog.SetActive(true);
    }

    /// <summary>
    /// Non-web platforms get the blocking call's status; the four web values start the coroutine
    /// and get Success right away.
    /// </summary>
    private gdbStatusCode DBRequestResetHighScore(string cmd)
    {
        string db_url = ScoreServiceURL;
        db_url += cmd;

        if((GameManager.Instance.GetPlatform() != GameManager.ePlatform.Platform_UNITY_WEBGL)
            && (GameManager.Instance.GetPlatform() != GameManager.ePlatform.Platform_KONGREGATE)
            && (GameManager.Instance.GetPlatform() != GameManager.ePlatform.Platform_NEWGROUNDS)
            && (GameManager.Instance.GetPlatform() != GameManager.ePlatform.Platform_FACEBOOK))
        {
            return WaitForResponseResetHighScore(db_url);
        }
        else
        {
            StartCoroutine(WebGLRequestResetHighScore(db_url));
        }


        return gdbStatusCode.Success;
    }

    /// <summary>
    /// Uses the same two-attempt, 15-second rules as WaitForResponse. The reply is not searched for
    /// markers; only the '1' test below decides whether the profile reset runs.
    /// </summary>
    private gdbStatusCode WaitForResponseResetHighScore(string url)
    {
        bool bRetry = true;
        int iMaxRetryCount = 1;
        while (bRetry)
        {
            bRetry = false;
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Proxy = null;
            //15 secs timeout set
            request.Timeout = 15 * 1000;
            try
            {
                using HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    StreamReader strm = new StreamReader(response.GetResponseStream());
                    sResponse = strm.ReadToEnd();
                }
                else
                {
                    return gdbStatusCode.QueryFailure;
                }

            }
            catch (WebException ex)
            {
                Debug.LogWarning(ex.ToString());

                //response timed out (15 secs)
                //or "(404)File Not Found" error raised

                if (iMaxRetryCount-- > 0)
                {
                    bRetry = true;
                }
                else
                {
                    bRetry = false;
                    return gdbStatusCode.QueryFailure;
                }
            }
        }

        if (sResponse == string.Empty)
        {
            return gdbStatusCode.QueryFailure;
        }

        int result = 0;
        result = sResponse.IndexOf('1');
        if (result > 0)
        {
            ResetHighScoreInPlayerProfile();
        }

        return gdbStatusCode.Success;
    }

    /// <summary>
    /// On non-web platforms, DBRequest blocks and its status reflects only the transport and
    /// empty-body checks. The parsed payload stays in the shared fields and is not forwarded to any
    /// manager.
    /// </summary>
    public gdbStatusCode UpdateHighScore(string playerID, string UniqueKeyPlayer, int HighScorePlayer, bool bWait)
    {
        //check if we have internet available
        if (!CheckInternetAvailability())
        {
            return gdbStatusCode.Error;
        }
        string sCommands = string.Empty;
        
        sCommands += "?op=UpdateHighScore";
        sCommands += "&valPlayer=" + EscapeQueryValue(playerID);
        sCommands += "&UniqueKeyPlayer=" + EscapeQueryValue(UniqueKeyPlayer);
        sCommands += "&HighScorePlayer=" + HighScorePlayer.ToString();

        gdbStatusCode Status = gdbStatusCode.QueryFailure;
        if (bWait)
        {
            if((GameManager.Instance.GetPlatform() != GameManager.ePlatform.Platform_UNITY_WEBGL)
            && (GameManager.Instance.GetPlatform() != GameManager.ePlatform.Platform_KONGREGATE)
            && (GameManager.Instance.GetPlatform() != GameManager.ePlatform.Platform_NEWGROUNDS)
            && (GameManager.Instance.GetPlatform() != GameManager.ePlatform.Platform_FACEBOOK))
            {
                Status = DBRequest(sCommands);
            }
            else
            {
                Status = WebGLDBRequest(sCommands);
            }

            return Status;
        }
        return gdbStatusCode.Success;
    }

    /// <summary>
    /// Requests the sorted player list, which needs no query values. With bWait false, nothing is
    /// sent and Success is returned.
    /// </summary>
    public gdbStatusCode GetPlayerAttribute(bool bWait)
    {
        //check if we have internet available
        if (!CheckInternetAvailability())
        {
            return gdbStatusCode.Error;
        }

        gdbStatusCode Status = gdbStatusCode.QueryFailure;
        if (bWait)
        {
            Status = DBRequestForRetrievingValues();
            return Status;
        }

        return gdbStatusCode.Success;
    }

    /// <summary>
    /// Non-web platforms block and forward the list to LeaderBoardManager.SetUserProfileArray
    /// before returning. Web platforms return Success at once and forward the list when the
    /// coroutine finishes.
    /// </summary>
    private gdbStatusCode DBRequestForRetrievingValues()
    {
        string db_url = ScoreServiceURL + "?op=getSortedPlayerList";
        if((GameManager.Instance.GetPlatform() != GameManager.ePlatform.Platform_UNITY_WEBGL)
            && (GameManager.Instance.GetPlatform() != GameManager.ePlatform.Platform_KONGREGATE)
            && (GameManager.Instance.GetPlatform() != GameManager.ePlatform.Platform_NEWGROUNDS)
            && (GameManager.Instance.GetPlatform() != GameManager.ePlatform.Platform_FACEBOOK))
        {
            return WaitForResponseForRetrievingValues(db_url);
        }
        else
        {
            StartCoroutine(WebGLRequestForRetrievingValues(db_url));
        }
        return gdbStatusCode.Success;
    }

    /// <summary>
    /// On a transport error it only logs, and the shared fields and leaderboard stay unchanged. An
    /// empty reply is logged but still parsed, so SetPlatformArray receives a single empty string.
    /// </summary>
    IEnumerator WebGLRequestForRetrievingPlatforms(string url)
    {
        using (UnityWebRequest request = UnityWebRequest.Get(url))
        {
            yield return request.Send();
            if (request.isError)
            {
                Debug.Log("bom");
            }
            else
            {
                Debug.Log(request.downloadHandler.text);

                sResponse = request.downloadHandler.text;
                if (sResponse == string.Empty)
                {
                    Debug.Log("failed");
                }
                int iPosBegin = 0;
                int iPosFindStart = 0;
                int iPosFindEnd = 0;

                sResult = string.Empty;
                iPosFindStart = sResponse.IndexOf("dbResult:", iPosBegin);
                iPosFindEnd = iPosFindStart == -1 ? -1 : sResponse.IndexOf("_dbResult", iPosFindStart + 9);

                if ((iPosFindStart != -1) && (iPosFindEnd != -1))
                {
                    sResult = sResponse.Substring(iPosFindStart + 9, iPosFindEnd - (iPosFindStart + 9));
                    iPosBegin = iPosFindEnd + 1;
                }
                if (sResult != null)
                {
                    aResAstrx = sResult.Split('*');
                    // Each parse assigns a new array to aResAstrx, so a later reply replaces the
                    // field but not the array already passed here.
                    LeaderBoardManager.Instance.SetPlatformArray(aResAstrx);
                }
                Debug.Log("Success");

            }
        }
    }

    /// <summary>
    /// Uses the same parsing as the platforms coroutine, but hands the result to
    /// SetUserProfileArray. Empty replies are likewise parsed into a single empty string and
    /// forwarded.
    /// </summary>
    IEnumerator WebGLRequestForRetrievingValues(string url)
    {
        using (UnityWebRequest request = UnityWebRequest.Get(url))
        {
            yield return request.Send();
            if (request.isError)
            {
                Debug.Log(request.error);

            }
            else
            {
                Debug.Log(request.downloadHandler.text);
                sResponse = request.downloadHandler.text;
                if (sResponse == string.Empty)
                {
                    Debug.Log("failed");
                }
                int iPosBegin = 0;
                int iPosFindStart = 0;
                int iPosFindEnd = 0;

                sResult = string.Empty;
                iPosFindStart = sResponse.IndexOf("dbResult:", iPosBegin);
                iPosFindEnd = iPosFindStart == -1 ? -1 : sResponse.IndexOf("_dbResult", iPosFindStart + 9);

                if ((iPosFindStart != -1) && (iPosFindEnd != -1))
                {
                    sResult = sResponse.Substring(iPosFindStart + 9, iPosFindEnd - (iPosFindStart + 9));
                    iPosBegin = iPosFindEnd + 1;
                }
                if (sResult != null)
                {
                    aResAstrx = sResult.Split('*');
                    LeaderBoardManager.Instance.SetUserProfileArray(aResAstrx);
                }
                Debug.Log("Success");
            }
        }
    }

    /// <summary>
    /// Public blocking form used by DBRequestForRetrievingValues. It follows WaitForResponse's
    /// retry and parsing rules, including the roughly 30-second worst case, then forwards the split
    /// payload to SetUserProfileArray.
    /// </summary>
    public gdbStatusCode WaitForResponseForRetrievingValues(string url)
    {
        bool bRetry = true;
        int iMaxRetryCount = 1;
        while (bRetry)
        {
            bRetry = false;
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Proxy = null;
            //15 secs timeout set
            request.Timeout = 15 * 1000;
            try
            {
                using HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    StreamReader strm = new StreamReader(response.GetResponseStream());
                    sResponse = strm.ReadToEnd();
                }
                else
                {
                    return gdbStatusCode.QueryFailure;
                }

            }
            catch (WebException ex)
            {
                Debug.LogWarning(ex.ToString());

                //response timed out (15 secs)
                //or "(404)File Not Found" error raised

                if (iMaxRetryCount-- > 0)
                {
                    bRetry = true;
                }
                else
                {
                    bRetry = false;
                    return gdbStatusCode.QueryFailure;
                }
            }
        }

        if (sResponse == string.Empty)
        {
            return gdbStatusCode.QueryFailure;
        }
        int iPosBegin = 0;
        int iPosFindStart = 0;
        int iPosFindEnd = 0;

        sResult = string.Empty;
        iPosFindStart = sResponse.IndexOf("dbResult:", iPosBegin);
        iPosFindEnd = iPosFindStart == -1 ? -1 : sResponse.IndexOf("_dbResult", iPosFindStart + 9);

        if ((iPosFindStart != -1) && (iPosFindEnd != -1))
        {
            sResult = sResponse.Substring(iPosFindStart + 9, iPosFindEnd - (iPosFindStart + 9));
            iPosBegin = iPosFindEnd + 1;
        }
        if (sResult != null)
        {
            aResAstrx = sResult.Split('*');
            LeaderBoardManager.Instance.SetUserProfileArray(aResAstrx);
        }

        return gdbStatusCode.Success;
    }

    /// <summary>
    /// Blocking counterpart of WebGLRequestForRetrievingPlatforms, called by GetPlatformLink on
    /// non-web platforms. Retries and parsing match WaitForResponse, and the result goes to
    /// SetPlatformArray.
    /// </summary>
    public gdbStatusCode WaitForResponseForRetrievingPlatforms(string url)
    {
        bool bRetry = true;
        int iMaxRetryCount = 1;
        while (bRetry)
        {
            bRetry = false;
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Proxy = null;
            //15 secs timeout set
            request.Timeout = 15 * 1000;
            try
            {
                using HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    StreamReader strm = new StreamReader(response.GetResponseStream());
                    sResponse = strm.ReadToEnd();
                }
                else
                {
                    return gdbStatusCode.QueryFailure;
                }

            }
            catch (WebException ex)
            {
                Debug.LogWarning(ex.ToString());

                //response timed out (15 secs)
                //or "(404)File Not Found" error raised

                if (iMaxRetryCount-- > 0)
                {
                    bRetry = true;
                }
                else
                {
                    bRetry = false;
                    return gdbStatusCode.QueryFailure;
                }
            }
        }

        if (sResponse == string.Empty)
        {
            return gdbStatusCode.QueryFailure;
        }
        int iPosBegin = 0;
        int iPosFindStart = 0;
        int iPosFindEnd = 0;

        sResult = string.Empty;
        iPosFindStart = sResponse.IndexOf("dbResult:", iPosBegin);
        iPosFindEnd = iPosFindStart == -1 ? -1 : sResponse.IndexOf("_dbResult", iPosFindStart + 9);

        if ((iPosFindStart != -1) && (iPosFindEnd != -1))
        {
            sResult = sResponse.Substring(iPosFindStart + 9, iPosFindEnd - (iPosFindStart + 9));
            iPosBegin = iPosFindEnd + 1;
        }
        if (sResult != null)
        {
            aResAstrx = sResult.Split('*');
            LeaderBoardManager.Instance.SetPlatformArray(aResAstrx);
        }

        return gdbStatusCode.Success;
    }
}
