// Stand-in for IKVM's IKVM.Attributes: the attributes that IKVM puts on converted Java code.
// They only carry metadata; nothing reads them at run time.
namespace IKVM.Attributes
{
	[global::System.Flags]
	public enum Modifiers
	{
		Private = 1,
		Protected = 2,
		Static = 4,
		Final = 8,
		Super = 16
	}

	public sealed class ModifiersAttribute : global::System.Attribute
	{
		public ModifiersAttribute(Modifiers modifiers)
		{
		}
	}

	public sealed class HideFromJavaAttribute : global::System.Attribute
	{
	}

	public sealed class SourceFileAttribute : global::System.Attribute
	{
		public SourceFileAttribute(string file)
		{
		}
	}

	public sealed class ThrowsAttribute : global::System.Attribute
	{
		public ThrowsAttribute(string[] classes)
		{
		}
	}

	public sealed class ImplementsAttribute : global::System.Attribute
	{
		public ImplementsAttribute(string[] interfaces)
		{
		}
	}

	public sealed class NameSigAttribute : global::System.Attribute
	{
		public NameSigAttribute(string name, string signature)
		{
		}
	}

	public sealed class InnerClassAttribute : global::System.Attribute
	{
		public InnerClassAttribute(string innerClassName, Modifiers modifiers)
		{
		}
	}
}
