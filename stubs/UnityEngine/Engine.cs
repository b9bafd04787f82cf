// A plain stand-in for the Unity engine, not Unity: the frame loop, which is the host's one hook.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        // The active scene's objects
        internal static List<GameObject> objects = new List<GameObject>();

        // Runs one frame of deltaTime seconds as Unity does: Awake for the new scripts, then Start, then Update,
        // then the Invokes and coroutines whose time has come, then the bodies move
        public static void RunFrame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            Time.timeSinceLevelLoad += deltaTime;

            foreach (var script in Running(false).Where(script => !script.awoken))
            {
                script.awoken = true;
                script.Call("Awake");
            }
            foreach (var script in Running(true).Where(script => !script.started))
            {
                script.started = true;
                script.Call("Start");
            }
            foreach (var script in Running(true))
            {
                script.Call("Update");
            }
            MonoBehaviour.RunTimers();
            // Bodies move once per frame by that frame's deltaTime, after Update. Unity steps
            // physics at a fixed timestep before Update.
            foreach (var body in objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Rigidbody>()))
            {
                body.Move();
            }
            Input.EndFrame();
        }

        // The scripts on active objects, looked at one by one as the frame reaches them
        private static IEnumerable<MonoBehaviour> Running(bool enabledOnly) =>
            objects.ToList().Where(o => o.activeInHierarchy)
                .SelectMany(o => o.components.OfType<MonoBehaviour>().ToList())
                .Where(script => !script.gameObject.ended && (script.enabled || !enabledOnly));

        internal static void EndScene()
        {
            objects.ForEach(o => o.ended = true);
            objects = new List<GameObject>();
            Time.timeSinceLevelLoad = 0;
        }

        // A fresh scene, time, input and PlayerPrefs
        public static void Reset()
        {
            EndScene();
            MonoBehaviour.timers.Clear();
            Time.time = 0;
            Input.Clear();
            PlayerPrefs.DeleteAll();
        }
    }
}
