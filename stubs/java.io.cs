// Stand-in for the parts of the Java class library's java.io that the project calls,
// handing on to System.IO. Text is read and written as UTF-8.
using IO = global::System.IO;

namespace java.io
{
	public class File : java.lang.Object
	{
		private readonly string path;

		public File(string path)
		{
			this.path = path;
		}

		internal string getPath()
		{
			return this.path;
		}

		public string getAbsolutePath()
		{
			// GetFullPath also resolves . and .. segments, which Java's getAbsolutePath leaves in
			// place.
			return IO.Path.GetFullPath(this.path);
		}

		public bool isDirectory()
		{
			return IO.Directory.Exists(this.path);
		}

		// The folder's entries that the filter accepts, in name order; null if it is no folder.
		public File[] listFiles(FileFilter filter)
		{
			string[] names;
			try
			{
				names = IO.Directory.GetFileSystemEntries(this.path);
			}
			catch (IO.IOException)
			{
				return null;
			}
			catch (global::System.UnauthorizedAccessException)
			{
				return null;
			}
			global::System.Array.Sort(names, global::System.StringComparer.Ordinal);
			global::System.Collections.Generic.List<File> files = new global::System.Collections.Generic.List<File>();
			foreach (string name in names)
			{
				File file = new File(name);
				if (filter.accept(file))
				{
					files.Add(file);
				}
			}
			return files.ToArray();
		}
	}

	public interface FileFilter
	{
		bool accept(File pathname);
	}

	public abstract class Reader : java.lang.Object
	{
		internal readonly IO.TextReader text;

		internal Reader(IO.TextReader text)
		{
			this.text = text;
		}

		public int read()
		{
			return this.text.Read();
		}

		public void close()
		{
			this.text.Dispose();
		}
	}

	public class BufferedReader : Reader
	{
		public BufferedReader(Reader reader) : base(reader.text)
		{
		}

		public virtual string readLine()
		{
			return this.text.ReadLine();
		}
	}

	public sealed class LineNumberReader : BufferedReader
	{
		private int lineNumber;

		public LineNumberReader(Reader reader) : base(reader)
		{
		}

		/// <summary>
		/// Only readLine counts lines here; chars taken with read() are not counted, unlike Java's
		/// LineNumberReader.
		/// </summary>
		public override string readLine()
		{
			string line = base.readLine();
			if (line != null)
			{
				this.lineNumber++;
			}
			return line;
		}

		public int getLineNumber()
		{
			return this.lineNumber;
		}
	}

	public sealed class FileReader : Reader
	{
		public FileReader(string fileName) : base(Open(fileName))
		{
		}

		public FileReader(File file) : this(file.getPath())
		{
		}

		private static IO.TextReader Open(string fileName)
		{
			try
			{
				return new IO.StreamReader(fileName, global::System.Text.Encoding.UTF8);
			}
			catch (global::System.Exception e) when (e is IO.IOException || e is global::System.UnauthorizedAccessException)
			{
				throw new FileNotFoundException(fileName + " (" + e.Message + ")");
			}
		}
	}

	public abstract class InputStream : java.lang.Object
	{
		// The next byte, or -1 at the end.
		public abstract int read();
	}

	public sealed class InputStreamReader : Reader
	{
		/// <summary>
		/// Reads the whole stream to its end at construction, where Java's InputStreamReader reads
		/// only as it is asked.
		/// </summary>
		public InputStreamReader(InputStream input) : base(new IO.StreamReader(ReadAll(input), global::System.Text.Encoding.UTF8))
		{
		}

		private static IO.Stream ReadAll(InputStream input)
		{
			IO.MemoryStream bytes = new IO.MemoryStream();
			for (int b = input.read(); b != -1; b = input.read())
			{
				bytes.WriteByte((byte) b);
			}
			bytes.Position = 0;
			return bytes;
		}
	}

	public abstract class OutputStream : java.lang.Object
	{
		public abstract void write(int b);

		public virtual void write(byte[] bytes, int offset, int length)
		{
			for (int i = 0; i < length; i++)
			{
				this.write(bytes[offset + i]);
			}
		}

		public virtual void flush()
		{
		}

		public virtual void close()
		{
		}
	}

	public class FilterOutputStream : OutputStream
	{
		protected readonly OutputStream @out;

		public FilterOutputStream(OutputStream output)
		{
			this.@out = output;
		}

		public override void write(int b)
		{
			this.@out.write(b);
		}

		public override void write(byte[] bytes, int offset, int length)
		{
			this.@out.write(bytes, offset, length);
		}

		public override void flush()
		{
			this.@out.flush();
		}

		public override void close()
		{
			this.flush();
			this.@out.close();
		}
	}

	// The file stream under it buffers already.
	public sealed class BufferedOutputStream : FilterOutputStream
	{
		public BufferedOutputStream(OutputStream output) : base(output)
		{
		}
	}

	public sealed class FileOutputStream : OutputStream
	{
		private readonly IO.Stream stream;

		public FileOutputStream(string fileName) : this(Open(fileName))
		{
		}

		public FileOutputStream(File file) : this(file.getPath())
		{
		}

		internal FileOutputStream(IO.Stream stream)
		{
			this.stream = stream;
		}

		private static IO.Stream Open(string fileName)
		{
			try
			{
				return new IO.FileStream(fileName, IO.FileMode.Create, IO.FileAccess.Write);
			}
			catch (global::System.Exception e) when (e is IO.IOException || e is global::System.UnauthorizedAccessException)
			{
				throw new FileNotFoundException(fileName + " (" + e.Message + ")");
			}
		}

		public override void write(int b)
		{
			this.stream.WriteByte((byte) b);
		}

		public override void write(byte[] bytes, int offset, int length)
		{
			this.stream.Write(bytes, offset, length);
		}

		public override void flush()
		{
			this.stream.Flush();
		}

		public override void close()
		{
			this.stream.Dispose();
		}
	}

	public sealed class PrintStream : FilterOutputStream
	{
		public PrintStream(OutputStream output) : base(output)
		{
		}

		public void print(string s)
		{
			byte[] bytes = global::System.Text.Encoding.UTF8.GetBytes(s ?? "null");
			this.write(bytes, 0, bytes.Length);
		}

		public void println(string s)
		{
			// Ends the line with \n on every platform, where Java's println uses the system line
			// separator.
			this.print(s + "\n");
		}
	}

	/// <summary>
	/// Derives straight from Throwable, where Java's IOException derives from Exception.
	/// </summary>
	public class IOException : java.lang.Throwable
	{
		public IOException(string message) : base(message)
		{
		}
	}

	public class FileNotFoundException : IOException
	{
		public FileNotFoundException(string message) : base(message)
		{
		}
	}
}
