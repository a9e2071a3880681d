/*
 * Command-line entry point that turns arguments into Options, include and exclude specs and report
 * listeners, then runs one Checker over every included directory tree. main builds the instance
 * and Run handles the arguments in order; a config option reads a file whose lines go back through
 * the same ProcessArgument path. Input errors end in ShowErrorAndUsage or ExitWithError, which
 * call System.exit with -1, so code after those calls does not run. A finished check exits with 0
 * when Checker.check returns true and with 1 otherwise.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace au.com.rendaro.simian
{
    public sealed class SimianMain : java.lang.Object
    {
        /// <summary>
        /// Shared by every parsing method and later handed to the Checker, so it must be fully set
        /// before Run builds the Checker.
        /// </summary>
        private readonly Options options = new Options();
        /// <summary>
        /// Holds IncludeSpec entries from bare arguments and the includes option; when it stays
        /// empty, Run prints usage and exits.
        /// </summary>
        private readonly java.util.List includes = new java.util.LinkedList();
        /// <summary>
        /// ExcludeSpec entries; one ExcludeMatcher built from them is shared by the filters of
        /// every include.
        /// </summary>
        private readonly java.util.List excludes = new java.util.LinkedList();
        /// <summary>
        /// One report listener per formatter option; Run adds a plain console listener when none
        /// was given.
        /// </summary>
        private readonly java.util.List listeners = new java.util.LinkedList();
        private readonly string[] args;
        /// <summary>
        /// Console stream for banner, usage and errors; ProcessFormatter compares references
        /// against it to tell console output from a file it opened.
        /// </summary>
        private static readonly java.io.PrintStream Output;
        private static readonly Option IncludesOption;
        private static readonly Option ExcludesOption;
        private static readonly Option FormatterOption;
        private static readonly Option ConfigOption;

        private SimianMain(string[] args)
        {
            Preconditions.RequireNotNull(args, "args");
            this.args = args;
            // Duplication failure is on by default; a boolean option with a trailing '-' can turn
            // it off before the check runs.
            options.setOption(Option.FAIL_ON_DUPLICATION, true);
        }

        static SimianMain()
        {
            // Option.InitializeStatics is called before each Option is built, so Option's own
            // statics exist before these instances are created.
            Option.InitializeStatics();
            FormatterOption = new Option("formatter", "=TYPE[:FNAME]", "Uses the specified output format when reporting");
            Option.InitializeStatics();
            IncludesOption = new Option("includes", "=SPEC", "Including files matching the specified pattern");
            Option.InitializeStatics();
            ExcludesOption = new Option("excludes", "=SPEC", "Exlcudes files matching the specified pattern");
            Option.InitializeStatics();
            ConfigOption = new Option("config", "=FNAME", "Reads the configuration from the specified file");
            // Wraps the Java standard output so all printing here goes through one PrintStream.
            Output = new java.io.PrintStream(new ConsoleOutputStream(java.lang.System.@out));
        }

        private void Run()
        {
            // The banner is printed before any argument is parsed, so it always comes before usage
            // or error text.
            Output.println("Similarity Analyser 2.2.21 - http://www.vendor.example/products/simian/index.html\nCopyright (c) 2003-07 Sample Vendor Pty. Ltd.  All rights reserved.\nSimian is not free unless used solely for non-commercial or evaluation purposes.");
            int index = 0;
            while (true)
            {
                if (index >= args.Length)
                {
                    break;
                }
                // Arguments are handled strictly left to right, and each one takes effect as soon
                // as it is read.
                this.ProcessArgument(args[index]);
                index++;
            }
            if (includes.isEmpty())
            {
                // PrintUsage ends the process, so with no include specs nothing below runs.
                this.PrintUsage();
            }
            if (listeners.isEmpty())
            {
                // The leading '=' matches the syntax ProcessFormatter expects from the command
                // line.
                this.ProcessFormatter("=plain");
            }
            // A single listener is used directly; two or more are wrapped so every formatter
            // receives the same events.
            AuditListener listener = listeners.size() != 1 ? new CompositeAuditListener(listeners) : (AuditListener)listeners.get(0);
            Checker checker = new Checker(listener, options);
            ExcludeMatcher excludeMatcher = new ExcludeMatcher(excludes);
            java.util.Iterator iterator = includes.iterator();
            while (true)
            {
                if (!iterator.hasNext())
                {
                    break;
                }
                IncludeSpec include = (IncludeSpec)iterator.next();
                // Each include gets its own loaders, but all of them feed the one checker, so
                // duplicates are found across different includes.
                StreamLoader streamLoader = new StreamLoader(checker);
                FileLoader fileLoader = new FileLoader(streamLoader);
                DirectoryScanner scanner = new DirectoryScanner(include.GetBaseDirectory(), new IncludeFileFilter(include, excludeMatcher), fileLoader);
                try
                {
                    scanner.Scan();
                }
                catch (java.io.IOException e)
                {
                    // Any read failure during scanning stops the whole run with exit code -1
                    // before any check takes place.
                    this.ExitWithError(java.lang.Throwable.instancehelper_getMessage(e));
                }
            }
            // check runs only after every include has been loaded, and its boolean result becomes
            // exit code 0 or 1.
            this.ExitWithResult(checker.check());
        }

        /// <summary>
        /// A leading '-' marks an option and is stripped before dispatch; for example
        /// "-includes=src" reaches ProcessOption as "includes=src", and anything without '-' is a
        /// file spec.
        /// </summary>
        private void ProcessArgument(string arg)
        {
            Preconditions.RequireNotNull(arg, "arg");
            if (java.lang.String.instancehelper_startsWith(arg, "-"))
            {
                this.ProcessOption(java.lang.String.instancehelper_substring(arg, 1));
            }
            else
            {
                this.AddFileSpec(arg);
            }
        }

        /// <summary>
        /// Builds one line per valid option and always ends the process with -1, so every caller of
        /// it stops here.
        /// </summary>
        private void PrintUsage()
        {
            java.lang.StringBuffer usage = new java.lang.StringBuffer();
            usage.append("Usage: [options] [files]\n");
            java.util.Iterator iterator = Option.getValidOptions().iterator();
            while (true)
            {
                if (!iterator.hasNext())
                {
                    break;
                }
                Option option = (Option)iterator.next();
                string name = option.getName();
                string parameters = option.getParameters();
                usage.append("    -").append(name).append(parameters);
                // Name plus parameters are padded to 28 characters; for "includes" (8) and "=SPEC"
                // (5) that is 15 spaces, and a longer pair gets no padding at all.
                int padding = 28 - (java.lang.String.instancehelper_length(name) + java.lang.String.instancehelper_length(parameters));
                while (true)
                {
                    if (padding <= 0)
                    {
                        break;
                    }
                    usage.append(' ');
                    padding--;
                }
                usage.append(option.getDescription()).append('\n');
            }
            this.PrintAndExit(usage.toString());
        }

        /// <summary>
        /// Expects "=TYPE" or "=TYPE:FILE"; "= plain : report.txt" becomes type "plain" and file
        /// "report.txt", because only the first ':' splits and both parts are trimmed.
        /// </summary>
        private void ProcessFormatter(string value)
        {
            if (!java.lang.String.instancehelper_startsWith(value, "="))
            {
                this.ShowErrorAndUsage("Missing formatter type");
            }
            string type = java.lang.String.instancehelper_trim(java.lang.String.instancehelper_substring(value, 1));
            string fileName = "";
            int separator = java.lang.String.instancehelper_indexOf(type, ':');
            if (separator != -1)
            {
                fileName = java.lang.String.instancehelper_trim(java.lang.String.instancehelper_substring(type, separator + 1));
                type = java.lang.String.instancehelper_trim(java.lang.String.instancehelper_substring(type, 0, separator));
            }
            if (!ReportFormat.IsValidType(type))
            {
                this.ShowErrorAndUsage("Missing/invalid formatter type");
            }
            // Output defaults to the console, and only a non-empty file name replaces it.
            java.io.FilterOutputStream stream = Output;
            if (java.lang.String.instancehelper_length(fileName) > 0)
            {
                try
                {
                    // FileOutputStream creates or truncates the named file when the option is
                    // parsed, before any scan runs.
                    stream = new java.io.BufferedOutputStream(new java.io.FileOutputStream(fileName));
                }
                catch (java.io.FileNotFoundException e)
                {
                    this.ExitWithError(java.lang.Throwable.instancehelper_getMessage(e));
                }
            }
            // The last argument is true only when a file stream was opened here, decided by
            // reference comparison with Output.
            listeners.add(ReportFormat.Create(type, stream, stream != Output));
        }

        private void ExitWithError(string message)
        {
            this.PrintAndExit(new java.lang.StringBuffer().append("Error: ").append(message).toString());
        }

        private void ExitWithResult(bool success)
        {
            this.Exit(success ? 0 : 1);
        }

        /// <summary>
        /// Options are matched by name prefix in this order, and the first match wins; the rest of
        /// the string after the name (e.g. "=4") goes to the handler.
        /// </summary>
        private void ProcessOption(string option)
        {
            if (java.lang.String.instancehelper_startsWith(option, IncludesOption.getName()))
            {
                this.ProcessIncludes(java.lang.String.instancehelper_substring(option, java.lang.String.instancehelper_length(IncludesOption.getName())));
            }
            else if (java.lang.String.instancehelper_startsWith(option, ExcludesOption.getName()))
            {
                this.ProcessExcludes(java.lang.String.instancehelper_substring(option, java.lang.String.instancehelper_length(ExcludesOption.getName())));
            }
            else if (java.lang.String.instancehelper_startsWith(option, Option.LANGUAGE.getName()))
            {
                this.ProcessLanguage(java.lang.String.instancehelper_substring(option, java.lang.String.instancehelper_length(Option.LANGUAGE.getName())));
            }
            else if (java.lang.String.instancehelper_startsWith(option, Option.THRESHOLD.getName()))
            {
                this.ProcessThreshold(java.lang.String.instancehelper_substring(option, java.lang.String.instancehelper_length(Option.THRESHOLD.getName())));
            }
            else if (java.lang.String.instancehelper_startsWith(option, FormatterOption.getName()))
            {
                this.ProcessFormatter(java.lang.String.instancehelper_substring(option, java.lang.String.instancehelper_length(FormatterOption.getName())));
            }
            else if (java.lang.String.instancehelper_startsWith(option, ConfigOption.getName()))
            {
                this.ProcessConfig(java.lang.String.instancehelper_substring(option, java.lang.String.instancehelper_length(ConfigOption.getName())));
            }
            else if (java.lang.String.instancehelper_startsWith(option, Option.IGNORE_BLOCKS.getName()))
            {
                // IGNORE_BLOCKS is tested before the generic boolean prefixes, so any option it
                // matches is parsed as block markers, not as a boolean.
                this.ProcessIgnoreBlocks(java.lang.String.instancehelper_substring(option, java.lang.String.instancehelper_length(Option.IGNORE_BLOCKS.getName())));
            }
            else if (java.lang.String.instancehelper_startsWith(option, "balance") || java.lang.String.instancehelper_startsWith(option, "ignore") || java.lang.String.instancehelper_startsWith(option, "report") || java.lang.String.instancehelper_startsWith(option, Option.FAIL_ON_DUPLICATION.getName()))
            {
                // The whole option string, including any '+' or '-' suffix, goes on so the suffix
                // can set the value.
                this.ProcessBooleanOption(option);
            }
            else
            {
                this.ShowErrorAndUsage(new java.lang.StringBuffer().append("Invalid option : '").append(option).append("'").toString());
            }
        }

        private void AddFileSpec(string value)
        {
            // A bare argument has no '=' prefix, unlike the includes option.
            includes.add(new IncludeSpec(this.CreateFileSpec(value)));
        }

        private void ProcessIncludes(string value)
        {
            includes.add(new IncludeSpec(this.ParseFileSpec(value)));
        }

        private void ProcessExcludes(string value)
        {
            excludes.add(new ExcludeSpec(this.ParseFileSpec(value)));
        }

        /// <summary>
        /// The name after '=' is trimmed and must be non-empty and accepted by
        /// Language.isValidLanguage before it is stored.
        /// </summary>
        private void ProcessLanguage(string value)
        {
            if (!java.lang.String.instancehelper_startsWith(value, "="))
            {
                this.ShowErrorAndUsage("Missing language");
            }
            string language = java.lang.String.instancehelper_trim(java.lang.String.instancehelper_substring(value, 1));
            if (java.lang.String.instancehelper_length(language) == 0)
            {
                this.ShowErrorAndUsage("Missing language");
            }
            if (!Language.isValidLanguage(language))
            {
                this.ShowErrorAndUsage(new java.lang.StringBuffer().append("Invalid language : '").append(language).append("'").toString());
            }
            options.setOption(Option.LANGUAGE, Language.valueOf(language));
        }

        /// <summary>
        /// The text after '=' is trimmed and parsed as an int; "=abc" or "=" leads to the
        /// invalid-threshold error, and values below Options.MINIMUM_THRESHOLD are rejected.
        /// </summary>
        private void ProcessThreshold(string value)
        {
            if (!java.lang.String.instancehelper_startsWith(value, "="))
            {
                this.ShowErrorAndUsage("Missing threshold");
            }
            int threshold = 0;
            try
            {
                threshold = java.lang.Integer.parseInt(java.lang.String.instancehelper_trim(java.lang.String.instancehelper_substring(value, 1)));
            }
            catch (java.lang.NumberFormatException)
            {
                this.ShowErrorAndUsage("Missing/invalid threshold");
            }
            if (threshold < Options.MINIMUM_THRESHOLD)
            {
                this.ShowErrorAndUsage("Threshold can't be less that 2");
            }
            options.setThreshold(threshold);
        }

        /// <summary>
        /// Needs "=FILE" with a non-blank name; an unreadable file ends the run through
        /// ExitWithError with the I/O message.
        /// </summary>
        private void ProcessConfig(string value)
        {
            if (!java.lang.String.instancehelper_startsWith(value, "="))
            {
                this.ShowErrorAndUsage("Missing config filename");
            }
            string fileName = java.lang.String.instancehelper_trim(java.lang.String.instancehelper_substring(value, 1));
            if (java.lang.String.instancehelper_length(fileName) == 0)
            {
                this.ShowErrorAndUsage("Missing config filename");
            }
            try
            {
                this.ReadConfigFile(fileName);
            }
            catch (java.io.IOException e)
            {
                this.ExitWithError(java.lang.Throwable.instancehelper_getMessage(e));
            }
        }

        /// <summary>
        /// The text after '=' goes to BlockMarkers.Parse untrimmed, and a parse failure shows its
        /// message along with the usage.
        /// </summary>
        private void ProcessIgnoreBlocks(string value)
        {
            if (!java.lang.String.instancehelper_startsWith(value, "="))
            {
                this.ShowErrorAndUsage("Missing block markers");
            }
            BlockMarkers blockMarkers = null;
            try
            {
                blockMarkers = BlockMarkers.Parse(java.lang.String.instancehelper_substring(value, 1));
            }
            catch (java.lang.IllegalStateException e)
            {
                this.ShowErrorAndUsage(java.lang.Throwable.instancehelper_getMessage(e));
            }
            options.setOption(Option.IGNORE_BLOCKS, blockMarkers);
        }

        /// <summary>
        /// A trailing '-' sets the option false, a trailing '+' or no suffix sets it true, and the
        /// suffix is removed before the name is looked up.
        /// </summary>
        private void ProcessBooleanOption(string option)
        {
            if (java.lang.String.instancehelper_endsWith(option, "-"))
            {
                this.SetBooleanOption(java.lang.String.instancehelper_substring(option, 0, java.lang.String.instancehelper_length(option) - 1), false);
            }
            else if (java.lang.String.instancehelper_endsWith(option, "+"))
            {
                this.SetBooleanOption(java.lang.String.instancehelper_substring(option, 0, java.lang.String.instancehelper_length(option) - 1), true);
            }
            else
            {
                this.SetBooleanOption(option, true);
            }
        }

        private void ShowErrorAndUsage(string message)
        {
            Output.println(new java.lang.StringBuffer().append("Error: ").append(message).toString());
            this.PrintUsage();
        }

        /// <summary>
        /// The name is checked with the suffix already removed, so an unknown name prints an error
        /// with the usage and exits.
        /// </summary>
        private void SetBooleanOption(string name, bool value)
        {
            if (!Option.isValidOption(name))
            {
                this.ShowErrorAndUsage(new java.lang.StringBuffer().append("Invalid option : '").append(name).append("'").toString());
            }
            options.setOption(Option.valueOf(name), value);
        }

        /// <summary>
        /// Each non-blank trimmed line is handled like one command-line argument at the point where
        /// the config option appeared, so a line can add files, options or another config file.
        /// </summary>
        private void ReadConfigFile(string fileName)
        {
            java.io.BufferedReader reader = new java.io.BufferedReader(new java.io.FileReader(fileName));
            try
            {
                string line;
                while (true)
                {
                    if ((line = reader.readLine()) == null)
                    {
                        break;
                    }
                    line = java.lang.String.instancehelper_trim(line);
                    if (java.lang.String.instancehelper_length(line) > 0)
                    {
                        this.ProcessArgument(line);
                    }
                }
            }
            finally
            {
                // Closing in finally releases the file even when a line ends the process or an
                // exception propagates to ProcessConfig.
                reader.close();
            }
        }

        /// <summary>
        /// A blank value is rejected; otherwise the untrimmed value is resolved to an absolute path
        /// against the working directory.
        /// </summary>
        private FileSpec CreateFileSpec(string value)
        {
            if (java.lang.String.instancehelper_length(java.lang.String.instancehelper_trim(value)) == 0)
            {
                this.ShowErrorAndUsage("Missing filespec");
            }
            return new FileSpec(new java.io.File(value).getAbsolutePath());
        }

        private FileSpec ParseFileSpec(string value)
        {
            if (!java.lang.String.instancehelper_startsWith(value, "="))
            {
                this.ShowErrorAndUsage("Missing filespec");
            }
            // Only the leading '=' is stripped; CreateFileSpec then rejects a blank remainder.
            return this.CreateFileSpec(java.lang.String.instancehelper_substring(value, java.lang.String.instancehelper_length("=")));
        }

        private void PrintAndExit(string message)
        {
            Output.println(message);
            // Exit code -1 is shared by usage output and errors, apart from the 0 and 1 set by the
            // check result.
            this.Exit(-1);
        }

        private void Exit(int code)
        {
            java.lang.System.exit(code);
        }

        public static void main(string[] args)
        {
            SimianMain main = new SimianMain(args);
            main.Run();
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        public static void InitializeStatics()
        {
        }
    }
}
