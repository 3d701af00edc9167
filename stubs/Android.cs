// Stand-in for Unity's bridge to Android (AndroidJavaClass, AndroidJavaObject): no Java runs. An
// object keeps the calls made on it; java.io.File's exists() is answered from the disk; a static
// field is its own name; the activity's startActivity prints the intent with its calls.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        readonly string className;
        readonly object[] arguments;
        readonly List<string> calls = new List<string>();

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
            arguments = args;
        }

        public T Call<T>(string methodName, params object[] args)
        {
            Call(methodName, args);
            if (methodName == "exists") return (T)(object)File.Exists((string)arguments[0]);
            return (T)(object)this;
        }

        public void Call(string methodName, params object[] args)
        {
            calls.Add(methodName + "(" + string.Join(", ", args) + ")");
            if (methodName == "startActivity")
                Console.WriteLine("Android: startActivity " + args[0] + " " + string.Join(" ", ((AndroidJavaObject)args[0]).calls));
        }

        public T GetStatic<T>(string fieldName) => (T)(typeof(T) == typeof(string) ? fieldName : (object)new AndroidJavaObject(fieldName));

        public T CallStatic<T>(string methodName, params object[] args) => (T)(object)new AndroidJavaObject(className + "." + methodName, args);

        public override string ToString() => className + (arguments.Length > 0 ? "(" + string.Join(", ", arguments) + ")" : "");
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
