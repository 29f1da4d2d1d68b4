using System;
using UnityEngine;

/// <summary>
/// Starts the game at the main menu (or the build index given first) and reads one input event a
/// line from standard input until it ends or the game quits.
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        Host.Start(args.Length > 0 ? int.Parse(args[0]) : 1);
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null) Host.Handle(line);
        return 0;
    }
}
