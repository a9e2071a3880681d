// Stand-in for the parts of the Java class library's java.lang that the project calls,
// handing on to .NET. .NET's ToString, Equals and GetHashCode go to Java's toString, equals
// and hashCode, so that .NET collections honour them.
using Globalization = global::System.Globalization;

namespace java.lang
{
	public class Object
	{
		public virtual string toString()
		{
			return this.GetType().FullName + "@" + this.hashCode().ToString("x");
		}

		public virtual int hashCode()
		{
			return global::System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
		}

		public virtual bool equals(object obj)
		{
			return ReferenceEquals(this, obj);
		}

		public global::System.Type getClass()
		{
			return this.GetType();
		}

		public sealed override string ToString()
		{
			return this.toString();
		}

		public sealed override bool Equals(object obj)
		{
			return this.equals(obj);
		}

		public sealed override int GetHashCode()
		{
			return this.hashCode();
		}

		public static string instancehelper_toString(object obj)
		{
			return obj.ToString();
		}

		public static int instancehelper_hashCode(object obj)
		{
			return obj.GetHashCode();
		}

		public static bool instancehelper_equals(object obj, object other)
		{
			return obj.Equals(other);
		}

		public static global::System.Type instancehelper_getClass(object obj)
		{
			return obj.GetType();
		}
	}

	// Java's String methods on .NET strings; indexes and comparisons are by UTF-16 char.
	public static class String
	{
		public static int instancehelper_length(string s)
		{
			return s.Length;
		}

		public static char instancehelper_charAt(string s, int index)
		{
			return s[index];
		}

		public static string instancehelper_substring(string s, int begin)
		{
			return s.Substring(begin);
		}

		public static string instancehelper_substring(string s, int begin, int end)
		{
			return s.Substring(begin, end - begin);
		}

		public static bool instancehelper_startsWith(string s, string prefix)
		{
			return s.StartsWith(prefix, global::System.StringComparison.Ordinal);
		}

		public static bool instancehelper_endsWith(string s, string suffix)
		{
			return s.EndsWith(suffix, global::System.StringComparison.Ordinal);
		}

		public static bool instancehelper_equals(string s, object other)
		{
			return s.Equals(other);
		}

		public static int instancehelper_compareTo(string s, string other)
		{
			return string.CompareOrdinal(s, other);
		}

		public static int instancehelper_indexOf(string s, int ch)
		{
			return s.IndexOf((char) ch);
		}

		public static int instancehelper_lastIndexOf(string s, int ch)
		{
			return s.LastIndexOf((char) ch);
		}

		// Java's trim: drops every char up to ' ' at both ends.
		public static string instancehelper_trim(string s)
		{
			int start = 0;
			int end = s.Length;
			while (start < end && s[start] <= ' ')
			{
				start++;
			}
			while (end > start && s[end - 1] <= ' ')
			{
				end--;
			}
			return s.Substring(start, end - start);
		}

		/// <summary>
		/// Lower-cases by invariant culture rules in this stub, unlike Java's toLowerCase(), which
		/// follows the default locale.
		/// </summary>
		public static string instancehelper_toLowerCase(string s)
		{
			return s.ToLowerInvariant();
		}
	}

	public sealed class StringBuffer : Object
	{
		private readonly global::System.Text.StringBuilder text = new global::System.Text.StringBuilder();

		public StringBuffer append(string s)
		{
			this.text.Append(s ?? "null");
			return this;
		}

		public StringBuffer append(char c)
		{
			this.text.Append(c);
			return this;
		}

		public StringBuffer append(int i)
		{
			this.text.Append(i.ToString(Globalization.CultureInfo.InvariantCulture));
			return this;
		}

		public override string toString()
		{
			return this.text.ToString();
		}
	}

	public sealed class Integer : Object
	{
		private readonly int value;

		public Integer(int value)
		{
			this.value = value;
		}

		public int intValue()
		{
			return this.value;
		}

		public static int parseInt(string s)
		{
			int result;
			if (s == null || !int.TryParse(s, Globalization.NumberStyles.AllowLeadingSign, Globalization.CultureInfo.InvariantCulture, out result))
			{
				throw new NumberFormatException("For input string: \"" + s + "\"");
			}
			return result;
		}
	}

	public sealed class Boolean : Object
	{
		public static readonly Boolean TRUE = new Boolean();

		private Boolean()
		{
		}
	}

	public static class Math
	{
		// Java's Math.round: the closest int, halves rounded up; NaN gives 0.
		public static int round(float value)
		{
			if (float.IsNaN(value))
			{
				return 0;
			}
			double rounded = global::System.Math.Floor((double) value + 0.5);
			return (int) global::System.Math.Clamp(rounded, int.MinValue, int.MaxValue);
		}
	}

	public static class Character
	{
		public static bool isUpperCase(char c)
		{
			return char.IsUpper(c);
		}
	}

	public static class System
	{
		public static readonly java.io.PrintStream @out = new java.io.PrintStream(new java.io.FileOutputStream(global::System.Console.OpenStandardOutput()));

		public static long currentTimeMillis()
		{
			return global::System.DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
		}

		public static void exit(int status)
		{
			@out.flush();
			global::System.Environment.Exit(status);
		}
	}

	public sealed class Thread : Object
	{
		private static readonly Thread Main = new Thread();
		private readonly ThreadGroup group = new ThreadGroup();

		private Thread()
		{
		}

		/// <summary>
		/// Always hands back one shared Thread in this stub, unlike Java, where currentThread()
		/// gives the thread that calls it.
		/// </summary>
		public static Thread currentThread()
		{
			return Main;
		}

		public ThreadGroup getThreadGroup()
		{
			return this.group;
		}
	}

	public sealed class ThreadGroup : Object
	{
		internal ThreadGroup()
		{
		}

		/// <summary>
		/// Always names the thread "main" in this stub, whatever thread is passed, unlike Java,
		/// which prints the thread's own name.
		/// </summary>
		public void uncaughtException(Thread thread, global::System.Exception e)
		{
			System.@out.flush();
			global::System.Console.Error.WriteLine("Exception in thread \"main\" " + e);
		}
	}

	// Java's Throwable is .NET's Exception; this adds the cause that initCause sets.
	public class Throwable : global::System.Exception
	{
		private global::System.Exception cause;

		public Throwable(string message) : base(message)
		{
		}

		public static string instancehelper_getMessage(global::System.Exception e)
		{
			return e.Message;
		}

		/// <summary>
		/// Replaces any cause already set in this stub, unlike Java, where a second initCause, or a
		/// Throwable as its own cause, throws. A .NET exception that is not a Throwable fails the
		/// cast here.
		/// </summary>
		public static void instancehelper_initCause(global::System.Exception e, global::System.Exception cause)
		{
			((Throwable) e).cause = cause;
		}

		public override string ToString()
		{
			return this.cause == null ? base.ToString() : base.ToString() + "\nCaused by: " + this.cause;
		}
	}

	public interface Comparable : global::System.IComparable
	{
	}

	public class IllegalStateException : Throwable
	{
		public IllegalStateException() : base(null)
		{
		}

		public IllegalStateException(string message) : base(message)
		{
		}
	}

	public class NullPointerException : Throwable
	{
		public NullPointerException() : base(null)
		{
		}
	}

	public class NumberFormatException : Throwable
	{
		public NumberFormatException(string message) : base(message)
		{
		}
	}

	public class UnsupportedOperationException : Throwable
	{
		public UnsupportedOperationException() : base(null)
		{
		}
	}

	public class NoClassDefFoundError : Throwable
	{
		public NoClassDefFoundError(string message) : base(message)
		{
		}
	}
}
