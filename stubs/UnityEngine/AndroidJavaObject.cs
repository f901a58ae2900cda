/*
 * Stand-in for Unity's Android bridge object: instead of a Java class, the C# class whose full name
 * is the Java class's (stubs/android/), called by reflection. AndroidJavaObject arguments hand on
 * the objects they wrap, and an AndroidJavaObject result wraps what the method returned.
 */
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class AndroidJavaObject : System.IDisposable
	{
		System.Type type;
		object instance;

		public AndroidJavaObject (string className, params object[] args)
		{
			type = FindClass (className);
			instance = System.Activator.CreateInstance (type, args);
		}

		internal AndroidJavaObject (System.Type type, object instance)
		{
			this.type = type;
			this.instance = instance;
		}

		internal static System.Type FindClass (string className)
		{
			return System.AppDomain.CurrentDomain.GetAssemblies ().Select (a => a.GetType (className)).First (t => t != null);
		}

		object Invoke (string methodName, object[] args)
		{
			args = args.Select (a => a is AndroidJavaObject j ? j.instance : a).ToArray ();
			MethodInfo m = type.GetMethods ().First (x => x.Name == methodName && x.GetParameters ().Length == args.Length);
			return m.Invoke (instance, args);
		}

		static T Result<T> (object value)
		{
			if (typeof(T) == typeof(AndroidJavaObject))
				return (T)(object)(value == null ? null : new AndroidJavaObject (value.GetType (), value));
			return (T)value;
		}

		public void Call (string methodName, params object[] args)
		{
			Invoke (methodName, args);
		}

		public T Call<T> (string methodName, params object[] args)
		{
			return Result<T> (Invoke (methodName, args));
		}

		public T GetStatic<T> (string fieldName)
		{
			MemberInfo m = type.GetMember (fieldName, BindingFlags.Public | BindingFlags.Static).First ();
			return Result<T> (m is FieldInfo f ? f.GetValue (null) : ((PropertyInfo)m).GetValue (null));
		}

		public void Dispose ()
		{
		}
	}
}
