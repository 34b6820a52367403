// Stand-in for the engine's API: MonoBehaviour (scripts), coroutines and their yield instructions.
using System;
using System.Collections;
using System.Linq;

namespace UnityEngine
{
    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame { }

    /// <summary>A running coroutine; yielding it waits until it is done.</summary>
    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string methodName;
        internal bool done;
        internal object waitingFor;   // null (next frame), WaitForSeconds, WaitForEndOfFrame or Coroutine
        internal double dueTime;
        internal int yieldFrame;

        /// <summary>Runs the routine to its next yield; false when finished or failed.</summary>
        internal void Step()
        {
            bool more;
            try { more = routine.MoveNext(); }
            catch (Exception e) { Host.Report(owner, methodName ?? "coroutine", e); more = false; }
            if (!more)
            {
                // A coroutine waiting for this one goes on at once, as in the engine.
                done = true;
                foreach (Coroutine parent in Host.coroutines.Where(c => c.waitingFor == this && !c.done).ToArray())
                {
                    parent.Step();
                    if (parent.done) Host.coroutines.Remove(parent);
                }
                return;
            }
            object y = routine.Current;
            if (y is IEnumerator nested) y = owner.StartCoroutine(nested);
            waitingFor = y;
            yieldFrame = Time.frameCount;
            if (y is WaitForSeconds w) dueTime = Time.timeD + w.seconds;
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, isOn;

        public Coroutine StartCoroutine(IEnumerator routine) { return Start(routine, null); }
        public Coroutine StartCoroutine(string methodName)
        {
            object r = Host.Call(this, methodName, null, false);
            if (r is IEnumerator e) return Start(e, methodName);
            Debug.Log("Coroutine '" + methodName + "' couldn't be started!");
            return null;
        }

        Coroutine Start(IEnumerator routine, string methodName)
        {
            var c = new Coroutine { owner = this, routine = routine, methodName = methodName };
            // The engine refuses to start coroutines on inactive objects.
            if (destroyed || !gameObject.activeInHierarchy) { c.done = true; return c; }
            Host.coroutines.Add(c);
            c.Step();
            if (c.done) Host.coroutines.Remove(c);
            return c;
        }

        public void StopCoroutine(string methodName)
        {
            foreach (Coroutine c in Host.coroutines.Where(c => c.owner == this && c.methodName == methodName).ToArray()) Host.StopCoroutine(c);
        }
    }
}
