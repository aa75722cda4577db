using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the example as a player would, from fresh PlayerPrefs, and types its commands.
/// </summary>
public abstract class Game : IDisposable
{
    readonly StringWriter output = new StringWriter();

    protected Game()
    {
        PlayerPrefs.file = Path.GetTempFileName();
        GamePlay.NextLevel = false;
        AudioListener.pause = false;
        Application.quitRequested = false;
        Console.SetOut(output);
        Program.Start();
    }

    public void Dispose() => File.Delete(PlayerPrefs.file);

    protected string Printed => output.ToString();

    protected static void Type(params string[] commands)
    {
        foreach (var command in commands)
            Program.Command(command);
    }

    protected static void Open(string scene)
    {
        SceneManager.LoadScene(scene);
        Engine.Frame();
    }

    /// <summary>Picks a level in the menu, locked or not, and waits until it has started.</summary>
    protected static void Level(int num)
    {
        Open("MainMenu");
        Find("MainMenu").GetComponent<MainMenu>().onLevelClick(num);
        Engine.Run(6.02f);
    }

    protected static GameObject Find(string name) => Engine.objects.First(o => o.name == name);

    protected static bool Shows(string name) => Find(name).activeInHierarchy;
}
