/*
 * Runs Simian on pairs of small files that differ only in the lines a language's rules set aside.
 * Each such test asserts that the pair matches and gives the significant-line total. The option
 * tests then show that each matching option alone decides whether a Java pair matches. Balancing,
 * regions, start/end blocks and a forced language get the same treatment.
 */
using Xunit;

namespace simian.Tests
{
	// Each language's rules and each matching option, shown on two files that share their code.
	public class LanguageTests
	{
		/// <summary>
		/// Found only in a report that found a set; its presence is what counts as a match.
		/// </summary>
		private const string Found = "duplicate lines in the following files";

		/// <summary>
		/// JavaA adds a package line, an import, modifiers and both comment styles to JavaB's code.
		/// </summary>
		private const string JavaA = """
			package shop;

			import java.util.List;

			public class Cart {
				// counts every item
				private static int count(List<Item> items) {
					int total = 0;
					for (Item item : items) {
						total += item.size(); /* each */
					}
					return total;
				}
			}
			""";

		private const string JavaB = """
			class Cart {
				int count(List<Item> items) {
					int total = 0;
					for (Item item : items) {
						total += item.size();
					}
					return total;
				}
			}
			""";

		private const string CSharpB = """
			class Cart {
				int Count(int[] items) {
					int total = 0;
					foreach (int item in items)
						total += item;
					return total;
				}
			}
			""";

		private const string CB = """
			int count(int *items, int size) {
				int total = 0;
				for (int i = 0; i < size; i++)
					total += items[i];
				printf("%d\n", total);
				return total;
			}
			""";

		private const string RubyB = """
			class Cart
			  def count(items)
			    total = 0
			    items.each do |item|
			      total += item.size
			    end
			    total
			  end
			end
			""";

		// The significant lines: Cart, total, Add, its sum, Count and its Return.
		private const string VbB = """
			Friend Class Cart
				Public total As Integer
				Private Sub Add(ByVal item As Integer)
					total = total + item
				End Sub
				Private Function Count() As Integer
					Return total
				End Function
			End Class
			""";

		// Seven significant lines; each option test changes one of the middle five.
		private const string JavaOptions = """
			class Cart {
				int count(Reader in, int[] items) {
					int total = 0;
					char mark = 'x';
					String name = "Cart";
					for (int item : items) total += item * 2;
					return total;
				}
			}
			""";

		// A line that opens brackets, braces and parentheses, then five more lines.
		private const string JavaScriptBalance = """
			var cart = { sizes: [1, 2, 3], total: sum(1, 2) };
			for (var i = 0; i < cart.sizes.length; i++)
				cart.total += cart.sizes[i];
			console.log(cart);
			alert(cart.total);
			save(cart);
			""";

		/// <summary>
		/// Each Replace hits one place in RubyB. Together they add two require lines, a # comment
		/// and a =begin/=end block whose code line would otherwise count.
		/// </summary>
		private static readonly string RubyA = RubyB
			.Replace("class", "require 'set'\nrequire 'cart/item'\n\nclass")
			.Replace("  def", "  # counts every item\n  def")
			.Replace("    items", "=begin\n    total = items.sum\n=end\n    items");

		/// <summary>
		/// Puts a #region holding log(total); before the foreach, so the pair matches only when
		/// -ignoreRegions sets that code aside.
		/// </summary>
		private static readonly string CSharpRegionA = CSharpB.Replace("\t\tforeach", "\t\t#region Trace\n\t\tlog(total);\n\t\t#endregion\n\t\tforeach");

		/// <summary>
		/// Wraps dump(items); in #ifdef DEBUG/#endif, which -ignoreBlocks=#ifdef:#endif must
		/// remove.
		/// </summary>
		private static readonly string CIfdefA = CB.Replace("\tprintf", "#ifdef DEBUG\n\tdump(items);\n#endif\n\tprintf");

		private static string Run(string ext, string a, string b, params string[] options)
		{
			using Simian simian = new Simian();
			simian.Write("a." + ext, a);
			simian.Write("b." + ext, b);
			// Options go first, then a and b.
			return simian.Run([.. options, "a." + ext, "b." + ext]).Output;
		}

		private static void AssertMatch(bool expected, string output)
		{
			// On failure, the message carries the whole report so the cause can be seen.
			Assert.True(output.Contains(Found) == expected, (expected ? "Expected a match:\n" : "Expected no match:\n") + output);
		}

		// The pair matches and no line that the rules set aside is counted.
		private static string AssertSetAside(string ext, string a, string b, int significant, params string[] options)
		{
			string output = Run(ext, a, b, options);
			AssertMatch(true, output);
			// A match alone would not prove lines were set aside; the total checks that none of
			// them was counted.
			Assert.Contains($"Processed a total of {significant} significant", output);
			return output;
		}

		// The pair matches with the option and not without it; the reverse for a default turned off with '-'.
		private static void AssertOption(string option, string ext, string a, string b)
		{
			// A trailing '-' turns a default off. For -ignoreModifiers-, "int count" and "public
			// static int count" match without the option and fail with it.
			bool on = !option.EndsWith('-');
			AssertMatch(on, Run(ext, a, b, option));
			AssertMatch(!on, Run(ext, a, b));
		}

