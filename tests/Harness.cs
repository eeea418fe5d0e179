using System.IO;
using UnityEngine;

// Starts the Player as `dotnet run --project Player` does, on a clean engine, with PlayerPrefs in a temporary folder.
public static class Harness
{
    public static StringWriter Output;

    public static Commands Start()
    {
        Reset();
        return Program.Boot();
    }

    // A clean engine with the build list registered but nothing loaded.
    public static void Reset()
    {
        StandIn.Reset();
        StandIn.ClearScenes();
        BuildList.ResetBook();
        StandIn.PersistentDataPath = Directory.CreateTempSubdirectory("prejunior-test").FullName;
        Output = new StringWriter();
        StandIn.Output = Output;
    }

    // Runs each command line and returns what they printed.
    public static string Run(this Commands commands, params string[] lines)
    {
        string printed = "";
        foreach (string line in lines)
        {
            printed += commands.Execute(line) + "\n";
        }
        return printed;
    }
}
