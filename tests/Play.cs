using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the example's scenes as a player would: commands go through the example's own parser.
/// </summary>
public abstract class Play
{
    /// <summary>The stub file server serves the downloads of every test's Startup; http_proxy points the game at it.</summary>
    static Play()
    {
        var server = FileServer.Start(System.IO.Path.Combine(System.AppContext.BaseDirectory, "files"), 0);
        System.Environment.SetEnvironmentVariable("http_proxy", "http://" + server.LocalEndpoint);
    }

    protected Play()
    {
        Host.Reset();
        Host.EchoLogs = false;
        Application.dataPath = System.IO.Path.Combine(System.AppContext.BaseDirectory, "Assets");
        Random.InitState(1);
        Scenes.Register();
        Host.LoadScene("Startup");
    }

    protected static void Do(params string[] lines)
    {
        foreach (string line in lines) Commands.Run(line);
    }

    /// <summary>From Startup through the language button to MainMenu.</summary>
    protected static void ToMainMenu() { Do("click English", "wait 0.5"); }

    protected static GameObject Active(string path) { return Host.Find(path); }

    protected static string TextOf(string path) { return Host.Find(path).GetComponent<Text>().text; }

    protected static bool Logged(string line) { return Host.Logs.Any(l => l.Contains(line)); }
}
