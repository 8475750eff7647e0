// The host's part of the plain Unity stand-in: what Unity's player does and no game script calls.
// It runs the frames and takes the pointer; the example and the tests build the scene and deliver
// triggers, collisions, clicks and drags themselves.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class UnityHost
    {
        internal static double Now;
        internal static int FrameCount;
        internal static readonly List<Behaviour> behaviours = new List<Behaviour>();

        // One frame: Start where due, Update, due Invokes, coroutines whose wait is over, LateUpdate.
        public static void Frame(float deltaTime)
        {
            FrameCount++;
            Time.deltaTime = deltaTime * Time.timeScale;
            Now += Time.deltaTime;
            Input.NextFrame();
            foreach (Behaviour behaviour in Live<Behaviour>().Where(b => !b.started))
            {
                behaviour.started = true;
                behaviour.Send("Start");
            }
            foreach (Behaviour behaviour in Live<Behaviour>().Where(b => b.started)) behaviour.Send("Update");
            foreach (MonoBehaviour script in Live<MonoBehaviour>())
                foreach (var invoke in script.invokes.Where(i => i.at <= Now + 1e-5).ToList())
                {
                    script.invokes.Remove(invoke);
                    if (script.Live) script.Send(invoke.method);
                }
            foreach (MonoBehaviour script in Live<MonoBehaviour>())
                foreach (Coroutine coroutine in script.coroutines.Where(c => c.Due).ToList())
                    if (script.Live && script.coroutines.Contains(coroutine) && !coroutine.Step()) script.coroutines.Remove(coroutine);
            foreach (Behaviour behaviour in Live<Behaviour>().Where(b => b.started)) behaviour.Send("LateUpdate");
            behaviours.RemoveAll(b => !b.IsAlive);
        }

        static IEnumerable<T> Live<T>() where T : Behaviour => behaviours.OfType<T>().ToList().Where(b => b.Live);

        // Frames of 0.02 s.
        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / 0.02f); i++) Frame(0.02f);
        }

        // Throws the scene away: destroys every object, with its invokes and coroutines, and resets Time.
        public static void Clear()
        {
            foreach (GameObject root in GameObject.all.Where(g => g.transform.parent == null).ToList()) Object.Destroy(root);
            behaviours.Clear();
            Now = 0;
            FrameCount = 0;
            Time.timeScale = 1;
        }
    }

    // The pointer. Press and Release are the host's calls; each is seen during the next frame.
    public static class Input
    {
        static bool pressed, released, down, up;

        public static Vector3 mousePosition { get; private set; }
        public static bool GetMouseButtonDown(int button) => button == 0 && down;
        public static bool GetMouseButtonUp(int button) => button == 0 && up;

        public static void Press(Vector3 point) { mousePosition = point; pressed = true; }
        public static void Release(Vector3 point) { mousePosition = point; released = true; }

        internal static void NextFrame()
        {
            down = pressed;
            up = released;
            pressed = released = false;
        }
    }
}
