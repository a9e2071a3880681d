/*
 * Holds report settings, made up of a report type name and an optional output file, and turns them
 * into an audit listener. setType lowercases the name and validates it, throwing on a name
 * ReportFormat rejects. createAuditListener pairs the stored type with a buffered file stream when
 * a file has been set, or a console stream otherwise. It also marks the listener as the owner of
 * that stream.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using java.io;
using java.lang;
namespace au.com.rendaro.simian
{
    public class SimianTask : Object
    {
        private string reportType;
        private File toFile;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SimianTask()
        {
            // Calling setType here means reportType is never null and starts as "plain".
            this.setType("plain");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void setType(string type)
        {
            Preconditions.RequireNotNull(type, "type");
            // Lowercasing lets "XML" or "Xml" match the lowercase constants.
            this.reportType = String.instancehelper_toLowerCase(type);
            // reportType is assigned before the check, so it already holds the rejected value when
            // the throw happens.
            if (!ReportFormat.IsValidType(this.reportType))
            {
                throw new NoClassDefFoundError("org.apache.tools.ant.BuildException");
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private OutputStream CreateOutputStream(object task)
        {
            ByteCodeHelper.DynamicCast(task, typeof(SimianTask).TypeHandle, "au.com.rendaro.simian.SimianTask");
            if (this.toFile != null)
            {
                try
                {
                    // Each call opens the file afresh, and FileOutputStream replaces any content
                    // the file already has.
                    return new BufferedOutputStream(new FileOutputStream(this.toFile));
                }
                catch (FileNotFoundException)
                {
                    throw new NoClassDefFoundError("org.apache.tools.ant.BuildException");
                }
            }
            // With no file set, the report goes to standard output.
            return new ConsoleOutputStream(java.lang.System.@out);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void setToFile(File toFile)
        {
            Preconditions.RequireNotNull(toFile, "toFile");
            this.toFile = toFile;
        }

        [NameSig("createAuditListener", "(Lau.com.rendaro.simian.SimianTask;)Lau.com.rendaro.simian.AuditListener;"), MethodImpl(MethodImplOptions.NoInlining)]
        public virtual AuditListener createAuditListener(object task)
        {
            ByteCodeHelper.DynamicCast(task, typeof(SimianTask).TypeHandle, "au.com.rendaro.simian.SimianTask");
            // true hands ownership of the new stream to the listener.
            return ReportFormat.Create(this.reportType, this.CreateOutputStream(task), true);
        }
    }
}
