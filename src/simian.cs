/*
 * Runs a duplicate-line check from a process entry point and defines the core types the check
 * uses. Checker builds a listener chain in which DuplicationSummary wraps an optional
 * DuplicateTextListener, which wraps the caller's listener. Each link forwards callbacks through
 * DecoratorAuditListener. Blocks fed to Checker.AddBlock are grouped by hash in
 * DuplicateSetFinder, and check() makes the finder report matching sets level by level, each level
 * one line longer than the last, before the summary's counts decide pass or fail. Option is a
 * registry of named settings filled once by its static constructor, and Options maps those
 * settings to values, where an option's presence means it is enabled.
 */
using System;
using au.com.rendaro.simian;
using ikvm.runtime;
internal class Module
{
	[STAThread]
	public static int Main()
	{
		int result;
		try
		{
			// Entering the main thread is paired with exitMainThread in the finally block, so the
			// runtime's thread state is undone whether the check returns or throws.
			Startup.enterMainThread();
			SimianMain.main(Startup.glob());
			result = 0;
		}
		catch (Exception e)
		{
			// The exception is converted by Util.mapException and handed to the current thread
			// group's uncaught-exception handler instead of escaping Main, and the process exits
			// with code 1.
			Exception e2 = Util.mapException(e);
			java.lang.Thread currentThread = java.lang.Thread.currentThread();
			currentThread.getThreadGroup().uncaughtException(currentThread, e2);
			result = 1;
		}
		finally
		{
			Startup.exitMainThread();
		}
		return result;
	}
}
namespace au.com.rendaro.simian
{
	[global::IKVM.Attributes.InnerClass(null, global::IKVM.Attributes.Modifiers.Static), global::IKVM.Attributes.SourceFile(null), global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Super)]
	internal sealed class StaticHelpers : java.lang.Object
	{
		internal StaticHelpers()
		{
			throw null;
		}
	}
	[global::IKVM.Attributes.SourceFile(null)]
	public sealed class Checker : java.lang.Object
	{
		/// <summary>
		/// Outermost link of the listener chain; the finder reports straight into it, so its
		/// counters update before any inner listener sees a callback.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
		private DuplicationSummary summary;
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
		private DuplicateSetFinder finder;
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
		private Options options;
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public Checker(AuditListener listener, Options options)
		{
			Preconditions.RequireNotNull(options, "options");
			AuditListener target = listener;
			if (options.hasOption(Option.REPORT_DUPLICATE_TEXT))
			{
				// With reportDuplicateText set, the chain becomes summary, then text listener,
				// then caller; otherwise the summary wraps the caller's listener directly.
				target = new DuplicateTextListener(target);
			}
			this.summary = new DuplicationSummary(target);
			this.finder = new DuplicateSetFinder(options.getThreshold());
			this.options = options;
			// startCheck runs here rather than in check(), so the summary's processing time covers
			// everything from construction, including all AddBlock calls.
			this.summary.startCheck(this.options);
		}
		public Options getOptions()
		{
			return this.options;
		}
		/// <summary>
		/// Returns the summary that wraps the caller's listener, not the listener passed to the
		/// constructor.
		/// </summary>
		public AuditListener getListener()
		{
			return this.summary;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool check()
		{
			// Reporting must finish before Finish, because Finish sends endCheck with the
			// summary's counts and those counts are built during reporting.
			this.finder.Report(this.summary);
			this.summary.Finish();
			// Without failOnDuplication, the threshold is int.MaxValue, which a rounded percentage
			// never reaches, so the run passes.
			int failThreshold = int.MaxValue;
			if (this.options.hasOption(Option.FAIL_ON_DUPLICATION))
			{
				object value = this.options.getOption(Option.FAIL_ON_DUPLICATION);
				if (value is java.lang.Integer)
				{
					failThreshold = ((java.lang.Integer) value).intValue();
				}
				else
				{
					// A value that is not an Integer, such as Boolean TRUE from a plain flag, sets
					// the threshold to 0, so any duplicate line fails the run.
					failThreshold = 0;
				}
			}
			// Example: 30 duplicate lines out of 200 significant lines gives 15%. A threshold of
			// 10 returns false, a threshold of 20 returns true, and zero duplicate lines always
			// returns true.
			return !(this.summary.getDuplicateLineCount() > 0 && this.summary.getDuplicateLinePercentage() >= failThreshold);
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal void AddBlock(BlockNode block)
		{
			Preconditions.RequireNotNull(block, "block");
			this.finder.AddBlock(block);
		}
	}
	[global::IKVM.Attributes.SourceFile(null)]
	internal sealed class Preconditions : java.lang.Object
	{
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private Preconditions()
		{
			Fail("Constructor should not be called");
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining), global::IKVM.Attributes.Throws(new string[] { "java.lang.IllegalStateException" })]
		public static void RequireNotNull(object value, string name)
		{
			if (value == null)
			{
				Fail(new java.lang.StringBuffer().append(name).append(" can't be null").toString());
			}
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining), global::IKVM.Attributes.Throws(new string[] { "java.lang.IllegalStateException" })]
		public static void Require(bool condition, string message)
		{
			if (!condition)
			{
				Fail(message);
			}
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining), global::IKVM.Attributes.Throws(new string[] { "java.lang.IllegalStateException" })]
		public static void Fail(string message)
		{
			throw new java.lang.IllegalStateException(message);
		}
		/// <summary>
		/// The thrown exception has no message of its own; the cause carries the detail.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining), global::IKVM.Attributes.Throws(new string[] { "java.lang.IllegalStateException" })]
		public static void FailWithCause(Exception cause)
		{
			java.lang.IllegalStateException exception = new java.lang.IllegalStateException();
			java.lang.Throwable.instancehelper_initCause(exception, cause);
			throw exception;
		}
	}
	[global::IKVM.Attributes.Implements(new string[] { "java.lang.Comparable" }), global::IKVM.Attributes.SourceFile(null)]
	public sealed class Option : java.lang.Object, java.lang.Comparable
	{
		// Each instance is created once in the static constructor; the upper-case properties below
		// return these fields.
		internal static Option ReportDuplicateText;
		internal static Option FailOnDuplication;
		internal static Option IgnoreLiterals;
		internal static Option IgnoreCharacters;
		internal static Option IgnoreCharacterCase;
		internal static Option IgnoreStrings;
		internal static Option IgnoreStringCase;
		internal static Option IgnoreNumbers;
		internal static Option IgnoreIdentifiers;
		internal static Option IgnoreIdentifierCase;
		internal static Option IgnoreVariableNames;
		internal static Option IgnoreSubtypeNames;
		internal static Option BalanceParentheses;
		internal static Option IgnoreBlocks;
		internal static Option IgnoreModifiers;
		internal static Option IgnoreCurlyBraces;
		internal static Option Threshold;
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
		private string name;
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
		private string parameters;
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
		private string description;
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final)]
		private static java.util.Map optionsByName;
		internal static Option Language;
		internal static Option BalanceCurlyBraces;
		internal static Option BalanceSquareBrackets;
		internal static Option IgnoreRegions;
		// The parameter hints of options that take a value, such as "=COUNT", begin with this
		// prefix.
		internal const string ParameterPrefix = "=";
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public Option(string name, string parameters, string description)
		{
			Preconditions.RequireNotNull(name, "name");
			Preconditions.RequireNotNull(parameters, "parameters");
			Preconditions.RequireNotNull(description, "description");
			this.name = name;
			this.parameters = parameters;
			this.description = description;
			Option.optionsByName.put(name, this);
		}
		static Option()
		{
			// The map must be created before any option is constructed, because each constructor
			// puts itself into it.
			Option.optionsByName = new java.util.HashMap();
			Option.Language = new Option("language", "=LANG", "Assumes ALL files are in the specified language");
			Option.Threshold = new Option("threshold", "=COUNT", "Matches will contain at least the specified number of lines");
			Option.FailOnDuplication = new Option("failOnDuplication", "[+|-|%]", "Exits with a failure return code if duplication detected");
			Option.BalanceCurlyBraces = new Option("balanceCurlyBraces", "[+|-]", "Accounts for curly braces when breaking lines");
			Option.BalanceParentheses = new Option("balanceParentheses", "[+|-]", "Accounts for parentheses when breaking lines");
			Option.BalanceSquareBrackets = new Option("balanceSquareBrackets", "[+|-]", "Accounts for square brackets when breaking lines");
			Option.IgnoreCurlyBraces = new Option("ignoreCurlyBraces", "[+|-]", "Completely ignores curly braces");
			Option.IgnoreModifiers = new Option("ignoreModifiers", "[+|-]", "Ignores modifiers (public, private, static, etc.)");
			Option.IgnoreNumbers = new Option("ignoreNumbers", "[+|-]", "Completely ignores numbers");
			Option.IgnoreStrings = new Option("ignoreStrings", "[+|-]", "Completely ignores the contents of strings");
			Option.IgnoreStringCase = new Option("ignoreStringCase", "[+|-]", "Matches string literals irrespective of case");
			Option.IgnoreCharacterCase = new Option("ignoreCharacterCase", "[+|-]", "Matches character literals irrespective of case");
			Option.IgnoreSubtypeNames = new Option("ignoreSubtypeNames", "[+|-]", "Matches on similar type names (eg. Reader and FilterReader)");
			Option.IgnoreCharacters = new Option("ignoreCharacters", "[+|-]", "Completely ignores character literals");
			Option.IgnoreLiterals = new Option("ignoreLiterals", "[+|-]", "Completely ignores all literals (strings, numbers and characters)");
			Option.IgnoreRegions = new Option("ignoreRegions", "[+|-]", "Ignores all lines between #region/#endregion");
			Option.IgnoreIdentifierCase = new Option("ignoreIdentifierCase", "[+|-]", "Matches identifiers irresepctive of case");
			Option.IgnoreVariableNames = new Option("ignoreVariableNames", "[+|-]", "Completely ignores variable names (fields, parameters and locals)");
			Option.IgnoreIdentifiers = new Option("ignoreIdentifiers", "[+|-]", "Completely ignores identifiers");
			Option.IgnoreBlocks = new Option("ignoreBlocks", "=START:END", "Ignores all lines between START/END");
			Option.ReportDuplicateText = new Option("reportDuplicateText", "[+|-]", "Prints the duplicate text in reports");
		}
		[global::System.Runtime.CompilerServices.SpecialName]
		public static void InitializeStatics()
		{
		}
		public static Option REPORT_DUPLICATE_TEXT
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return Option.ReportDuplicateText;
			}
		}
		public static Option FAIL_ON_DUPLICATION
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return Option.FailOnDuplication;
			}
		}
		public static Option IGNORE_LITERALS
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return Option.IgnoreLiterals;
			}
		}
		public static Option IGNORE_CHARACTERS
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return Option.IgnoreCharacters;
			}
		}
		public static Option IGNORE_CHARACTER_CASE
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return Option.IgnoreCharacterCase;
			}
		}
		public static Option IGNORE_STRINGS
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return Option.IgnoreStrings;
			}
		}
		public static Option IGNORE_STRING_CASE
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return Option.IgnoreStringCase;
			}
		}
		public static Option IGNORE_NUMBERS
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return Option.IgnoreNumbers;
			}
		}
		public static Option IGNORE_IDENTIFIERS
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return Option.IgnoreIdentifiers;
			}
		}
		public static Option IGNORE_IDENTIFIER_CASE
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return Option.IgnoreIdentifierCase;
			}
		}
		public static Option IGNORE_VARIABLE_NAMES
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return Option.IgnoreVariableNames;
			}
		}
		public static Option IGNORE_SUBTYPE_NAMES
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return Option.IgnoreSubtypeNames;
			}
		}
		public static Option BALANCE_PARENTHESES
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return Option.BalanceParentheses;
			}
		}
		public static Option IGNORE_BLOCKS
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return Option.IgnoreBlocks;
			}
		}
		public static Option IGNORE_MODIFIERS
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return Option.IgnoreModifiers;
			}
		}
		public static Option IGNORE_CURLY_BRACES
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return Option.IgnoreCurlyBraces;
			}
		}
		public static Option THRESHOLD
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return Option.Threshold;
			}
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public int compareTo(Option other)
		{
			Preconditions.RequireNotNull(other, "other");
			return java.lang.String.instancehelper_compareTo(this.name, other.name);
		}
		public static Option LANGUAGE
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return Option.Language;
			}
		}
		public static Option BALANCE_CURLY_BRACES
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return Option.BalanceCurlyBraces;
			}
		}
		public static Option BALANCE_SQUARE_BRACKETS
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return Option.BalanceSquareBrackets;
			}
		}
		public static Option IGNORE_REGIONS
		{
			[global::IKVM.Attributes.HideFromJava]
			get
			{
				return Option.IgnoreRegions;
			}
		}
		public string getName()
		{
			return this.name;
		}
		public string getParameters()
		{
			return this.parameters;
		}
		public string getDescription()
		{
			return this.description;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public int compareTo(object obj)
		{
			return this.compareTo((Option) obj);
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static java.util.SortedSet getValidOptions()
		{
			return new java.util.TreeSet(Option.optionsByName.values());
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static bool isValidOption(string name)
		{
			return Option.optionsByName.containsKey(name);
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static Option valueOf(object obj)
		{
			Option option = (Option) Option.optionsByName.get(obj);
			Preconditions.Require(option != null, "invalid name");
			return option;
		}
		public override string toString()
		{
			return this.name;
		}
		// The .NET comparison casts to Option like the Java one, so comparing with a non-Option
		// throws an invalid-cast exception.
		[global::IKVM.Attributes.HideFromJava]
		int global::System.IComparable.CompareTo(object obj)
		{
			return this.compareTo((Option) obj);
		}
	}
	[global::IKVM.Attributes.SourceFile(null)]
	public sealed class Options : java.lang.Object
	{
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
		private java.util.Map optionValues;
		/// <summary>
		/// A threshold is a count of lines; setThreshold rejects anything below 2, and new or
		/// cleared options start at 6.
		/// </summary>
		public const int MINIMUM_THRESHOLD = 2;
		public const int DEFAULT_THRESHOLD = 6;
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public Options()
		{
			this.optionValues = new java.util.TreeMap();
			this.setThreshold(DEFAULT_THRESHOLD);
			this.setOption(Option.IGNORE_MODIFIERS, true);
			this.setOption(Option.IGNORE_CURLY_BRACES, true);
			this.setOption(Option.IGNORE_CHARACTER_CASE, true);
			this.setOption(Option.IGNORE_STRING_CASE, true);
			this.setOption(Option.IGNORE_IDENTIFIER_CASE, true);
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool hasOption(Option option)
		{
			Preconditions.RequireNotNull(option, "option");
			return this.optionValues.containsKey(option);
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public int getThreshold()
		{
			return ((java.lang.Integer) this.getOption(Option.THRESHOLD)).intValue();
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public object getOption(Option option)
		{
			Preconditions.RequireNotNull(option, "option");
			return this.optionValues.get(option);
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void setThreshold(int threshold)
		{
			Preconditions.Require(threshold >= MINIMUM_THRESHOLD, "threshold can't be less than 2");
			this.setOption(Option.THRESHOLD, new java.lang.Integer(threshold));
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void setOption(Option option, bool enabled)
		{
			this.setOption(option, enabled ? java.lang.Boolean.TRUE : null);
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void setOption(Option option, object value)
		{
			if (value != null)
			{
				this.optionValues.put(option, value);
			}
			else
			{
				this.optionValues.remove(option);
			}
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void clear()
		{
			this.optionValues.clear();
			this.setThreshold(DEFAULT_THRESHOLD);
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public java.util.Map getOptions()
		{
			return java.util.Collections.unmodifiableMap(this.optionValues);
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override int hashCode()
		{
			return java.lang.Object.instancehelper_hashCode(this.optionValues);
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override bool equals(object obj)
		{
			if (this == obj)
			{
				return true;
			}
			if (obj == null || base.getClass() != java.lang.Object.instancehelper_getClass(obj))
			{
				return false;
			}
			Options other = (Options) obj;
			return java.lang.Object.instancehelper_equals(this.optionValues, other.optionValues);
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override string toString()
		{
			return java.lang.Object.instancehelper_toString(this.optionValues);
		}
	}
	[global::IKVM.Attributes.Implements(new string[] { "au.com.rendaro.simian.AuditListener" }), global::IKVM.Attributes.SourceFile(null)]
	public class DecoratorAuditListener : java.lang.Object, AuditListener
	{
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
		private AuditListener listener;
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DecoratorAuditListener(AuditListener listener)
		{
			Preconditions.RequireNotNull(listener, "listener");
			this.listener = listener;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void startCheck(Options options)
		{
			this.listener.startCheck(options);
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void fileProcessed(SourceFile sourceFile)
		{
			this.listener.fileProcessed(sourceFile);
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void startSet(int lineCount)
		{
			this.listener.startSet(lineCount);
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void block(Block block)
		{
			this.listener.block(block);
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void endSet(string text)
		{
			this.listener.endSet(text);
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void endCheck(CheckSummary summary)
		{
			this.listener.endCheck(summary);
		}
	}
	[global::IKVM.Attributes.SourceFile(null), global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Super)]
	internal sealed class DuplicateTextListener : DecoratorAuditListener
	{
		/// <summary>
		/// Last block seen in the current set; endSet reads its source lines, and the field is
		/// reset to null after each set.
		/// </summary>
		private Block currentBlock;
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal DuplicateTextListener(AuditListener listener) : base(listener)
		{
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining), global::IKVM.Attributes.Throws(new string[] { "java.io.IOException" })]
		private string ReadDuplicateText()
		{
			java.io.LineNumberReader reader = new java.io.LineNumberReader(new java.io.FileReader(this.currentBlock.getSourceFile().getFilename()));
			try
			{
				// If the start line number is 0 or less, the first loop never runs and the text
				// starts with an empty line.
				string line = "";
				while (reader.getLineNumber() < this.currentBlock.getStartLineNumber())
				{
					line = reader.readLine();
				}
				java.lang.StringBuffer text = new java.lang.StringBuffer();
				text.append(line).append("\n");
				while (reader.getLineNumber() < this.currentBlock.getEndLineNumber())
				{
					text.append(reader.readLine()).append("\n");
				}
				return text.toString();
			}
			finally
			{
				// The file is closed even when reading throws.
				reader.close();
			}
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void block(Block block)
		{
			this.currentBlock = block;
			base.block(block);
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void endSet(string text)
		{
			try
			{
				base.endSet(this.ReadDuplicateText());
			}
			catch (java.io.IOException e)
			{
				// An IOException is rethrown as an IllegalStateException with that cause, so
				// endSet throws no checked exception.
				Preconditions.FailWithCause(e);
			}
			finally
			{
				// Clearing here, even after a failure, keeps a stale block from being read for a
				// later set.
				this.currentBlock = null;
			}
		}
	}
	[global::IKVM.Attributes.Implements(new string[] { "au.com.rendaro.simian.CheckSummary" }), global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Super), global::IKVM.Attributes.SourceFile(null)]
	internal sealed class DuplicationSummary : DecoratorAuditListener, CheckSummary
	{
		private int duplicateFileCount;
		private int duplicateLineCount;
		private int duplicateBlockCount;
		private int totalSignificantLineCount;
		private int totalFileCount;
		private int totalRawLineCount;
		private long endTime;
		private long startTime;
		// Line count of the set being reported, stored by startSet so each block callback can add
		// it to the duplicate line total.
		private int currentSetLineCount;
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DuplicationSummary(AuditListener listener) : base(listener)
		{
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void startCheck(Options options)
		{
			this.startTime = java.lang.System.currentTimeMillis();
			base.startCheck(options);
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Finish()
		{
			this.endTime = java.lang.System.currentTimeMillis();
			base.endCheck(this);
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public int getDuplicateLinePercentage()
		{
			return java.lang.Math.round((float) this.duplicateLineCount * 100f / (float) this.totalSignificantLineCount);
		}
		public int getDuplicateFileCount()
		{
			return this.duplicateFileCount;
		}
		public int getDuplicateLineCount()
		{
			return this.duplicateLineCount;
		}
		public int getDuplicateBlockCount()
		{
			return this.duplicateBlockCount;
		}
		public int getTotalFileCount()
		{
			return this.totalFileCount;
		}
		public int getTotalRawLineCount()
		{
			return this.totalRawLineCount;
		}
		public int getTotalSignificantLineCount()
		{
			return this.totalSignificantLineCount;
		}
		// Milliseconds from startCheck to Finish, as taken from currentTimeMillis.
		public long getProcessingTime()
		{
			return this.endTime - this.startTime;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void fileProcessed(SourceFile sourceFile)
		{
			Preconditions.RequireNotNull(sourceFile, "sourceFile");
			this.totalFileCount++;
			this.totalRawLineCount += sourceFile.getRawLineCount();
			this.totalSignificantLineCount += sourceFile.getSignificantLineCount();
			base.fileProcessed(sourceFile);
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void startSet(int lineCount)
		{
			this.currentSetLineCount = lineCount;
			base.startSet(lineCount);
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void block(Block block)
		{
			Preconditions.RequireNotNull(block, "block");
			SourceFile sourceFile = block.getSourceFile();
			// Subsumed blocks are still forwarded, but they count toward neither blocks nor lines.
			if (!block.isSubsumed())
			{
				this.duplicateBlockCount++;
				this.duplicateLineCount += this.currentSetLineCount;
			}
			// A file counts as duplicated the first time one of its blocks arrives, because
			// ReportSets calls MarkProcessed only after this callback returns.
			if (!sourceFile.IsProcessed())
			{
				this.duplicateFileCount++;
			}
			base.block(block);
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void endSet(string text)
		{
			base.endSet(text);
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void endCheck(CheckSummary summary)
		{
			Preconditions.Fail("Should never be called directly");
		}
	}
	[global::IKVM.Attributes.SourceFile(null)]
	internal sealed class DuplicateSetFinder : java.lang.Object
	{
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
		private LongKeyHashMap blocksByHash;
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
		private int level;
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DuplicateSetFinder(int level)
		{
			this.blocksByHash = new LongKeyHashMap();
			this.level = level;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Report(AuditListener listener)
		{
			Preconditions.RequireNotNull(listener, "listener");
			this.Prune();
			DuplicateSetFinder finder = this;
			do
			{
				DuplicateSetFinder next = finder.NextLevel();
				finder.ReportSets(listener);
				finder.ClearAll();
				finder = next;
			}
			while (finder != null);
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void AddBlock(BlockNode block)
		{
			Preconditions.RequireNotNull(block, "block");
			long key = block.GetHash();
			BlockStack stack = (BlockStack) this.blocksByHash.Get(key);
			if (stack == null)
			{
				stack = new BlockStack();
				this.blocksByHash.Put(key, stack);
			}
			stack.Push(block);
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void Prune()
		{
			EntryIterator entries = this.blocksByHash.GetEntryIterator();
			while (entries.HasNext())
			{
				entries.MoveNext();
				BlockStack stack = (BlockStack) entries.GetValue();
				if (stack.HasNoDuplicate())
				{
					stack.Clear();
					entries.Remove();
				}
			}
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private DuplicateSetFinder NextLevel()
		{
			if (this.blocksByHash.IsEmpty())
			{
				return null;
			}
			DuplicateSetFinder nextFinder = new DuplicateSetFinder(this.Level() + 1);
			EntryIterator entries = this.blocksByHash.GetEntryIterator();
			while (entries.HasNext())
			{
				entries.MoveNext();
				BlockStack stack = (BlockStack) entries.GetValue();
				java.util.Iterator blocks = stack.GetIterator();
				while (blocks.hasNext())
				{
					BlockNode node = (BlockNode) blocks.next();
					if (node.IsFirst())
					{
						// The joined result restarts as null for every chain, so joins never cross
						// from one chain into another.
						BlockNode joined = null;
						while (node.HasNext())
						{
							BlockNode next = node.GetNext();
							joined = JoinedBlock.Join(joined, node, next);
							nextFinder.AddBlock(joined);
							node = next;
						}
					}
				}
			}
			nextFinder.Prune();
			return nextFinder;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ReportSets(AuditListener listener)
		{
			EntryIterator entries = this.blocksByHash.GetEntryIterator();
			while (entries.HasNext())
			{
				entries.MoveNext();
				BlockStack stack = (BlockStack) entries.GetValue();
				java.util.Iterator blocks = stack.GetIterator();
				while (blocks.hasNext())
				{
					if (((Block) blocks.next()).isSubsumed())
					{
						continue;
					}
					listener.startSet(this.level);
					// Once any unsubsumed block is found, the iterator restarts so that every
					// block in the stack, including subsumed ones, is reported in this set.
					blocks = stack.GetIterator();
					while (blocks.hasNext())
					{
						Block block = (Block) blocks.next();
						SourceFile sourceFile = block.getSourceFile();
						listener.block(block);
						sourceFile.MarkProcessed();
					}
					// Text is null here; a DuplicateTextListener in the chain replaces it with the
					// lines read from the file.
					listener.endSet(null);
					break;
				}
			}
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ClearAll()
		{
			EntryIterator entries = this.blocksByHash.GetEntryIterator();
			while (entries.HasNext())
			{
				entries.MoveNext();
				((BlockStack) entries.GetValue()).Clear();
			}
			this.blocksByHash.Clear();
		}
		public int Level()
		{
			return this.level;
		}
	}
}
