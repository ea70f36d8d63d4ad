using UnityEngine;

/// <summary>
/// Login data from the host page lives in statics. Until the callback runs, the user stays "Guest"
/// and SubmitData sends nothing.
/// </summary>
public class KongregateAPI : MonoBehaviour 
{
    
	public static KongregateAPI Instance;

	private static bool KONGREGATE_LOADED;
	private static int USER_ID;
	private static string USER_NAME = "Guest";
	private static string GAME_AUTH_TOKEN = string.Empty;
	
	// Use this for initialization
	void Start()
    {
		Instance = this;
		
	    // setting the name of the game object script which will call back to us and what functions we want invoked on login and api loaded
        Application.ExternalEval(
	        "if(typeof(kongregateUnitySupport) != 'undefined') {\r\n" +
	        "        \tkongregateUnitySupport.initAPI('KongAPIObject', 'OnKongregateAPILoaded'); }");
	}
	
	/// <summary>
	/// Expects "id|name|token". The id must parse as an int.
	/// </summary>
	void OnKongregateAPILoaded(string userInfoString)
    {
		KONGREGATE_LOADED = true;
		string[] userInfoParams = userInfoString.Split("|"[0]);
		USER_ID = int.Parse (userInfoParams[0]);
		USER_NAME = userInfoParams[1];
		GAME_AUTH_TOKEN = userInfoParams[2];
        Debug.Log("Kongregate User Info: " + USER_NAME + ", userId: " + USER_ID);
		
		SubmitData("HighScore", ProfileManager.Instance.ProSettings.HighestScore);
	}

    public bool APILOADED()
    {
        // A user whose name is literally "Guest" also counts as not loaded.
        return USER_NAME != "Guest" && KONGREGATE_LOADED;
    }
    
	public void SubmitData(string dataName, int dataValue)
	{
		if (APILOADED())
        {
			Application.ExternalCall("kongregate.stats.submit", dataName, dataValue);
			Debug.Log(" User : " + USER_NAME + ", score: " + dataValue);
		}
        else
        {
            Debug.Log("Kongregate API not loaded");
        }
	}
}
