// The host's start: builds the build list, opens the menu scene and runs typed commands from
// standard input until quit, Quit in the game, or the end of input.
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        bool quit = false;
        Application.quitting += () => quit = true;
        Scenes.Load(args.Contains("--touch"));
        var commands = new Commands(Console.Out);
        string line;
        while (!quit && (line = Console.ReadLine()) != null)
            if (!commands.Run(line)) break;
        return 0;
    }
}
