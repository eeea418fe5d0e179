using System;

// The start of the program: registers the build list, loads index 0 and reads commands from standard input,
// one a line, until the input ends or "quit".
public static class Program
{
    public static int Main(string[] args)
    {
        // HOOK (lead): register the build list, set Commands.Load and load build index 0 here.
        Commands commands = new Commands();
        string line;
        while (!commands.QuitRequested && (line = Console.In.ReadLine()) != null)
        {
            commands.Execute(line);
        }
        return 0;
    }
}
