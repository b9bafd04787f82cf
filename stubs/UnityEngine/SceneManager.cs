// A plain stand-in for the Unity engine, not Unity: scene loading; the host builds each scene's objects.
using System;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        private static string activeSceneName = "";

        // Tells the host which scene to build
        public static event Action<Scene> sceneLoaded;

        public static Scene GetActiveScene() => new Scene { name = activeSceneName };

        // The current scene's objects end and no longer run
        public static void LoadScene(string sceneName)
        {
            Engine.EndScene();
            activeSceneName = sceneName;
            sceneLoaded?.Invoke(GetActiveScene());
        }
    }
}
