/*
 * Assembles the writer chain that the factories share: a TokenAdapter over the block handler,
 * optionally behind a block-marker filter, then one decorator for each enabled option. Each new
 * decorator wraps the previous one, so the last added sees tokens first; with parentheses
 * balancing on, that filter acts before all the maskers.
 */
namespace au.com.rendaro.simian
{
	internal abstract class TokenizerFactoryBase : java.lang.Object, ICheckerFactory
	{
		internal TokenizerFactoryBase()
		{
		}

		public abstract ILineCounter Create(IBlockHandler handler, Options options);

		protected internal IValueWriter CreateBase(IBlockHandler handler, Options options)
		{
			IBlockHandler target = handler;
			if (options.hasOption(Option.IGNORE_BLOCKS))
			{
				// The option value must be a BlockMarkers, as the cast requires. Lines inside
				// marked blocks are then dropped before they reach the handler.
				target = new BlockMarkerFilter(handler, (BlockMarkers)options.getOption(Option.IGNORE_BLOCKS));
			}
			return new TokenAdapter(target);
		}

		protected internal IValueWriter CreateFiltered(IBlockHandler handler, Options options)
		{
			Preconditions.RequireNotNull(options, "options");
			IValueWriter writer = this.CreateBase(handler, options);
			// Ignoring all literals takes precedence, so the character, string and number options
			// are not read at all. Inside this branch, masking a literal kind wins over
			// normalizing its case.
			if (options.hasOption(Option.IGNORE_LITERALS))
			{
				writer = new LiteralMasker(writer);
			}
			else
			{
				if (options.hasOption(Option.IGNORE_CHARACTERS))
				{
					writer = new CharLiteralMasker(writer);
				}
				else if (options.hasOption(Option.IGNORE_CHARACTER_CASE))
				{
					writer = new CharCaseNormalizer(writer);
				}
				if (options.hasOption(Option.IGNORE_STRINGS))
				{
					writer = new StringLiteralMasker(writer);
				}
				else if (options.hasOption(Option.IGNORE_STRING_CASE))
				{
					writer = new StringCaseNormalizer(writer);
				}
				if (options.hasOption(Option.IGNORE_NUMBERS))
				{
					writer = new NumberMasker(writer);
				}
			}
			// In the same way, masking all identifiers makes the identifier-case, variable-name
			// and subtype-name options have no effect.
			if (options.hasOption(Option.IGNORE_IDENTIFIERS))
			{
				writer = new IdentifierMasker(writer);
			}
			else
			{
				if (options.hasOption(Option.IGNORE_IDENTIFIER_CASE))
				{
					writer = new IdentifierCaseNormalizer(writer);
				}
				if (options.hasOption(Option.IGNORE_VARIABLE_NAMES))
				{
					writer = new VariableNameMasker(writer);
				}
				if (options.hasOption(Option.IGNORE_SUBTYPE_NAMES))
				{
					writer = new SubtypeNameStripper(writer);
				}
			}
			if (options.hasOption(Option.BALANCE_PARENTHESES))
			{
				writer = new ParenthesesFilter(writer);
			}
			return writer;
		}
	}
}
