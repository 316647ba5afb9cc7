// Stand-in for Unity's JNI bridge (UnityEngine.AndroidJNIModule): a Java class name resolves to the stand-in class of
// the same full name in this assembly ('$' for a nested class); members are reached by name and arguments, as JNI
// reaches them, and an unknown class or member throws. Every call into Java prints one line starting "[android] ".
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public delegate void AndroidJavaRunnable();

    public sealed class AndroidJavaException : Exception
    {
        public AndroidJavaException(string message) : base(message)
        {
        }
    }

    public class AndroidJavaObject : IDisposable
    {
        private const BindingFlags Members = BindingFlags.Public;
        private readonly object _object;
        private readonly Type _class;

        public AndroidJavaObject(string className, params object[] args)
        {
            _class = FindClass(className);
            Trace(_class.Name, "<init>", args);
            var constructor = _class.GetConstructors().FirstOrDefault(c => Accepts(c.GetParameters(), args))
                              ?? throw new AndroidJavaException("NoSuchMethodError: " + className + ".<init>");
            _object = Run(() => constructor.Invoke(ToJava(args)));
        }

        protected AndroidJavaObject(Type javaClass)
        {
            _class = javaClass;
        }

        private AndroidJavaObject(object javaObject)
        {
            _object = javaObject;
            _class = javaObject.GetType();
        }

        public void Call(string methodName, params object[] args)
        {
            Invoke(BindingFlags.Instance, methodName, args);
        }

        public T Call<T>(string methodName, params object[] args)
        {
            return FromJava<T>(Invoke(BindingFlags.Instance, methodName, args));
        }

        public void CallStatic(string methodName, params object[] args)
        {
            Invoke(BindingFlags.Static, methodName, args);
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            return FromJava<T>(Invoke(BindingFlags.Static, methodName, args));
        }

        public T Get<T>(string fieldName)
        {
            return FromJava<T>(Field(BindingFlags.Instance, fieldName).GetValue(_object));
        }

        public T GetStatic<T>(string fieldName)
        {
            return FromJava<T>(Field(BindingFlags.Static, fieldName).GetValue(null));
        }

        public void Set<T>(string fieldName, T val)
        {
            Field(BindingFlags.Instance, fieldName).SetValue(_object, ToJava(new object[] { val })[0]);
        }

        /// <summary>
        /// Dispose does nothing in this stub; in Unity it releases the object's JNI reference.
        /// </summary>
        public void Dispose()
        {
        }

        public override string ToString()
        {
            return _object == null ? _class.Name : _object.ToString();
        }

        internal static Type FindClass(string className)
        {
            return typeof(AndroidJavaObject).Assembly.GetType(className.Replace('$', '+'))
                   ?? throw new AndroidJavaException("ClassNotFoundException: " + className);
        }

        /// <summary>A Java object that comes back is wrapped for C#; null stays null.</summary>
        internal static object ToCSharp(object value, Type type)
        {
            return type == typeof(AndroidJavaObject) && value != null ? new AndroidJavaObject(value) : value;
        }

        private static T FromJava<T>(object value)
        {
            return (T)ToCSharp(value, typeof(T));
        }

        private object Invoke(BindingFlags binding, string methodName, object[] args)
        {
            Trace(_class.Name, methodName, args);
            var method = _class.GetMethods(binding | Members)
                             .FirstOrDefault(m => m.Name == methodName && Accepts(m.GetParameters(), args))
                         ?? throw new AndroidJavaException("NoSuchMethodError: " + _class.FullName + "." + methodName);
            return Run(() => method.Invoke(binding == BindingFlags.Static ? null : _object, ToJava(args)));
        }

        private FieldInfo Field(BindingFlags binding, string fieldName)
        {
            return _class.GetField(fieldName, binding | Members)
                   ?? throw new AndroidJavaException("NoSuchFieldError: " + _class.FullName + "." + fieldName);
        }

        private static bool Accepts(ParameterInfo[] parameters, object[] args)
        {
            return parameters.Length == args.Length && parameters.Zip(ToJava(args)).All(pair => pair.Second == null
                ? !pair.First.ParameterType.IsValueType
                : pair.First.ParameterType.IsInstanceOfType(pair.Second));
        }

        private static object[] ToJava(object[] args)
        {
            return args.Select(arg => arg is AndroidJavaObject javaObject ? javaObject._object : arg).ToArray();
        }

        private static object Run(Func<object> call)
        {
            try
            {
                return call();
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        internal static void Trace(string owner, string member, object[] args)
        {
            var shown = args.Select(arg => arg is string ? "\"" + arg + "\"" : arg ?? "null");
            Console.WriteLine("[android] " + owner + "." + member + "(" + string.Join(", ", shown) + ")");
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(FindClass(className))
        {
        }
    }

    /// <summary>A C# object that Java calls back: Java calls Invoke with the method's name.</summary>
    public class AndroidJavaProxy
    {
        public readonly string javaInterface;

        public AndroidJavaProxy(string javaInterface)
        {
            this.javaInterface = javaInterface;
        }

        public virtual object Invoke(string methodName, object[] args)
        {
            AndroidJavaObject.Trace(ToString(), methodName, args);
            var method = GetType().GetMethods()
                             .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == args.Length)
                         ?? throw new AndroidJavaException("No such proxy method: " + GetType().Name + "." + methodName);
            var parameters = method.GetParameters();
            return method.Invoke(this,
                args.Select((arg, i) => AndroidJavaObject.ToCSharp(arg, parameters[i].ParameterType)).ToArray());
        }

        public override string ToString()
        {
            return javaInterface.Substring(javaInterface.LastIndexOf('.') + 1);
        }
    }
}
