using System;
using System.IO;
using admob;
using Heyzap;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// PlayerPrefs, Time, IsBarrierCollide and the ads' readiness are static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts levels as the level menu and example/ do, from a clean slate of saved values and ads.
/// </summary>
public static class Levels
{
    public static Scene Start(int level, int mood)
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("Level", level);
        PlayerPrefs.SetInt("LevelMood", mood);
        Advertisement.Ready = false;
        HZInterstitialAd.Available = false;
        HZVideoAd.Available = false;
        Admob.Instance().InterstitialReady = false;
        Scene scene = new Scene();
        scene.Start();
        return scene;
    }

    public static void Frames(int count)
    {
        for (int frame = 0; frame < count; frame++)
        {
            Engine.RunFrame(Scene.FrameLength);
        }
    }

    public static string Output(Action action)
    {
        TextWriter before = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(before);
        }
        return output.ToString();
    }
}
