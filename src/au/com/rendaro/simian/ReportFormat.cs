/*
 * Names the five report types as string constants and maps a type name to an audit listener.
 * IsValidType and Create compare names with exact, case-sensitive equality, so callers must
 * normalise case first; SimianTask lowercases before calling. Create builds the matching listener
 * over the given stream, passes the ownsOutput flag through, and calls Fail for any other name.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using java.io;
using java.lang;
namespace au.com.rendaro.simian
{
    internal sealed class ReportFormat : Object
    {
        public const string Plain = "plain";
        public const string Xml = "xml";
        public const string Emacs = "emacs";
        public const string Vs = "vs";
        public const string Yaml = "yaml";

        [MethodImpl(MethodImplOptions.NoInlining)]
        private ReportFormat()
        {
            // Blocks instantiation; the class only offers constants and static methods.
            Preconditions.Fail("Constructor should not be called");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsValidType(string type)
        {
            Preconditions.RequireNotNull(type, "type");
            // Case-sensitive: "XML" returns false while "xml" returns true.
            return String.instancehelper_equals(type, ReportFormat.Plain) || String.instancehelper_equals(type, ReportFormat.Xml) || String.instancehelper_equals(type, ReportFormat.Emacs) || String.instancehelper_equals(type, ReportFormat.Vs) || String.instancehelper_equals(type, ReportFormat.Yaml);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AuditListener Create(string type, OutputStream output, bool ownsOutput)
        {
            Preconditions.RequireNotNull(type, "type");
            Preconditions.RequireNotNull(output, "out");
            // Stays null if no type matches, so no listener is built for an unknown name.
            FormattedAuditListener listener = null;
            if (String.instancehelper_equals(type, ReportFormat.Plain))
            {
                // ownsOutput is passed unchanged to whichever listener is created.
                listener = new PlainAuditListener(output, ownsOutput);
            }
            else if (String.instancehelper_equals(type, ReportFormat.Xml))
            {
                listener = new XmlAuditListener(output, ownsOutput);
            }
            else if (String.instancehelper_equals(type, ReportFormat.Emacs))
            {
                listener = new EmacsAuditListener(output, ownsOutput);
            }
            else if (String.instancehelper_equals(type, ReportFormat.Vs))
            {
                listener = new VisualStudioAuditListener(output, ownsOutput);
            }
            else if (String.instancehelper_equals(type, ReportFormat.Yaml))
            {
                listener = new YamlAuditListener(output, ownsOutput);
            }
            else
            {
                Preconditions.Fail(new StringBuffer().append("Invalid type: ").append(type).toString());
            }
            return listener;
        }
    }
}
