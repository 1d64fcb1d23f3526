// Stand-in for Unhollower's Il2CppSystem proxies: thin wrappers over .NET's object, type and reflection.
namespace Il2CppSystem
{
	public class Object
	{
		internal readonly object m_value;

		public Object(object value) => m_value = value;

		public Type GetIl2CppType() => new Type(m_value.GetType());

		public override string ToString() => m_value.ToString();

		public override bool Equals(object obj) => obj is Object other && Equals(m_value, other.m_value);

		public override int GetHashCode() => m_value.GetHashCode();
	}

	public class Type : Object
	{
		public Type(System.Type type) : base(type) { }

		/// <summary>
		/// For a type with no base type this gives a wrapper around null, while Il2CppSystem
		/// returns null itself.
		/// </summary>
		public Type BaseType => new Type(((System.Type)m_value).BaseType);

		public string Name => ((System.Type)m_value).Name;

		public Reflection.MethodInfo GetMethod(string name)
		{
			System.Reflection.MethodInfo method = ((System.Type)m_value).GetMethod(name);
			return method == null ? null : new Reflection.MethodInfo(method);
		}
	}
}

namespace Il2CppSystem.Reflection
{
	public class MethodInfo
	{
		private readonly System.Reflection.MethodInfo m_method;

		public MethodInfo(System.Reflection.MethodInfo method) => m_method = method;

		public Object Invoke(Object obj, Object[] parameters) => new Object(m_method.Invoke(obj?.m_value, parameters == null ? null : System.Array.ConvertAll(parameters, p => p?.m_value)));
	}
}

namespace UnhollowerRuntimeLib
{
	public static class Il2CppType
	{
		public static Il2CppSystem.Type Of<T>() => new Il2CppSystem.Type(typeof(T));
	}
}
