using System;
using UnityEngine;

/// <summary>
/// The start: does the engine's part for the game. It loads scene 0 (the loader), which opens the
/// main scene by itself, then plays typed commands, one a line, until quit or the end of the input.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        string save = args.Length == 2 && args[0] == "--save" ? args[1] : "playerprefs.prefs";
        Commands.StartGame(save);
        var commands = new Commands();
        bool echo = Console.IsInputRedirected;
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (echo && line.Trim().Length > 0) Console.WriteLine("> " + line.Trim());
            if (!commands.Execute(line)) break;
        }
        PlayerPrefs.Save();
    }
}
