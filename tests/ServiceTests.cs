/*
 * These tests drive the game's score-service jobs against a local HTTP server, started by Serve
 * or, in one test, by a raw HttpListener. Each test seeds the profile in PlayerPrefs and starts
 * the game. It then checks the scores the service holds, the leaderboard panel's texts and
 * colours, the app link, and the status codes DBManager returns. The server and the prefs are
 * always set up before Start, because the game reads them when it launches.
 */
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

/// <summary>The jobs that talk to the score service, through the stand-in.</summary>
public class ServiceTests : Play
{
    /// <summary>
    /// Writes the three PlayerPrefs keys that hold the current profile, so call it before Start.
    /// </summary>
    void Profile(string name, string key, int highScore)
    {
        PlayerPrefs.SetString("ProfileName", name);
        PlayerPrefs.SetString("ProfileNameAndKey", key);
        PlayerPrefs.SetInt("ProfileHighestScore", highScore);
    }

    [Fact]
    public async Task LeaderboardPushesTheHighScoreAndShowsTheTopWithTheOwnRowHighlighted()
    {
        Serve();
        // Seeds a second player at 50 straight through the service URL. The local score of 70
        // beats it, so Me ranks first.
        await new HttpClient().GetStringAsync(Scenes.ScoreServiceUrl + "?op=UpdateHighScore&valPlayer=Ann&UniqueKeyPlayer=ann&HighScorePlayer=50");
        Profile("Me", "me-key", 70);
        Start();
        // Launching the game pushes the local high score to the service under the profile key.
        Assert.Equal(70, Service.ScoreOf("me-key"));

        Click("LeaderboardButton");
        Assert.True(Active("GlobalLeaderboardPanel"));
        // Rows run from the highest score down, and Name3 stays empty because only two players
        // exist.
        Assert.Equal(new[] { "Me", "70", "Ann", "50", "" }, new[] { "Name1", "Score1", "Name2", "Score2", "Name3" }.Select(Text));
        // The player's own row is drawn in LabelColor and the other rows are not.
        Color highlight = LeaderBoardManager.Instance.LabelColor;
        Assert.Equal(highlight, GameObject.Find("Score1").GetComponent<UnityEngine.UI.Text>().color);
        Assert.NotEqual(highlight, GameObject.Find("Name2").GetComponent<UnityEngine.UI.Text>().color);
    }

    [Fact]
    public void LeaderboardWithoutTheServiceShowsNothing()
    {
        Start();
        // No server answers at the URL, and after a few frames the opened panel still lists no
        // names.
        Frames(5);
        Click("LeaderboardButton");
        Assert.True(Active("GlobalLeaderboardPanel"));
        Assert.Equal("", Text("Name1"));
    }

    [Fact]
    public void ServerSideResetZeroesTheLocalHighScoreAndShowsTheDialog()
    {
        Serve();
        // The key is marked for reset before launch. The reset then zeroes the score in the
        // service, the profile settings and PlayerPrefs.
        Service.ResetKeys.Add("me-key");
        Profile("Me", "me-key", 70);
        Start();
        Assert.True(Active("ResetHighScoreDialog"));
        Assert.Equal(0, Service.ScoreOf("me-key"));
        Assert.Equal(0, ProfileManager.Instance.ProSettings.HighestScore);
        Assert.Equal(0, PlayerPrefs.GetInt("ProfileHighestScore"));

        // On the next launch the dialog does not come back.
        Restart();
        Frames(20);
        Assert.False(Active("ResetHighScoreDialog"));
    }

    [Fact]
    public void PlatformLinkListSetsTheAppLink()
    {
        Serve();
        // Links are keyed by platform name, and the standalone run picks the "PC" entry.
        Service.Links["PC"] = "http://games.example/more";
        Start();
        Assert.Equal("http://games.example/more", GameManager.Instance.AppLink);
    }

