/*
 * At start, switches configured groups of scene objects on or off and records the inspector
 * platform with GameManager for three platforms. For other platforms it may copy a link from the
 * leaderboard data into GameManager.AppLink. The link step needs DBManager and LeaderBoardManager
 * instances, a successful platform-link call and a flag at entry 2 above zero.
 */
using UnityEngine;

public class PlatformController : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

        int arrayLength = ParseTypeStatusArray.Length;
        for (int i = 0; i < arrayLength; i++)
        {
            ProcessParseTypeArray(ParseTypeStatusArray[i]);
        }

        if (Platform == GameManager.ePlatform.Platform_KONGREGATE || Platform == GameManager.ePlatform.Platform_NEWGROUNDS
            || Platform == GameManager.ePlatform.Platform_FACEBOOK)
        {
            GameManager.Instance.SetPlatform(Platform);
        }

        // Reads the platform back from GameManager, so an inspector value outside the three listed
        // ones falls through to whatever GameManager already holds.
        if (GameManager.Instance.GetPlatform() == GameManager.ePlatform.Platform_FACEBOOK
            || GameManager.Instance.GetPlatform() == GameManager.ePlatform.Platform_KONGREGATE)
        {
            return;
        }

        if (!DBManager.Instance)
            return;
        if (!LeaderBoardManager.Instance)
            return;

        if (DBManager.Instance.GetPlatformLink(GameManager.Instance.GetPlatform(), true) != DBManager.gdbStatusCode.Success)
            return;

        // The read of index 10 below needs at least 11 entries.
        if (LeaderBoardManager.Instance.PlatformArray.Length < 11)
            return;

        // int.Parse throws a FormatException if entry 2 is not an integer string, which ends Start
        // without setting AppLink.
        int isMoreGamesVisible = int.Parse(LeaderBoardManager.Instance.PlatformArray[2]);

        if (isMoreGamesVisible <= 0)
            return;

        int moreGamesIndex = 10;

        GameManager.Instance.AppLink = LeaderBoardManager.Instance.PlatformArray[moreGamesIndex];
    }

    public void ProcessParseTypeArray(ParseTypeStatus obj)
    {
        // Every object in the group gets Allow as its active state; Type is not read here.
        int arrayLength = obj.ParseTypeDisabledGameObjects.Length;
        for (int i = 0; i < arrayLength; i++ )
        {
            obj.ParseTypeDisabledGameObjects[i].SetActive(obj.Allow);
        }
    }

    public ParseTypeStatus[] ParseTypeStatusArray;
    public GameManager.ePlatform Platform;

    public enum eParseType
    {
        LeaderBoard,
        Facebook,
        UnityAds,
        WeaponNumbers,
        KongregateAPI
    };

    [System.Serializable]
    public struct ParseTypeStatus
    {
        public eParseType   Type;                       // Type
        public bool         Allow;                      // 0 for disable, 1 for enable
        public GameObject[] ParseTypeDisabledGameObjects;   // GameObject affected By this ParserType
    }
    
}
