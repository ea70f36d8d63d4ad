using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// @file LeaderBoardManager.cs
/// @brief Manager class for global LeaderBoard.
/// </summary>
public class LeaderBoardManager : MonoBehaviour
{
  // Instance of LeaderBoardManager.
  public static LeaderBoardManager Instance { get; private set; }
  /// <summary>
  /// Reference to global leaderboard panel.
  /// </summary>
  public GameObject GlobalLeaderboardPanel;
  /// <summary>
  /// Reference color of the label.
  /// </summary>
  public Color LabelColor;
  /// <summary>
  /// original text color of UI Footer text.
  /// </summary>
  public Color OriginalColor;
  #region global leaderboard stuff
  /// <summary>
  /// Reference to Name Label Text UI.
  /// </summary>
  public Text NameLabel1;
  /// <summary>
  /// Reference to Name Label Text UI.
  /// </summary>
  public Text NameLabel2;
  /// <summary>
  /// Reference to Name Label Text UI.
  /// </summary>
  public Text NameLabel3;
  /// <summary>
  /// Reference to Name Label Text UI.
  /// </summary>
  public Text NameLabel4;
  /// <summary>
  /// Reference to Name Label Text UI.
  /// </summary>
  public Text NameLabel5;
  /// <summary>
  /// Reference to Name Label Text UI.
  /// </summary>
  public Text NameLabel6;
  /// <summary>
  /// Reference to Name Label Text UI.
  /// </summary>
  public Text NameLabel7;
  /// <summary>
  /// Reference to Name Label Text UI.
  /// </summary>
  public Text NameLabel8;
  /// <summary>
  /// Reference to Name Label Text UI.
  /// </summary>
  public Text NameLabel9;
  /// <summary>
  /// Reference to Name Label Text UI.
  /// </summary>
  public Text NameLabel10;
  /// <summary>
  /// Reference to Name Label Text UI.
  /// </summary>
  public Text NameLabel11;
  /// <summary>
  /// Reference to Name Label Text UI.
  /// </summary>
  public Text NameLabel12;
  /// <summary>
  /// Reference to Name Label Text UI.
  /// </summary>
  public Text NameLabel13;
  /// <summary>
  /// Reference to Name Label Text UI.
  /// </summary>
  public Text NameLabel14;
  /// <summary>
  /// Reference to Name Label Text UI.
  /// </summary>
  public Text NameLabel15;
  /// <summary>
  /// Reference to Name Label Text UI.
  /// </summary>
  public Text NameLabel16;
  /// <summary>
  /// Reference to Name Label Text UI.
  /// </summary>
  public Text NameLabel17;
  /// <summary>
  /// Reference to Name Label Text UI.
  /// </summary>
  public Text NameLabel18;
  /// <summary>
  /// Reference to Name Label Text UI.
  /// </summary>
  public Text NameLabel19;
  /// <summary>
  /// Reference to Name Label Text UI.
  /// </summary>
  public Text NameLabel20;
  /// <summary>
  /// Reference to global leaderboard highscore.
  /// </summary>
  public Text HighScoreLabel1;
  /// <summary>
  /// Reference to global leaderboard highscore.
  /// </summary>
  public Text HighScoreLabel2;
  /// <summary>
  /// Reference to global leaderboard highscore.
  /// </summary>
  public Text HighScoreLabel3;
  /// <summary>
  /// Reference to global leaderboard highscore.
  /// </summary>
  public Text HighScoreLabel4;
  /// <summary>
  /// Reference to global leaderboard highscore.
  /// </summary>
  public Text HighScoreLabel5;
  /// <summary>
  /// Reference to global leaderboard highscore.
  /// </summary>
  public Text HighScoreLabel6;
  /// <summary>
  /// Reference to global leaderboard highscore.
  /// </summary>
  public Text HighScoreLabel7;
  /// <summary>
  /// Reference to global leaderboard highscore.
  /// </summary>
  public Text HighScoreLabel8;
  /// <summary>
  /// Reference to global leaderboard highscore.
  /// </summary>
  public Text HighScoreLabel9;
  /// <summary>
  /// Reference to global leaderboard highscore.
  /// </summary>
  public Text HighScoreLabel10;
  /// <summary>
  /// Reference to global leaderboard highscore.
  /// </summary>
  public Text HighScoreLabel11;
  /// <summary>
  /// Reference to global leaderboard highscore.
  /// </summary>
  public Text HighScoreLabel12;
  /// <summary>
  /// Reference to global leaderboard highscore.
  /// </summary>
  public Text HighScoreLabel13;
  /// <summary>
  /// Reference to global leaderboard highscore.
  /// </summary>
  public Text HighScoreLabel14;
  /// <summary>
  /// Reference to global leaderboard highscore.
  /// </summary>
  public Text HighScoreLabel15;
  /// <summary>
  /// Reference to global leaderboard highscore.
  /// </summary>
  public Text HighScoreLabel16;
  /// <summary>
  /// Reference to global leaderboard highscore.
  /// </summary>
  public Text HighScoreLabel17;
  /// <summary>
  /// Reference to global leaderboard highscore.
  /// </summary>
  public Text HighScoreLabel18;
  /// <summary>
  /// Reference to global leaderboard highscore.
  /// </summary>
  public Text HighScoreLabel19;
  /// <summary>
  /// Reference to global leaderboard highscore.
  /// </summary>
  public Text HighScoreLabel20;
  /// <summary>
  /// Reference to user profile array in leaderboard.
  /// </summary>
  public string[] UserProfileArray;
  /// <summary>
  /// Reference to Platform array in leaderboard.
  /// </summary>
  public string[] PlatformArray;
  /// <summary>
  /// Reference to total count of highscores fetch.
  /// </summary>
  public int Count;
  #endregion
  #region mono
  /// <summary>
  /// Awake called before start.
  /// </summary>
  private void Awake()
  {
    // The last instance to run Awake becomes the singleton; no check is made for an existing one.
    Instance = this;
    // Number of leaderboard rows filled, matching the twenty name and score label pairs; raising
    // it past 20 fills no extra labels because only indexes 0 to 19 have a branch.
    Count = 20;
  }
  /// <summary>
  /// Initialisation function.
  /// </summary>
  public void Start()
  {
    // The database round trip is skipped on the Kongregate and Facebook platforms, which matches
    // the early return in ShowGlobalLeaderBoard.
    if (GameManager.Instance.GetPlatform() != GameManager.ePlatform.Platform_KONGREGATE
        && GameManager.Instance.GetPlatform() != GameManager.ePlatform.Platform_FACEBOOK)
    {
      // The stored high score is pushed first so the list fetched below can already include the
      // player's best score.
      DBManager.Instance.UpdateHighScore(ProfileManager.Instance.ProSettings.Name,
                                         ProfileManager.Instance.ProSettings.FinalNameAndKey,
                                         ProfileManager.Instance.ProSettings.HighestScore, true);
      DBManager.Instance.ResetHighScore(ProfileManager.Instance.ProSettings.FinalNameAndKey, true);
      GetHighScoreList();
    }

    // Captured from the first label only, so all forty labels are assumed to share one default
    // colour in the scene; a highlighted row is reset to this colour on the next refresh.
    OriginalColor = NameLabel1.color;
  }
  #endregion

