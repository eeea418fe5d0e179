using System;
using UnityEngine;
using UnityEngine.SceneManagement;

// The start of the program: registers the build list, loads index 0 and reads commands from standard input,
// one a line, until the input ends or "quit".
public static class Program
{
    public static int Main(string[] args)
    {
        Commands commands = Boot();
        string line;
        while (!commands.QuitRequested && !StandIn.QuitRequested && (line = Console.In.ReadLine()) != null)
        {
            commands.Execute(line);
        }
        return 0;
    }

    // What the Unity player does at start: the build list registered, build index 0 loaded; the commands that feed it.
    public static Commands Boot()
    {
        BuildList.Register();
        Commands.Load = path =>
        {
            BuildList.Load(path);
            return null;
        };
        SceneManager.LoadScene(0);
        return new Commands();
    }
}
