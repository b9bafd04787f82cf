// A plain stand-in for the Unity engine, not Unity: the scripts' base, with their coroutines and Invokes.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        // The coroutines and Invokes waiting for their time
        internal static readonly List<(MonoBehaviour owner, IEnumerator routine, bool coroutine, float at)> timers = new List<(MonoBehaviour, IEnumerator, bool, float)>();

        internal bool awoken;
        internal bool started;

        public void StartCoroutine(IEnumerator routine) => Step(routine, true);

        public void StopAllCoroutines() => timers.RemoveAll(timer => timer.owner == this && timer.coroutine);

        public void Invoke(string methodName, float time) => timers.Add((this, Later(methodName), false, Time.time + time));

        private IEnumerator Later(string methodName)
        {
            Call(methodName);
            yield break;
        }

        // Runs a routine to its next yield, and has it wait for the time that the yield asks
        private void Step(IEnumerator routine, bool coroutine)
        {
            if (routine.MoveNext())
            {
                timers.Add((this, routine, coroutine, Time.time + (routine.Current is WaitForSeconds wait ? wait.seconds : 0)));
            }
        }

        internal static void RunTimers()
        {
            foreach (var timer in timers.Where(timer => timer.at <= Time.time).ToList())
            {
                if (timers.Remove(timer) && !timer.owner.gameObject.ended)
                {
                    timer.owner.Step(timer.routine, timer.coroutine);
                }
            }
        }

        // Calls a method by name as Unity does, private ones and those of base scripts too
        internal void Call(string methodName, params object[] args)
        {
            for (var type = GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
            {
                var method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == args.Length);
                if (method != null)
                {
                    method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
                    return;
                }
            }
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }
}
