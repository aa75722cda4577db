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

    /// <summary>Loads the level scene for a level, as the menu's level buttons do.</summary>
    protected static void Level(int num)
    {
        PlayerPrefs.SetInt("Level_num", num);
        SceneManager.LoadScene("GamePlay");
        Engine.Frame();
    }

    protected static GameObject Find(string name) => Engine.objects.First(o => o.name == name);

    protected static bool Shows(string name) => Find(name).activeInHierarchy;
}
