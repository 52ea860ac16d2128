// Stand-in for the Android host reached through AndroidJavaClass/AndroidJavaObject: the current
// activity records each Call (method and arguments) in Engine.AndroidCalls, so that the host's
// part can read that BackToMenu was called.
using System;
using System.Linq;
using UnityStandIn;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        public void Call(string methodName, params object[] args)
        {
            Engine.AndroidCalls.Add(new[] { methodName }.Concat(args.Select(a => Convert.ToString(a))).ToArray());
        }

        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { }

        // Only the current activity is asked for.
        public FieldType GetStatic<FieldType>(string fieldName)
        {
            return (FieldType)(object)new AndroidJavaObject();
        }
    }
}
