// Stand-in for the engine's API: MonoBehaviour (scripts), coroutines and their yield instructions.
using System;
using System.Collections;
using System.Linq;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    /// <summary>A running coroutine; yielding it waits until it is done.</summary>
    public sealed class Coroutine : YieldInstruction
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

        public static void print(object message) { Debug.Log(message); }

        public Coroutine StartCoroutine(IEnumerator routine) { return Start(routine, null); }
        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
        public Coroutine StartCoroutine(string methodName, object value)
        {
            object r = Host.Call(this, methodName, value, false);
            if (r is IEnumerator e) return Start(e, methodName);
            Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
            return null;
        }
        public Coroutine StartCoroutine_Auto(IEnumerator routine) { return Start(routine, null); }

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
        public void StopCoroutine(IEnumerator routine)
        {
            foreach (Coroutine c in Host.coroutines.Where(c => c.owner == this && c.routine == routine).ToArray()) Host.StopCoroutine(c);
        }
        public void StopCoroutine(Coroutine routine) { if (routine != null) Host.StopCoroutine(routine); }
        public void StopAllCoroutines()
        {
            foreach (Coroutine c in Host.coroutines.Where(c => c.owner == this).ToArray()) Host.StopCoroutine(c);
        }

        /// <summary>Calls the named method after time seconds (game time).</summary>
        public void Invoke(string methodName, float time) { Start(InvokeLater(methodName, time), "Invoke:" + methodName); }
        public void CancelInvoke(string methodName) { StopCoroutine("Invoke:" + methodName); }
        public void CancelInvoke()
        {
            foreach (Coroutine c in Host.coroutines.Where(c => c.owner == this && c.methodName != null && c.methodName.StartsWith("Invoke:")).ToArray())
                Host.StopCoroutine(c);
        }
        IEnumerator InvokeLater(string methodName, float time)
        {
            yield return new WaitForSeconds(time);
            Host.Call(this, methodName, null, true);
        }
    }
}
