/*
 * Opens files and passes their contents, keyed by absolute path, to a StreamLoader. The
 * single-file overload does the work; the path and array overloads resolve names or loop over
 * entries in order, so an exception from one file stops the rest of that array from loading.
 */
using System;

namespace au.com.rendaro.simian
{
    /// <summary>
    /// Knows how to load files into a stream loader.
    /// </summary>
    public sealed class FileLoader : java.lang.Object
    {
        private readonly StreamLoader streamLoader;

        /// <summary>
        /// Takes a reference to a <tt>StreamLoader</tt> into which files will be loaded.
        /// 
        /// </summary>
        /// <param name="streamLoader">the <tt>StreamLoader</tt> for storing loaded files</param>
        public FileLoader(StreamLoader streamLoader)
        {
            Preconditions.RequireNotNull(streamLoader, "streamLoader");
            this.streamLoader = streamLoader;
        }

        public void load(java.io.File file)
        {
            Preconditions.RequireNotNull(file, "file");
            // FileReader decodes with the platform default encoding, and a missing file throws
            // here before the try, so no reader needs closing.
            java.io.BufferedReader reader = new java.io.BufferedReader(new java.io.FileReader(file));
            try
            {
                // The absolute path becomes the name the stream is stored under, so the same file
                // reached through different relative paths gets the same name.
                this.streamLoader.load(file.getAbsolutePath(), reader);
            }
            finally
            {
                // Closing in finally releases the file handle even when the StreamLoader throws.
                reader.close();
            }
        }

        public void load(string filename)
        {
            Preconditions.RequireNotNull(filename, "filename");
            // A relative name is resolved against the process working directory when the absolute
            // path is taken.
            load(new java.io.File(filename));
        }

        public void load(java.io.File[] files)
        {
            Preconditions.RequireNotNull(files, "files");
            int index = 0;
            while (true)
            {
                if (index >= files.Length)
                {
                    break;
                }
                // Files load one at a time in array order; an empty array does nothing.
                load(files[index]);
                index++;
            }
        }

        public void load(string[] filenames)
        {
            Preconditions.RequireNotNull(filenames, "filenames");
            int index = 0;
            while (true)
            {
                if (index >= filenames.Length)
                {
                    break;
                }
                load(filenames[index]);
                index++;
            }
        }
    }
}
