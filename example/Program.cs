/*
 * Builds the game's scenes in code, loads the intro scene and then plays by reading commands from
 * standard input, one per line, until input ends or a line reads "quit". Main reads the option
 * pairs, Scenes.Register supplies the scenes and the collision layers, and each line goes to Run.
 * Run taps or holds keys, clicks, toggles or hovers named UI objects, sends messages, or prints
 * Scenes.State. A failing command prints its exception after "! " and the loop goes on.
 */
using System;
using System.Threading;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Starts the game as Unity would and plays it from commands on standard input, one a line.
/// Options: --platform NAME, --prefs FILE, --score-service URL, --seed N.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        Engine.PrefsPath = "prefs.json";
        // Options are read as name and value pairs. An unknown name skips its value, and a lone
        // trailing word is ignored. A bad platform or seed throws here, outside the command try
        // block, so the program stops. --seed sets UnityEngine.Random's starting state.
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            if (args[i] == "--platform")
                Scenes.Platform = (GameManager.ePlatform)Enum.Parse(typeof(GameManager.ePlatform), args[i + 1]);
            else if (args[i] == "--prefs")
                Engine.PrefsPath = args[i + 1];
            else if (args[i] == "--score-service")
                Scenes.ScoreServiceUrl = args[i + 1];
            else if (args[i] == "--seed")
                UnityEngine.Random.InitState(int.Parse(args[i + 1]));
        }
        // The scenes must be registered before LoadScene names one of them.
        Scenes.Register();
        SceneManager.LoadScene("intro");
        Engine.Frame();
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            try
            {
                // The split keeps at most four words, so for "send" everything after the method
                // name stays one argument, spaces included.
                Run(line.Trim().Split(new[] { ' ' }, 4, StringSplitOptions.RemoveEmptyEntries));
            }
            catch (Exception e)
            {
                Console.WriteLine("! " + e);
            }
        }
    }

    static void Run(string[] w)
    {
        if (w.Length == 0)
            return;
        switch (w[0])
        {
            case "frames":
                // Frames are paced a millisecond apart so that replies from the score service can arrive.
                for (int i = int.Parse(w[1]); i > 0; i--)
                {
                    Engine.Frame();
                    Thread.Sleep(1);
                }
                break;
            // A tap holds the key for exactly one Engine.Frame and then releases it.
            case "key":
                Engine.Hold(Key(w[1]));
                Engine.Frame();
                Engine.Release(Key(w[1]));
                break;
            case "hold":
                Engine.Hold(Key(w[1]));
                break;
            case "release":
                Engine.Release(Key(w[1]));
                break;
            case "click":
                // The listeners are invoked directly, without any pointer event.
                Find(w[1]).GetComponent<Button>().onClick.Invoke();
                break;
            case "toggle":
                Toggle toggle = Find(w[1]).GetComponent<Toggle>();
                // Flipping isOn always changes the value, so the toggle's onValueChanged listeners
                // fire; Scenes wires these to the settings checkboxes.
                toggle.isOn = !toggle.isOn;
                break;
            case "hover":
                // A PointerEventData with no EventSystem is passed to the first handler found. An
                // object without a handler throws, and Main reports the error.
                Find(w[1]).GetComponent<IPointerEnterHandler>().OnPointerEnter(new PointerEventData(null));
                break;
            case "leave":
                Find(w[1]).GetComponent<IPointerExitHandler>().OnPointerExit(new PointerEventData(null));
                break;
            case "send":
                // Without a fourth word, the method gets an empty string.
                Find(w[1]).SendMessage(w[2], w.Length > 3 ? w[3] : "");
                break;
            case "state":
                Console.Write(Scenes.State());
                break;
            default:
                Console.WriteLine("! commands: frames N, key K, hold K, release K, click NAME, toggle NAME, hover NAME, leave NAME, send OBJECT METHOD ARG, state, quit");
                break;
        }
    }

    static KeyCode Key(string name)
    {
        // This takes a case-sensitive KeyCode name such as UpArrow, Space or Alpha1; an unknown
        // name throws.
        return (KeyCode)Enum.Parse(typeof(KeyCode), name);
    }

    static GameObject Find(string name)
    {
        // GameObject.Find sees only active objects, so a closed menu and its buttons can't be
        // named until something opens them.
        GameObject go = GameObject.Find(name);
        if (go == null)
            throw new ArgumentException("no active object " + name);
        return go;
    }
}
