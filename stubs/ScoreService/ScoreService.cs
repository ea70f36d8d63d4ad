// Stand-in for the game's score server (not the server itself): an HTTP listener on 127.0.0.1 that
// answers DBManager's ops from scores it keeps in memory, in the reply format the game parses: the
// payload between "dbResult:" and "_dbResult", fields split by '*'.
//   dotnet run --project stubs/ScoreService -- --port 8080 [--reset KEY]... [--link PLATFORM=URL]...
// --reset marks a player's key for a server-side high-score reset; --link makes a platform's
// more-games link visible.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;

public class ScoreService
{
    class Entry
    {
        public int Id, Score;
        public string Name, Key;
    }

    readonly HttpListener _listener = new HttpListener();
    readonly Dictionary<string, Entry> _players = new Dictionary<string, Entry>();
    public readonly HashSet<string> ResetKeys = new HashSet<string>();
    public readonly Dictionary<string, string> Links = new Dictionary<string, string>();

    public ScoreService(int port)
    {
        _listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
    }

    public static void Main(string[] args)
    {
        ScoreService service = new ScoreService(8080);
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            if (args[i] == "--port")
                service = new ScoreService(int.Parse(args[i + 1]));
        }
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            if (args[i] == "--reset")
                service.ResetKeys.Add(args[i + 1]);
            else if (args[i] == "--link")
                service.Links[args[i + 1].Split('=')[0]] = args[i + 1].Substring(args[i + 1].IndexOf('=') + 1);
        }
        service.Start();
        Console.WriteLine("score service listening on " + service._listener.Prefixes.First());
        Thread.Sleep(Timeout.Infinite);
    }

    public void Start()
    {
        _listener.Start();
        new Thread(Serve) { IsBackground = true }.Start();
    }

    public void Stop()
    {
        _listener.Close();
    }

    /// <summary>The score kept for a player's key, or -1 when there is none.</summary>
    public int ScoreOf(string key)
    {
        lock (_players)
            return _players.TryGetValue(key, out Entry e) ? e.Score : -1;
    }

    void Serve()
    {
        while (_listener.IsListening)
        {
            try
            {
                HttpListenerContext context = _listener.GetContext();
                string reply;
                lock (_players)
                    reply = "dbResult:" + Answer(context.Request.QueryString) + "_dbResult";
                byte[] body = System.Text.Encoding.UTF8.GetBytes(reply);
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
            catch (Exception e) when (e is HttpListenerException || e is ObjectDisposedException || e is InvalidOperationException)
            {
                // A closed listener or a client gone before its reply; the loop ends when stopped.
            }
        }
    }

    string Answer(System.Collections.Specialized.NameValueCollection query)
    {
        string key = query["UniqueKeyPlayer"];
        switch (query["op"])
        {
            case "AddPlayerInfo":
            case "UpdateHighScore":
                int score = int.Parse(query["HighScorePlayer"]);
                if (!_players.TryGetValue(key, out Entry entry))
                    _players[key] = entry = new Entry { Id = _players.Count + 1, Key = key, Score = score };
                entry.Name = query["valPlayer"];
                entry.Score = query["op"] == "AddPlayerInfo" ? score : Math.Max(entry.Score, score);
                return "0";
            case "ResetScore":
                if (!ResetKeys.Remove(key))
                    return "0";
                if (_players.ContainsKey(key))
                    _players[key].Score = 0;
                return "1";
            case "getSortedPlayerList":
                List<Entry> sorted = _players.Values.OrderByDescending(e => e.Score).ThenBy(e => e.Id).ToList();
                // A status, the total at index 2, then twelve fields a player: name, key and score
                // at 5, 7 and 9 of each row.
                return string.Join("*", new[] { "0", "total", sorted.Count.ToString() }.Concat(sorted.SelectMany((e, i) => new[]
                {
                    "rank", (i + 1).ToString(), "id", e.Id.ToString(), "valPlayer", e.Name, "UniqueKeyPlayer", e.Key,
                    "HighScorePlayer", e.Score.ToString(), "valPlatform", ""
                })));
            case "getPlatFormLink":
                string platform = query["valPlatform"] ?? "";
                bool visible = Links.TryGetValue(platform, out string link);
                // The visible flag at index 2 and the link at index 10.
                return string.Join("*", "0", "visible", visible ? "1" : "0", "valPlatform", platform, "links", Links.Count.ToString(),
                    "valDescription", "", "valLink", link ?? "");
            default:
                return "0";
        }
    }
}
