// Stand-in for IKVM's runtime support: IKVM.Runtime.ByteCodeHelper, ikvm.runtime.Startup and
// ikvm.runtime.Util, and the namespaces ikvm.internal and java.lang.reflect that `using` lines name.
namespace IKVM.Runtime
{
	public static class ByteCodeHelper
	{
		// Java's checkcast: null passes, any other object must be of the type.
		public static object DynamicCast(object obj, global::System.RuntimeTypeHandle type, string className)
		{
			if (obj != null && !global::System.Type.GetTypeFromHandle(type).IsInstanceOfType(obj))
			{
				throw new global::System.InvalidCastException(obj.GetType().FullName + " cannot be cast to " + className);
			}
			return obj;
		}
	}
}

namespace ikvm.runtime
{
	public static class Startup
	{
		public static void enterMainThread()
		{
		}

		// The program's arguments, without the program itself.
		public static string[] glob()
		{
			string[] all = global::System.Environment.GetCommandLineArgs();
			return all[1..];
		}

		public static void exitMainThread()
		{
			java.lang.System.@out.flush();
		}
	}

	public static class Util
	{
		public static global::System.Exception mapException(global::System.Exception e)
		{
			return e;
		}
	}
}

namespace ikvm.@internal
{
	// Marks the namespace that `using ikvm.internal;` names; the project calls nothing in it.
	public static class NamespaceMarker
	{
	}
}

namespace java.lang.reflect
{
	// Marks the namespace that `using java.lang.reflect;` names; the project calls nothing in it.
	public static class NamespaceMarker
	{
	}
}