  /// <summary>
  /// Event handler to fetch highscore list from DB for global leaderboard.
  /// </summary>
  /// <returns>Non-negative operational status</returns>
  public bool GetHighScoreList()
  {
    // Only the status is checked here; the result rows reach this class through
    // SetUserProfileArray, not through a return value.
    var res = DBManager.Instance.GetPlayerAttribute(true);
    if (res != DBManager.gdbStatusCode.Success)
      return false;

    // On web platforms a true result means only that the request started, not that
    // UserProfileArray has been refreshed yet.
    return true;
  }
  /// <summary>
  /// Event handler to show global leaderboard.
  /// </summary>
  public void ShowGlobalLeaderBoard()
  {
    if (GameManager.Instance.GetPlatform() == GameManager.ePlatform.Platform_FACEBOOK || 
      GameManager.Instance.GetPlatform() == GameManager.ePlatform.Platform_KONGREGATE)
    {
      return;
    }

    GetHighScoreList();

    // A null array would throw here rather than return, so the array must be assigned in the
    // inspector or by SetUserProfileArray before this runs.
    if (UserProfileArray.Length < 3) return;
    
    //first array index is DB_RESPONSE error status, second is total, skip those.
    //total is at index value 2 (convert to number)
    int totalElem = Int32.Parse(UserProfileArray[2]);
    // change according to no of rows in globalleaderboard
    var tupleInfo = new DBManager.PlayerInfoDB();
    // The response is a flat string array with twelve fields per row. The first row's name, key
    // and score sit at 8, 10 and 12, so row n uses 8+12n, 10+12n and 12+12n; row 2 (n=1) reads 20,
    // 22 and 24.
    var keyTupleIndex = 10;
    var nameTupleIndex = 8;
    var scoreTupleIndex = 12;
    // Stride between consecutive rows; it must equal the field count per row or every later row is
    // read from the wrong offsets.
    var prevTupleCount = 12;
    var keyName = string.Empty;

    // Stops at whichever is smaller, the label count or the total reported by the response; an
    // array shorter than the reported total throws IndexOutOfRangeException.
    for ( int i = 0; i < Count && i < totalElem; i++)
    {
      tupleInfo.PlayerName = UserProfileArray[nameTupleIndex];
      keyName = UserProfileArray[keyTupleIndex];
      // Int32.Parse throws on a non-numeric or empty score field, so one malformed row aborts the
      // whole refresh.
      tupleInfo.Score = Int32.Parse(UserProfileArray[scoreTupleIndex]);
      bool highlight = false;
      // store it within the list top values
      if (tupleInfo.PlayerName == "")
      {
        //dont store
      }
      else
      {
        // The row is matched to the current player by the combined name-and-key value, not by
        // display name, so two players with the same name are told apart.
        if (keyName == ProfileManager.Instance.ProSettings.FinalNameAndKey)
        {
          highlight = true;
        }
        // Label slots are picked by i, so a skipped row leaves its slot with old text and colour
        // from the previous refresh.
        if (i == 0)
        {
          NameLabel1.text = tupleInfo.PlayerName;
          HighScoreLabel1.text = tupleInfo.Score.ToString();
          if(highlight)
          {
            NameLabel1.color = LabelColor;
            HighScoreLabel1.color = LabelColor;
          }
          else
          {
            NameLabel1.color = OriginalColor;
            HighScoreLabel1.color = OriginalColor;
          }
        }
        else if (i == 1)
        {
          NameLabel2.text = tupleInfo.PlayerName;
          HighScoreLabel2.text = tupleInfo.Score.ToString();
          if(highlight)
          {
            NameLabel2.color = LabelColor;
            HighScoreLabel2.color = LabelColor;
          }
          else
          {
            NameLabel2.color = OriginalColor;
            HighScoreLabel2.color = OriginalColor;
          }
        }
        else if (i == 2)
        {
          NameLabel3.text = tupleInfo.PlayerName;
          HighScoreLabel3.text = tupleInfo.Score.ToString();
          if(highlight)
          {
            NameLabel3.color = LabelColor;
            HighScoreLabel3.color = LabelColor;
          }
          else
          {
            NameLabel3.color = OriginalColor;
            HighScoreLabel3.color = OriginalColor;
          }
        }
        else if (i == 3)
        {
          NameLabel4.text = tupleInfo.PlayerName;
          HighScoreLabel4.text = tupleInfo.Score.ToString();
          if(highlight)
          {
            NameLabel4.color = LabelColor;
            HighScoreLabel4.color = LabelColor;
          }
          else
          {
            NameLabel4.color = OriginalColor;
            HighScoreLabel4.color = OriginalColor;
          }
        }
        else if (i == 4)
        {
          NameLabel5.text = tupleInfo.PlayerName;
          HighScoreLabel5.text = tupleInfo.Score.ToString();
          if(highlight)
          {
            NameLabel5.color = LabelColor;
            HighScoreLabel5.color = LabelColor;
          }
          else
          {
            NameLabel5.color = OriginalColor;
            HighScoreLabel5.color = OriginalColor;
          }
        }
        else if (i == 5)
        {
          NameLabel6.text = tupleInfo.PlayerName;
          HighScoreLabel6.text = tupleInfo.Score.ToString();
          if(highlight)
          {
            NameLabel6.color = LabelColor;
            HighScoreLabel6.color = LabelColor;
          }
          else
          {
            NameLabel6.color = OriginalColor;
            HighScoreLabel6.color = OriginalColor;
          }
        }
        else if (i == 6)
        {
          NameLabel7.text = tupleInfo.PlayerName;
          HighScoreLabel7.text = tupleInfo.Score.ToString();
          if(highlight)
          {
            NameLabel7.color = LabelColor;
            HighScoreLabel7.color = LabelColor;
          }
          else
          {
            NameLabel7.color = OriginalColor;
            HighScoreLabel7.color = OriginalColor;
          }
        }
        else if (i == 7)
        {
          NameLabel8.text = tupleInfo.PlayerName;
          HighScoreLabel8.text = tupleInfo.Score.ToString();
          if(highlight)
          {
            NameLabel8.color = LabelColor;
            HighScoreLabel8.color = LabelColor;
          }
          else
          {
            NameLabel8.color = OriginalColor;
            HighScoreLabel8.color = OriginalColor;
          }
        }
        else if (i == 8)
        {
          NameLabel9.text = tupleInfo.PlayerName;
          HighScoreLabel9.text = tupleInfo.Score.ToString();
          if(highlight)
          {
            NameLabel9.color = LabelColor;
            HighScoreLabel9.color = LabelColor;
          }
          else
          {
            NameLabel9.color = OriginalColor;
            HighScoreLabel9.color = OriginalColor;
          }
        }
        else if (i == 9)
        {
          NameLabel10.text = tupleInfo.PlayerName;
          HighScoreLabel10.text = tupleInfo.Score.ToString();
          if(highlight)
          {
            NameLabel10.color = LabelColor;
            HighScoreLabel10.color = LabelColor;
          }
          else
          {
            NameLabel10.color = OriginalColor;
            HighScoreLabel10.color = OriginalColor;
          }
        }
        else if (i == 10) 
        {
          NameLabel11.text = tupleInfo.PlayerName;
          HighScoreLabel11.text = tupleInfo.Score.ToString();
          if(highlight)
          {
            NameLabel11.color = LabelColor;
            HighScoreLabel11.color = LabelColor;
          }
          else
          {
            NameLabel11.color = OriginalColor;
            HighScoreLabel11.color = OriginalColor;
          }
        }
        else if (i == 11)
        {
          NameLabel12.text = tupleInfo.PlayerName;
          HighScoreLabel12.text = tupleInfo.Score.ToString();
          if(highlight)
          {
            NameLabel12.color = LabelColor;
            HighScoreLabel12.color = LabelColor;
          }
          else
          {
            NameLabel12.color = OriginalColor;
            HighScoreLabel12.color = OriginalColor;
          }
        }
        else if (i == 12)
        {
          NameLabel13.text = tupleInfo.PlayerName;
          HighScoreLabel13.text = tupleInfo.Score.ToString();
          if(highlight)
          {
            NameLabel13.color = LabelColor;
            HighScoreLabel13.color = LabelColor;
          }
          else
          {
            NameLabel13.color = OriginalColor;
            HighScoreLabel13.color = OriginalColor;
          }
        }
        else if (i == 13)
        {
          NameLabel14.text = tupleInfo.PlayerName;
          HighScoreLabel14.text = tupleInfo.Score.ToString();
          if(highlight)
          {
            NameLabel14.color = LabelColor;
            HighScoreLabel14.color = LabelColor;
          }
          else
          {
            NameLabel14.color = OriginalColor;
            HighScoreLabel14.color = OriginalColor;
          }
        }
        else if (i == 14)
        {
          NameLabel15.text = tupleInfo.PlayerName;
          HighScoreLabel15.text = tupleInfo.Score.ToString();
          if(highlight)
          {
            NameLabel15.color = LabelColor;
            HighScoreLabel15.color = LabelColor;
          }
          else
          {
            NameLabel15.color = OriginalColor;
            HighScoreLabel15.color = OriginalColor;
          }
        }
        else if (i == 15)
        {
          NameLabel16.text = tupleInfo.PlayerName;
          HighScoreLabel16.text = tupleInfo.Score.ToString();
          if(highlight)
          {
            NameLabel16.color = LabelColor;
            HighScoreLabel16.color = LabelColor;
          }
          else
          {
            NameLabel16.color = OriginalColor;
            HighScoreLabel16.color = OriginalColor;
          }
        }
        else if (i == 16)
        {
          NameLabel17.text = tupleInfo.PlayerName;
          HighScoreLabel17.text = tupleInfo.Score.ToString();
          if(highlight)
          {
            NameLabel17.color = LabelColor;
            HighScoreLabel17.color = LabelColor;
          }
          else
          {
            NameLabel17.color = OriginalColor;
            HighScoreLabel17.color = OriginalColor;
          }
        }
        else if (i == 17)
        {
          NameLabel18.text = tupleInfo.PlayerName;
          HighScoreLabel18.text = tupleInfo.Score.ToString();
          if(highlight)
          {
            NameLabel18.color = LabelColor;
            HighScoreLabel18.color = LabelColor;
          }
          else
          {
            NameLabel18.color = OriginalColor;
            HighScoreLabel18.color = OriginalColor;
          }
        }
        else if (i == 18)
        {
          NameLabel19.text = tupleInfo.PlayerName;
          HighScoreLabel19.text = tupleInfo.Score.ToString();
          if(highlight)
          {
            NameLabel19.color = LabelColor;
            HighScoreLabel19.color = LabelColor;
          }
          else
          {
            NameLabel19.color = OriginalColor;
            HighScoreLabel19.color = OriginalColor;
          }
        }
        else if (i == 19)
        {
          NameLabel20.text = tupleInfo.PlayerName;
          HighScoreLabel20.text = tupleInfo.Score.ToString();
          if(highlight)
          {
            NameLabel20.color = LabelColor;
            HighScoreLabel20.color = LabelColor;
          }
          else
          {
            NameLabel20.color = OriginalColor;
            HighScoreLabel20.color = OriginalColor;
          }
        }
      }
      keyTupleIndex += prevTupleCount;
      nameTupleIndex += prevTupleCount;
      scoreTupleIndex += prevTupleCount;
      }
    }
  /// <summary>
  /// Event handler to set the user profile array.
  /// </summary>
  /// <param name="aRes">User Profile array </param>
  public void SetUserProfileArray(string[] aRes)
  {
    // The array is stored by reference; its layout must follow the twelve-field row format read by
    // ShowGlobalLeaderBoard.
    UserProfileArray = aRes;
  }
  /// <summary>
  /// Event handler to set the platform array.
  /// </summary>
  /// <param name="aRes">Platform array</param>
  public void SetPlatformArray(string[] aRes)
  {
    PlatformArray = aRes;
  }
  /// <summary>
  /// Event handler for all time friends button click.
  /// </summary>
  public void OnButtonClickAllTimeFriends()
  {
    ShowGlobalLeaderBoard();
  }
}