    [Fact]
    public void RepliesWithoutMarkersOrLinkFieldsLeaveTheLeaderboardAndTheLinkEmpty()
    {
        // The server thread captures this variable, so reassigning it changes every later reply.
        string body = "";
        HttpListener server = new HttpListener();
        // The assignment sets the game's service URL and registers the same prefix. HttpListener
        // prefixes must end in "/".
        server.Prefixes.Add(Scenes.ScoreServiceUrl = "http://127.0.0.1:" + FreePort() + "/");
        server.Start();
        // A background thread answers every request with the current body until the listener
        // stops.
        new Thread(() =>
        {
            while (server.IsListening)
            {
                HttpListenerResponse response = server.GetContext().Response;
                response.OutputStream.Write(Encoding.UTF8.GetBytes(body));
                response.Close();
            }
        }) { IsBackground = true }.Start();

        Scenes.Platform = GameManager.ePlatform.Platform_UNITY_WEBGL;
        Start();
        // Waits until an empty reply has left both arrays with a single entry.
        Reply(() => LeaderBoardManager.Instance.UserProfileArray.Length == 1 && LeaderBoardManager.Instance.PlatformArray.Length == 1);
        Click("LeaderboardButton");
        Assert.Equal("", Text("Name1"));

        // This reply has three star-separated parts but no link fields, so PlatformArray gets
        // three entries and AppLink stays empty.
        body = "dbResult:0*visible*1_dbResult";
        Scenes.Platform = GameManager.ePlatform.Platform_UNITY_STANDALONE_WIN;
        Restart();
        Assert.Equal(3, LeaderBoardManager.Instance.PlatformArray.Length);
        Assert.Empty(GameManager.Instance.AppLink);
    }

    [Fact]
    public void InternetCheckConnectsToTheServiceAndFailsWithoutIt()
    {
        Serve();
        Start();
        Assert.True(InternetController.Instance.ConnectToURI(Scenes.ScoreServiceUrl));
        Service.Stop();
        // The same check fails once the server stops.
        Assert.False(InternetController.Instance.ConnectToURI(Scenes.ScoreServiceUrl));
    }

    [Fact]
    public void ScoreServiceCallsStoreAndFetchPlayers()
    {
        Serve();
        Start();
        Assert.Equal(DBManager.gdbStatusCode.Success, DBManager.Instance.AddPlayerInfo("Ann", "ann", 90, true));
        // AddPlayerInfo reports Success before the store is seen, so Reply polls until the service
        // holds 90.
        Reply(() => Service.ScoreOf("ann") == 90);
        Assert.Equal(DBManager.gdbStatusCode.Success, DBManager.Instance.WaitForResponseForRetrievingValues(Scenes.ScoreServiceUrl + "?op=getSortedPlayerList"));
        Assert.Contains("ann", LeaderBoardManager.Instance.UserProfileArray);

        Service.Stop();
        Assert.Equal(DBManager.gdbStatusCode.QueryFailure, DBManager.Instance.WaitForResponseForRetrievingPlatforms(Scenes.ScoreServiceUrl + "?op=getPlatFormLink"));
        // With IsInternetAvailable forced false, UpdateHighScore returns Error.
        InternetController.Instance.IsInternetAvailable = false;
        Assert.Equal(DBManager.gdbStatusCode.Error, DBManager.Instance.UpdateHighScore("Ann", "ann", 95, true));
    }

    [Fact]
    public void LeaderboardRowsFollowTheReplyTotalAndTwelveFieldRows()
    {
        // Key "b" matches row C, so that row gets the highlight.
        Profile("Me", "b", 0);
        Start();
        string Row(string name, string key, int score)
        {
            // Each row is twelve star-joined fields, six label/value pairs.
            return string.Join("*", "rank", "1", "id", "1", "valPlayer", name, "UniqueKeyPlayer", key, "HighScorePlayer", score.ToString(), "valPlatform", "");
        }
        // The total of 3 limits the rows shown. D is dropped, and the row with an empty name shows
        // a blank name.
        LeaderBoardManager.Instance.SetUserProfileArray(string.Join("*", "0", "total", "3", Row("A", "a", 9), Row("", "x", 8), Row("C", "b", 7), Row("D", "d", 6)).Split('*'));
        Click("LeaderboardButton");
        Assert.Equal(new[] { "A", "9", "", "C", "7", "" }, new[] { "Name1", "Score1", "Name2", "Name3", "Score3", "Name4" }.Select(Text));
        Assert.Equal(LeaderBoardManager.Instance.LabelColor, GameObject.Find("Name3").GetComponent<UnityEngine.UI.Text>().color);
    }
}
