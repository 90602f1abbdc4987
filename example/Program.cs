using System;
using UnityEngine;

/// <summary>
/// The host's part: loads the first scene, then runs the player's commands from standard input,
/// one a line, until quit, Application.Quit or the end of the input.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        Host.LoadScene("Startup");
        string line;
        while (!Host.QuitRequested && (line = Console.ReadLine()) != null)
        {
            if (!Commands.Run(line)) break;
        }
    }
}
