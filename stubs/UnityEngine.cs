// Stand-in for Unity's UnityEngine assembly (not the engine): Debug.Log and the Java bridge.
// The "Java" classes are C# classes whose full names are the Java names, found by name among the
// loaded assemblies; constructors, methods and fields are found by name and argument count.
using System;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message) {
			Console.WriteLine(message);
		}
	}

	public delegate void AndroidJavaRunnable();

	public class AndroidJavaObject
	{
		internal object javaObject;

		private AndroidJavaObject() { }

		public AndroidJavaObject(string className, params object[] args) {
			ConstructorInfo ctor = JavaVM.Find(JavaVM.FindClass(className).GetConstructors(), ".ctor", args);
			javaObject = ctor.Invoke(JavaVM.Unwrap(args));
		}

		public void Call(string methodName, params object[] args) {
			Call<object>(methodName, args);
		}

		public T Call<T>(string methodName, params object[] args) {
			return (T)JavaVM.Invoke(javaObject, javaObject.GetType(), methodName, args, BindingFlags.Public | BindingFlags.Instance);
		}

		// A Java object that comes back to C# is wrapped; null, strings and primitives stay as they are.
		internal static object Wrap(object value) {
			if (value == null || value is string || value.GetType().IsPrimitive) {
				return value;
			}
			return new AndroidJavaObject { javaObject = value };
		}
	}

	public class AndroidJavaClass
	{
		private readonly Type type;

		public AndroidJavaClass(string className) {
			type = JavaVM.FindClass(className);
		}

		public void CallStatic(string methodName, params object[] args) {
			CallStatic<object>(methodName, args);
		}

		public T CallStatic<T>(string methodName, params object[] args) {
			return (T)JavaVM.Invoke(null, type, methodName, args, BindingFlags.Public | BindingFlags.Static);
		}

		public T GetStatic<T>(string fieldName) {
			FieldInfo field = type.GetField(fieldName, BindingFlags.Public | BindingFlags.Static);
			if (field == null) {
				throw new Exception("java.lang.NoSuchFieldError: " + type.FullName + "." + fieldName);
			}
			return (T)AndroidJavaObject.Wrap(field.GetValue(null));
		}
	}

	public class AndroidJavaProxy
	{
		// The Java interface must exist, as on a device.
		public AndroidJavaProxy(string javaInterface) {
			JavaVM.FindClass(javaInterface);
		}

		// Java calls the proxy: the proxy's own method of that name runs, private ones included.
		public virtual void Invoke(string methodName, object[] args) {
			MethodInfo method = JavaVM.Find(GetType().GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance), methodName, args);
			method.Invoke(this, args.Select(AndroidJavaObject.Wrap).ToArray());
		}
	}

	internal static class JavaVM
	{
		internal static Type FindClass(string className) {
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies()) {
				Type type = assembly.GetType(className);
				if (type != null) {
					return type;
				}
			}
			throw new Exception("java.lang.ClassNotFoundException: " + className);
		}

		internal static T Find<T>(T[] members, string name, object[] args) where T : MethodBase {
			T found = members.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args.Length);
			if (found == null) {
				throw new Exception("java.lang.NoSuchMethodError: " + name + " with " + args.Length + " arguments");
			}
			return found;
		}

		// An AndroidJavaObject reaches Java as the object it wraps.
		internal static object[] Unwrap(object[] args) {
			return args.Select(a => a is AndroidJavaObject ? ((AndroidJavaObject)a).javaObject : a).ToArray();
		}

		internal static object Invoke(object target, Type type, string name, object[] args, BindingFlags flags) {
			MethodInfo method = Find(type.GetMethods(flags), name, args);
			return AndroidJavaObject.Wrap(method.Invoke(target, Unwrap(args)));
		}
	}
}
