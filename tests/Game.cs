using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// PlayerPrefs, Time and the scene are static: one test at a time, each from a clean start.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the example's scenes with the commands a player types.</summary>
public abstract class Game
{
    readonly StringWriter output = new StringWriter();

    protected Game()
    {
        Console.SetOut(output);
        PlayerPrefs.DeleteAll();
        UIManager.currentCar = 0;
        Scenes.Register();
        Engine.Start(0);
    }

    /// <summary>Runs the commands and returns what they printed.</summary>
    protected string Play(params string[] lines)
    {
        output.GetStringBuilder().Clear();
        foreach (string line in lines) Player.Run(line);
        return output.ToString();
    }

    /// <summary>Continues into the farm at the level saved for it.</summary>
    protected string Farm(int level)
    {
        PlayerPrefs.SetInt("CurrentSave", level);
        return Play("wait 1", "click Menu Continue", "wait 0.1");
    }

    protected static GameObject Find(string name) { return Engine.Find(name, false); }
    protected static T Get<T>(string name) { return Find(name).GetComponent<T>(); }
    protected static int CurrentLevel { get { return PlayerPrefs.GetInt("currentLevel"); } }
    protected static string Title { get { return Get<Text>("TxtLabel").text; } }
    protected static string TextureOf(string name) { return Get<MeshRenderer>(name).material.mainTexture.name; }
}
