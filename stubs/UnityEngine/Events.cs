// Stand-in for UnityEngine.Events: UnityAction delegates and UnityEvent / UnityEvent<T0> / UnityEvent<T0, T1> holding listeners
// added at run time (AddListener/RemoveListener/RemoveAllListeners/Invoke).
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    [Serializable]
    public abstract class UnityEventBase
    {
        internal readonly List<Delegate> calls = new List<Delegate>();
        internal void Add(Delegate d) { if (d != null) this.calls.Add(d); }
        internal void Remove(Delegate d) { int i = this.calls.LastIndexOf(d); if (i >= 0) this.calls.RemoveAt(i); }
        public void RemoveAllListeners() { this.calls.Clear(); }
        /// <summary>A copy made by Instantiate: listeners added at run time are not copied (as in Unity).</summary>
        internal UnityEventBase CopyPersistent() { return (UnityEventBase)Activator.CreateInstance(this.GetType(), true); }
        internal Delegate[] Snapshot() { return this.calls.ToArray(); }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) { this.Add(call); }
        public void RemoveListener(UnityAction call) { this.Remove(call); }
        public void Invoke() { foreach (Delegate d in this.Snapshot()) ((UnityAction)d)(); }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) { this.Add(call); }
        public void RemoveListener(UnityAction<T0> call) { this.Remove(call); }
        public void Invoke(T0 arg0) { foreach (Delegate d in this.Snapshot()) ((UnityAction<T0>)d)(arg0); }
    }

    [Serializable]
    public class UnityEvent<T0, T1> : UnityEventBase
    {
        public void AddListener(UnityAction<T0, T1> call) { this.Add(call); }
        public void RemoveListener(UnityAction<T0, T1> call) { this.Remove(call); }
        public void Invoke(T0 arg0, T1 arg1) { foreach (Delegate d in this.Snapshot()) ((UnityAction<T0, T1>)d)(arg0, arg1); }
    }
}
