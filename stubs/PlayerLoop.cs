// Stand-in for the engine's player loop. The host calls Frame once per frame; it runs Awake and
// Start once, then Update and LateUpdate, on each enabled behaviour of each live active object,
// then resumes coroutines, Invokes and delayed Destroys that are due. Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        static readonly List<(double due, MonoBehaviour owner, Action action)> timers = new List<(double, MonoBehaviour, Action)>();
        static readonly List<(double due, MonoBehaviour owner, IEnumerator routine)> routines = new List<(double, MonoBehaviour, IEnumerator)>();
        static double clock;

        public static void Frame(float seconds)
        {
            Time.deltaTime = (Time.unscaledDeltaTime = seconds) * Time.timeScale;
            clock += Time.deltaTime;
            Input.NextFrame();
            var objects = GameObject.live.ToArray();
            Run(objects, b => !b.awoken, b => { b.awoken = true; b.Call("Awake"); });
            Run(objects, b => !b.started, b => { b.started = true; b.Call("Start"); });
            Run(objects, b => true, b => b.Call("Update"));
            Run(objects, b => true, b => b.Call("LateUpdate"));

            foreach (var r in routines.ToArray())
            {
                routines.Remove(r);
                if (r.owner && r.owner.gameObject.activeInHierarchy)
                {
                    if (r.due <= clock) Resume(r.owner, r.routine);
                    else routines.Add(r);
                }
            }
            foreach (var t in timers.Where(t => t.due <= clock).ToArray())
            {
                timers.Remove(t);
                if (t.owner is null || t.owner) t.action();
            }
        }

        static void Run(GameObject[] objects, Func<MonoBehaviour, bool> when, Action<MonoBehaviour> call)
        {
            foreach (var go in objects)
                foreach (var b in go.components.OfType<MonoBehaviour>().ToArray())
                    if (b && b.enabled && go.activeInHierarchy && when(b))
                        call(b);
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
                routines.Add((clock + (routine.Current is WaitForSeconds w ? w.seconds : 0), owner, routine));
        }

        internal static void After(float seconds, MonoBehaviour owner, Action action) => timers.Add((clock + seconds, owner, action));
    }

    public static class Time
    {
        public static float deltaTime;
        public static float unscaledDeltaTime;
        public static float timeScale = 1f;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }
}
