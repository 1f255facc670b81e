// Stand-in for CATJDialog's callback source and hookup: callbacks registered by notification, called by method name through reflection.
using System;
using System.Reflection;

namespace com.quavanex.catjdialog
{
    public class CATCallbackSource
    {
        private class Callback
        {
            public CATNotification notification;
            public Object target;
            public String method;
            public Object data;
        }

        private java.util.Vector _callbacks = new java.util.Vector();

        public virtual void addCallback(CATNotification iNotification, Object iTarget, String iMethod, Object iData)
        {
            if (iNotification == null || iTarget == null || iMethod == null) return;
            if (find(iNotification, iTarget, iMethod) != null) return;
            Callback cb = new Callback();
            cb.notification = iNotification; cb.target = iTarget; cb.method = iMethod; cb.data = iData;
            _callbacks.addElement(cb);
        }

        public virtual void removeCallback(CATNotification iNotification, Object iTarget, String iMethod, Object iData)
        {
            Callback cb = find(iNotification, iTarget, iMethod);
            if (cb != null) _callbacks.removeElement(cb);
        }

        private Callback find(CATNotification iNotification, Object iTarget, String iMethod)
        {
            for (int i = 0; i < _callbacks.size(); i++)
            {
                Callback cb = (Callback)_callbacks.elementAt(i);
                if (cb.target == iTarget && cb.method == iMethod && cb.notification.Equals(iNotification)) return cb;
            }
            return null;
        }

        // The dialog passed as source to the callbacks: the sending dialog, null for other sources.
        protected virtual CATDialog getCallbackSource() { return null; }

        public virtual void sendNotification(CATNotification iNotification)
        {
            if (iNotification == null) return;
            Object[] snapshot = new Object[_callbacks.size()];
            _callbacks.copyInto(snapshot);
            foreach (Callback cb in snapshot)
            {
                if (!_callbacks.contains(cb) || !cb.notification.Equals(iNotification)) continue;
                invoke(cb.target, cb.method, new Object[] { getCallbackSource(), iNotification, cb.data });
            }
        }

        // Calls the method of that name whose parameters accept the arguments.
        public static Object invoke(Object iTarget, String iMethod, Object[] iArgs)
        {
            Type type = iTarget is Type ? (Type)iTarget : iTarget.GetType();
            foreach (MethodInfo m in type.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.FlattenHierarchy))
            {
                if (m.Name != iMethod || !accepts(m.GetParameters(), iArgs)) continue;
                try
                {
                    return m.Invoke(m.IsStatic ? null : iTarget, iArgs);
                }
                catch (TargetInvocationException e)
                {
                    System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                }
            }
            java.lang.System.err.println("CATCallbackSource: no method " + type.FullName + "." + iMethod + " for these arguments");
            return null;
        }

        private static bool accepts(ParameterInfo[] iParams, Object[] iArgs)
        {
            if (iParams.Length != iArgs.Length) return false;
            for (int i = 0; i < iParams.Length; i++)
            {
                Type t = iParams[i].ParameterType;
                if (iArgs[i] == null ? (t.IsValueType && Nullable.GetUnderlyingType(t) == null) : !t.IsInstanceOfType(iArgs[i])) return false;
            }
            return true;
        }

        public new virtual Object MemberwiseClone() { return base.MemberwiseClone(); }
    }

    // The session's hookup: a callback source shared by all the widgets of one session.
    public class CATHookup : CATCallbackSource
    {
        private static System.Collections.Hashtable _hookups = new System.Collections.Hashtable();
        private static readonly Object NO_SESSION = new Object();

        public static CATHookup getHookup(com.quavanex.catjsystem.CATSession iSession)
        {
            lock (_hookups)
            {
                Object key = iSession == null ? NO_SESSION : (Object)iSession;
                CATHookup hookup = (CATHookup)_hookups[key];
                if (hookup == null) { hookup = new CATHookup(); _hookups[key] = hookup; }
                return hookup;
            }
        }
    }
}
