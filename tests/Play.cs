using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game through the example's scene builders and plays it as the example's commands do.
/// </summary>
public abstract class Play : IDisposable
{
    protected ScoreService Service;

    protected Play()
    {
        Engine.Reset();
        Engine.PrefsPath = Path.GetTempFileName();
        File.Delete(Engine.PrefsPath);
        UnityEngine.Random.InitState(7);
        Scenes.Platform = GameManager.ePlatform.Platform_UNITY_STANDALONE_WIN;
        Scenes.ScoreServiceUrl = "http://127.0.0.1:1/";
    }

    public void Dispose()
    {
        if (Service != null)
            Service.Stop();
        File.Delete(Engine.PrefsPath);
        Assert.Empty(Engine.Exceptions);
    }

    /// <summary>Starts the score-service stand-in on a free loopback port and points the game at it.</summary>
    protected void Serve()
    {
        int port = FreePort();
        Service = new ScoreService(port);
        Service.Start();
        Scenes.ScoreServiceUrl = "http://127.0.0.1:" + port + "/";
    }

    protected static int FreePort()
    {
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return port;
    }

    /// <summary>Loads the intro and plays into the startup menu.</summary>
    protected void Start()
    {
        Scenes.Register();
        SceneManager.LoadScene("intro");
        Frames(3);
    }

    /// <summary>From the startup menu, closes the daily award if it shows and starts a run.</summary>
    protected void StartRun()
    {
        Start();
        if (GameObject.Find("AwardCloseButton"))
            Click("AwardCloseButton");
        Click("PlayButton");
        Frames(2);
    }

    /// <summary>Starts the game again on the same saved prefs, as a player reopening it would.</summary>
    protected void Restart()
    {
        Engine.Reset();
        Start();
    }

    protected static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
            Engine.Frame();
    }

    /// <summary>Runs frames until the condition holds.</summary>
    protected static void Until(Func<bool> condition, int maxFrames = 3000)
    {
        for (int i = 0; !condition(); i++)
        {
            Assert.True(i < maxFrames, "condition not reached");
            Engine.Frame();
        }
    }

    /// <summary>Runs frames a millisecond apart until the condition holds, as replies from the service take time.</summary>
    protected static void Reply(Func<bool> condition)
    {
        Until(() => { Thread.Sleep(1); return condition(); }, 5000);
    }

    protected static void Key(KeyCode key)
    {
        Engine.Hold(key);
        Engine.Frame();
        Engine.Release(key);
    }

    protected static void Click(string name)
    {
        GameObject.Find(name).GetComponent<Button>().onClick.Invoke();
    }

    protected static string Text(string name)
    {
        return GameObject.Find(name).GetComponent<Text>().text;
    }

    protected static bool Active(string name)
    {
        return GameObject.Find(name) != null;
    }

    protected static void Flip(string name)
    {
        Toggle toggle = GameObject.Find(name).GetComponent<Toggle>();
        toggle.isOn = !toggle.isOn;
    }

    protected static Player Player
    {
        get { return UnityEngine.Object.FindObjectOfType<Player>(); }
    }

    /// <summary>Spawns an animal through AnimalSpawnManager at a distance ahead of the player.</summary>
    protected static T Spawn<T>(Animal.eAnimalName name, float ahead, LevelManager.eThreeLane lane) where T : Animal
    {
        float x = Player.transform.position.x + ahead;
        AIManager.Instance.AnimalSpawnManager.SpawnAnimal(name, lane, x, new Quaternion());
        return UnityEngine.Object.FindObjectsOfType<T>().First(a => a.transform.position.x == x);
    }

    /// <summary>A herd animal runs into the player from behind; waits for the game-over menu.</summary>
    protected static void Die()
    {
        Spawn<Wildebeast>(Animal.eAnimalName.Wildebeest, -3, Player.CurrentLane);
        Until(() => Active("GameOverMenu"), 300);
    }

    /// <summary>Lays a gadget in the player's way, as a tile holds one, and runs into it.</summary>
    protected static void Pickup<T>() where T : Component
    {
        GameObject gadget = new GameObject("Gadget");
        gadget.layer = Scenes.Pickups;
        gadget.AddComponent<BoxCollider2D>();
        gadget.AddComponent<T>();
        gadget.transform.position = Player.transform.position + new Vector3(2, 0);
        Until(() => !gadget, 100);
    }

    protected static System.Collections.Generic.List<GameObject> Pool(PoolManager.ePoolType type)
    {
        return PoolManager.Instance.PoolInfoArray[PoolManager.Instance.GetIndexOfPool(type)].PooledObjectsList;
    }

    /// <summary>Lays a coin from the level's pool at an offset from the player.</summary>
    protected static GameObject Coin(float x, float y)
    {
        GameObject coin = PoolManager.Instance.GetPooledObject(PoolManager.ePoolType.LEVEL_COINS);
        coin.transform.position = Player.transform.position + new Vector3(x, y);
        coin.SetActive(true);
        return coin;
    }
}