		[Fact]
		public void JavaSetsAsidePackageImportModifiersAndComments()
		{
			// Lines made only of braces do not count, so each file has six lines, from class Cart
			// to return total. In a.java these run from 5 to 12, past the package, import and
			// comment lines; in b.java they run from 1 to 7.
			string output = AssertSetAside("java", JavaA, JavaB, 12);
			Assert.Matches(@"Between lines 5 and 12 in \S*a\.java", output);
			Assert.Matches(@"Between lines 1 and 7 in \S*b\.java", output);
		}

		[Fact]
		public void CSharpSetsAsideUsingNamespaceAndRegionLines()
		{
			// This version adds top-level and nested using lines, a namespace and a
			// #region/#endregion pair around the method.
			const string a = """
				using System;
				namespace Shop
				{
					using System.Linq;
					class Cart
					{
						#region Counting
						int Count(int[] items)
						{
							int total = 0;
							foreach (int item in items)
								total += item;
							return total;
						}
						#endregion
					}
				}
				""";
			AssertSetAside("cs", a, CSharpB, 12);
		}

		// public, sealed, protected, internal, static and override.
		[Fact]
		public void CSharpSetsAsideModifiers()
		{
			// Each file gets a different mix of modifiers, so the pair matches only if all six are
			// ignored.
			string a = CSharpB.Replace("class", "public sealed class").Replace("int Count", "protected static int Count");
			string b = CSharpB.Replace("class", "internal static class").Replace("int Count", "public override int Count");
			AssertSetAside("cs", a, b, 12);
		}

		[Fact]
		public void CSetsAsideIncludeLinesAndModifiers()
		{
			const string a = """
				#include <stdio.h>
				#include "cart.h"

				static const int count(const int *items, int size)
				{
					int total = 0;
					for (int i = 0; i < size; i++)
						total += items[i];
					printf("%d\n", total);
					return total;
				}
				""";
			AssertSetAside("c", a, CB, 12);
		}

		[Fact]
		public void CppSetsAsideModifiersAndIncludeNamespaceUsingLines()
		{
			const string a = """
				#include <vector>
				namespace shop {
				using std::vector;
				class Cart {
				public:
					virtual inline int count(const vector<int>& items) const {
						int total = 0;
						for (size_t i = 0; i < items.size(); i++)
							total += items[i];
						return total;
					}
				};
				}
				""";
			const string b = """
				struct Cart {
					int count(vector<int>& items) {
						int total = 0;
						for (size_t i = 0; i < items.size(); i++)
							total += items[i];
						return total;
					}
				};
				""";
			// The file a also has a public: label and const, virtual and inline, and its class
			// differs from b's struct, so the total is 15.
			AssertSetAside("cpp", a, b, 15);
		}

		// static, export, var and const.
		[Fact]
		public void JavaScriptSetsAsideModifiers()
		{
			const string a = """
				import { log } from "./log.js";

				export class Cart {
					static count(items) {
						var total = 0;
						for (const item of items)
							total += item.size;
						log(total);
						return total;
					}
				}
				""";
			const string b = """
				class Cart {
					private count(items) {
						const total = 0;
						for (var item of items)
							total += item.size;
						log(total);
						return total;
					}
				}
				""";
			// Only import-free counting gives 14: seven lines each from class to return total.
			// Counting the import line would make it 15.
			AssertSetAside("js", a, b, 14);
		}

		[Fact]
		public void VisualBasicSetsAsideImportsModifiersAndComments()
		{
			const string a = """
				Imports System
				Imports System.Text

				Public Class Cart
					Private total As Integer
					' adds one item
					Public Sub Add(ByVal item As Integer)
						total = total + item ' running sum
					End Sub
					Public Function Count() As Integer
						Return total
					End Function
				End Class
				""";
			AssertSetAside("vb", a, VbB, 12);
		}

		[Fact]
		public void RubySetsAsideRequireLinesCommentsAndBeginEndBlocks()
		{
			AssertSetAside("rb", RubyA, RubyB, 12);
		}

		[Fact]
		public void SqlSetsAsideDashDashLines()
		{
			const string b = """
				SELECT c.name,
				       SUM(o.amount) AS total
				  FROM customers c
				  JOIN orders o ON o.customer_id = c.id
				 WHERE o.paid = 1
				 GROUP BY c.name;
				""";
			// A -- line is placed before the query and another inside it. The six query lines of
			// each file make 12.
			string a = "-- totals per customer\n" + b.Replace("  JOIN", "  -- paid orders only\n  JOIN");
			AssertSetAside("sql", a, b, 12);
		}

		[Fact]
		public void CobolSetsAsideStarLines()
		{
			const string b = """
				       COMPUTE-TOTAL.
				           MOVE ZERO TO WS-TOTAL.
				           PERFORM VARYING WS-I FROM 1 BY 1
				               UNTIL WS-I > WS-COUNT
				               ADD WS-ITEM(WS-I) TO WS-TOTAL
				           END-PERFORM.
				""";
			// The star sits in the comment column, before the first paragraph and inside it.
			string a = "      * ADDS UP THE ORDER\n" + b.Replace("           PERFORM", "      * ONE LINE PER ITEM\n           PERFORM");
			AssertSetAside("cobol", a, b, 12);
		}

