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
            this.setType("plain");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void setType(string str)
        {
            Preconditions.RequireNotNull(str, "type");
            this.reportType = String.instancehelper_toLowerCase(str);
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
                    return new BufferedOutputStream(new FileOutputStream(this.toFile));
                }
                catch (FileNotFoundException)
                {
                    throw new NoClassDefFoundError("org.apache.tools.ant.BuildException");
                }
            }
            return new ConsoleOutputStream(java.lang.System.@out);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void setToFile(File f)
        {
            Preconditions.RequireNotNull(f, "toFile");
            this.toFile = f;
        }

        [NameSig("createAuditListener", "(Lau.com.rendaro.simian.SimianTask;)Lau.com.rendaro.simian.AuditListener;"), MethodImpl(MethodImplOptions.NoInlining)]
        public virtual AuditListener createAuditListener(object st)
        {
            ByteCodeHelper.DynamicCast(st, typeof(SimianTask).TypeHandle, "au.com.rendaro.simian.SimianTask");
            return ReportFormat.Create(this.reportType, this.CreateOutputStream(st), true);
        }
    }
}
