global using static Harness;
using System.IO;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Starts the Player as `dotnet run --project Player` does, on a clean engine, with PlayerPrefs in a temporary folder;
// and the look-ups that the test classes share.
public static class Harness
{
    // The UI scene's toolbar and the command lines that press its Check and Show All.
    public const string Toolbar = "UI_canvas/Navigation/Toolbar/";
    /// <summary>
    /// Command lines that press the toolbar's Check and Show All buttons.
    /// </summary>
    public const string Check = "click " + Toolbar + "CheckSocket/Check";
    public const string ShowAll = "click " + Toolbar + "ShowAllSocket/ShowAll";

    /// <summary>
    /// Replaced on every Reset, so Printed only sees the current start's output.
    /// </summary>
    public static StringWriter Output;

    public static Commands Start()
    {
        Reset();
        return Program.Boot();
    }

    // A clean engine with the build list registered but nothing loaded: what a new start of the program has (the
    // project's static fields as they start, a fixed Random seed so that a test runs the same each time), the saved
    // data in a new folder unless one is given.
    public static void Reset(string dataFolder = null)
    {
        // Static state outlives a test in one process, so each field the program keeps statically
        // is put back to its starting value.
        StandIn.Reset();
        StandIn.ClearScenes();
        BuildList.ResetBook();
        CursorControllerStatic.isCursorBrush = false;
        MyGameUtilities.descendant = null;
        MainSceneStaticManager.eyesController = null;
        Random.InitState(0);
        // Restart passes the old folder to keep saved data; otherwise a new temporary folder gives
        // every start empty PlayerPrefs.
        StandIn.PersistentDataPath = dataFolder ?? Directory.CreateTempSubdirectory("prejunior-test").FullName;
        Output = new StringWriter();
        StandIn.Output = Output;
    }

    // The Player started and run until the intro is over: the UI scene and the main menu up.
    public static Commands StartUp()
    {
        Commands commands = Start();
        // 12 s runs past the intro to the main menu.
        commands.Run("wait 12");
        return commands;
    }

    // The next start of the program on the same machine: a clean engine, the saved data (PlayerPrefs, files) kept.
    public static Commands Restart()
    {
        Reset(StandIn.PersistentDataPath);
        Commands commands = Program.Boot();
        commands.Run("wait 12");
        return commands;
    }

    // The Player up, then a page opened as the program opens pages (GameMaster.LoadSceneByPath) and run past its transition.
    public static Commands StartAt(string page, float wait = 3f)
    {
        Commands commands = StartUp();
        commands.Run("load " + page, "wait " + wait);
        return commands;
    }

    // Runs each command line and returns what they printed.
    public static string Run(this Commands commands, params string[] lines)
    {
        string printed = "";
        foreach (string line in lines)
        {
            // Each command's result is followed by a newline, so an empty result still adds a
            // line.
            printed += commands.Execute(line) + "\n";
        }
        return printed;
    }

    // Everything printed since the start, the host's lines (audio played, urls opened) included.
    public static string Printed()
    {
        return Output.ToString();
    }

    // What the command lines printed, the host's lines included.
    public static string Printed(Commands commands, params string[] lines)
    {
        // Marks the length before the lines run, so only what they printed, host lines included,
        // is returned.
        int mark = Output.ToString().Length;
        commands.Run(lines);
        return Output.ToString().Substring(mark);
    }

    public static T Get<T>(string path)
    {
        // Throws on a path that finds nothing, so a missing object fails the test where it is
        // read.
        return Commands.Find(path).GetComponent<T>();
    }

    public static bool Active(string path)
    {
        return Commands.Find(path) != null;
    }

    public static string Text(string path)
    {
        return Get<TMP_Text>(path).text;
    }

    public static string SpriteOf(string path)
    {
        Sprite sprite = Get<Image>(path).sprite;
        // A missing sprite gives null instead of throwing.
        return sprite == null ? null : sprite.name;
    }

    public static Color ColourOf(string path)
    {
        return Get<Graphic>(path).color;
    }

    public static GameMaster Master()
    {
        return GameObject.FindWithTag("GameMaster").GetComponent<GameMaster>();
    }

    public static bool Loaded(string scenePath)
    {
        return SceneManager.GetSceneByPath(scenePath).isLoaded;
    }

    // The celebrations that a page's task has started (they are made in the page's scene).
    public static int Celebrations(string scenePath)
    {
        int count = 0;
        foreach (GameObject root in SceneManager.GetSceneByPath(scenePath).GetRootGameObjects())
        {
            // Counts only root objects named "Celebration(Clone)" in that scene.
            count += root.name == "Celebration(Clone)" ? 1 : 0;
        }
        return count;
    }
}
