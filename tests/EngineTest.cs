using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is static: one test at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a fresh scene, time, input, PlayerPrefs and data folder, and sees the scenes loaded
public abstract class EngineTest
{
    protected static readonly List<string> loaded = new List<string>();

    /// <summary>
    /// Subscribed once per process. The list is cleared per test instead, so handlers never pile
    /// up.
    /// </summary>
    static EngineTest() => SceneManager.sceneLoaded += scene => loaded.Add(scene.name);

    protected EngineTest()
    {
        Engine.Reset();
        loaded.Clear();
        var dataFolder = Path.Combine(Path.GetTempPath(), "bump-boss-tests");
        if (Directory.Exists(dataFolder))
        {
            // Recursive delete, because earlier tests leave a save file inside.
            Directory.Delete(dataFolder, true);
        }
        Application.persistentDataPath = dataFolder;
    }
}
