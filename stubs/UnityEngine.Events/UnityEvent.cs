// Stands in for Unity's engine: UnityEngine.Events (UnityAction delegates and UnityEvent with persistent and runtime
// listeners). A persistent listener is what Unity saves in a scene or prefab; in a prefab file it reads
//   "onClick": {"calls": [{"target": {"ref": "Path/To/Obj", "type": "ComponentType"}, "method": "Name", "arg": "optional"}]}
// and Instantiate keeps it, its target remapped into the clone.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    [Serializable]
    public class PersistentCall
    {
        public Object target;
        public string method;
        public string arg;

        // The method takes the event's arguments, or the one saved argument, or none.
        internal void Invoke(object[] args)
        {
            if (target == null)
            {
                return;
            }
            foreach (MethodInfo m in target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (m.Name != method)
                {
                    continue;
                }
                ParameterInfo[] ps = m.GetParameters();
                if (arg == null && ps.Length == args.Length)
                {
                    m.Invoke(target, args);
                    return;
                }
                if (arg != null && ps.Length == 1)
                {
                    Type t = ps[0].ParameterType;
                    m.Invoke(target, new object[] { t.IsEnum ? Enum.Parse(t, arg) : System.Convert.ChangeType(arg, t, System.Globalization.CultureInfo.InvariantCulture) });
                    return;
                }
            }
            throw new MissingMethodException(target.GetType().Name, method);
        }
    }

    // Persistent listeners run first, then runtime ones; runtime listeners run in the order added; a listener added or removed during Invoke takes effect from the next Invoke.
    [Serializable]
    public abstract class UnityEventBase
    {
        public List<PersistentCall> calls = new List<PersistentCall>();

        [NonSerialized]
        readonly List<Delegate> m_Calls = new List<Delegate>();

        protected void InvokePersistent(params object[] args)
        {
            foreach (PersistentCall c in new List<PersistentCall>(calls))
            {
                c.Invoke(args);
            }
        }

        protected void AddCall(Delegate call) { m_Calls.Add(call); }

        // As Unity: every registration of an equal delegate goes.
        protected void RemoveCall(Delegate call) { m_Calls.RemoveAll(d => d.Equals(call)); }

        protected List<Delegate> Calls() { return new List<Delegate>(m_Calls); }

        public void RemoveAllListeners() { m_Calls.Clear(); }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) { AddCall(call); }
        public void RemoveListener(UnityAction call) { RemoveCall(call); }

        public void Invoke()
        {
            InvokePersistent();
            foreach (Delegate d in Calls())
            {
                ((UnityAction)d)();
            }
        }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) { AddCall(call); }
        public void RemoveListener(UnityAction<T0> call) { RemoveCall(call); }

        public void Invoke(T0 arg0)
        {
            InvokePersistent(arg0);
            foreach (Delegate d in Calls())
            {
                ((UnityAction<T0>)d)(arg0);
            }
        }
    }
}