		// Markup and text are words only: quotes and punctuation do not count.
		[Theory]
		[InlineData("xml")]
		[InlineData("md")]
		public void MarkupAndTextSetAsideQuotesAndPunctuation(string ext)
		{
			const string a = """
				<order id="7">
				  <item sku="A1" qty="2"/>
				  <note>Leave it at the door, please.</note>
				  <note>Ring twice!</note>
				  <total currency="AUD">12</total>
				</order>
				""";
			// In b the double quotes become single quotes and commas, periods and '!' are dropped.
			// The pair must still match with six lines each.
			AssertSetAside(ext, a, a.Replace('"', '\'').Replace(",", "").Replace(".", "").Replace("!", ""), 12);
		}

		/// <summary>
		/// The edits are find/replace pairs applied to b. For -ignoreNumbers, "= 0" becomes "= 1"
		/// in int total = 0;.
		/// </summary>
		[Theory]
		[InlineData("-ignoreNumbers", new[] { "= 0", "= 1" })]
		[InlineData("-ignoreStrings", new[] { "\"Cart\"", "\"Basket\"" })]
		[InlineData("-ignoreStringCase-", new[] { "\"Cart\"", "\"CART\"" })]
		[InlineData("-ignoreCharacters", new[] { "'x'", "'y'" })]
		[InlineData("-ignoreCharacterCase-", new[] { "'x'", "'X'" })]
		[InlineData("-ignoreLiterals", new[] { "= 0", "= 1", "'x'", "'y'", "\"Cart\"", "\"Basket\"" })]
		[InlineData("-ignoreVariableNames", new[] { "total", "sum" })]
		[InlineData("-ignoreIdentifiers", new[] { "Reader", "Writer", "total", "sum" })]
		[InlineData("-ignoreSubtypeNames", new[] { "Reader", "FilterReader" })]
		[InlineData("-ignoreIdentifierCase-", new[] { "count", "Count" })]
		[InlineData("-ignoreModifiers-", new[] { "int count", "public static int count" })]
		[InlineData("-ignoreCurlyBraces-", new[] { "total += item * 2;", "{ total += item * 2; }" })]
		public void OptionDecidesWhetherJavaPairMatches(string option, string[] edits)
		{
			string b = JavaOptions;
			// Takes the edits two at a time, and Replace changes every occurrence, so "total" is
			// renamed on every line.
			for (int index = 0; index < edits.Length; index += 2)
			{
				b = b.Replace(edits[index], edits[index + 1]);
			}
			AssertOption(option, "java", JavaOptions, b);
		}

		// The split line keeps its first line number.
		[Theory]
		[InlineData("-balanceSquareBrackets", "[1, 2, 3]", "[1, 2,\n\t3]")]
		[InlineData("-balanceCurlyBraces", "3], total", "3],\n\ttotal")]
		[InlineData("-balanceParentheses", "sum(1, 2)", "sum(1,\n\t2)")]
		public void BalancingJoinsTheLinesOfAnOpenDelimiter(string option, string find, string replace)
		{
			string a = "start(1);\n" + JavaScriptBalance;
			string b = "start(2);\n" + JavaScriptBalance.Replace(find, replace);
			AssertMatch(false, Run("js", a, b));
			string output = Run("js", a, b, option);
			Assert.Matches(@"Between lines 2 and 7 in \S*a\.js", output);
			Assert.Matches(@"Between lines 2 and 8 in \S*b\.js", output);
		}

		[Fact]
		public void IgnoreRegionsSetsAsideCSharpRegions()
		{
			// -ignoreRegions must set aside both the #region lines and the log(total); between
			// them.
			AssertOption("-ignoreRegions", "cs", CSharpRegionA, CSharpB);
		}

		[Fact]
		public void IgnoreRegionsSetsAsideVisualBasicRegions()
		{
			// Visual Basic's #Region/#End Region get the same handling, here around a field.
			string a = VbB.Replace("\tPrivate Function", "\t#Region \"Trace\"\n\tPrivate log As Integer\n\t#End Region\n\tPrivate Function");
			AssertOption("-ignoreRegions", "vb", a, VbB);
		}

		[Fact]
		public void IgnoreBlocksSetsAsideLinesFromStartToEnd()
		{
			// The start and end words come from the option value, split at ':'.
			AssertOption("-ignoreBlocks=#ifdef:#endif", "c", CIfdefA, CB);
		}

		[Fact]
		public void LanguageAppliesItsRulesToFilesNamedOtherwise()
		{
			string b = JavaOptions.Replace("int count", "public int count").Replace("char mark", "final char mark");
			// The extension tpl does not pick Java. Only -language=java sets aside public and
			// final, so only then does the pair match.
			AssertOption("-language=java", "tpl", JavaOptions, b);
		}
	}
}
