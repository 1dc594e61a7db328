// Stand-in for the Unity engine's bridge to Android's Java objects: no device here. An object
// keeps the calls made on it; a call that returns nothing goes out to the device and is kept
// in SceneHost.Events. A static field reads as its qualified name.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        readonly string className;
        readonly List<string> calls = new List<string>();

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className + (args.Length > 0 ? "(" + string.Join(", ", args) + ")" : "");
        }

        public T Call<T>(string method, params object[] args)
        {
            calls.Add(method + "(" + string.Join(", ", args) + ")");
            return (T)(object)this;
        }

        public void Call(string method, params object[] args)
        {
            SceneHost.Events.Add("android: " + this + "." + method + "(" + string.Join(", ", args) + ")");
        }

        public T GetStatic<T>(string field) =>
            typeof(T) == typeof(string) ? (T)(object)(className + "." + field) : (T)(object)new AndroidJavaObject(className + "." + field);

        public override string ToString() => string.Join(" ", new[] { className }.Concat(calls));
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
