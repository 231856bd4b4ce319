using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in's state is shared, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from a fresh install, ads on, on the example's scenes as the example joins them.</summary>
public abstract class Play
{
    protected Play()
    {
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        Advertisement.initialized = false;
        Advertisement.result = ShowResult.Finished;
        Scenes.Setup();
    }

    protected static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        Engine.Step(Scenes.Frame);
    }

    /// <summary>Loads the scene and, as a player would, closes an interstitial that paused its start.</summary>
    protected static void Enter(string scene)
    {
        Load(scene);
        if (Time.timeScale == 0) Scenes.Press("Resume");
    }

    /// <summary>Starts the scene again and again; returns the starts (from 1) that raised the count, each paused.</summary>
    protected static List<int> StartsThatRaise(Func<int> count, string scene, int starts)
    {
        List<int> raised = new List<int>();
        for (int start = 1; start <= starts; start++)
        {
            int before = count();
            Load(scene);
            if (count() == before) continue;
            raised.Add(start);
            Assert.Equal(0, Time.timeScale);
            Scenes.Press("Resume");
        }
        return raised;
    }

    protected static T Find<T>(string name) where T : Component => Scenes.Find(name).GetComponent<T>();
}
