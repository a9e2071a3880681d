/*
 * Walks a directory tree depth-first from a base directory and hands each accepted non-directory
 * entry to a FileLoader. Scan starts at the base directory; ScanDirectory lists entries through
 * the filter and ScanFiles either recurses into a subdirectory or loads the file, in the order
 * listFiles returns them. Because the filter is applied to subdirectories as well, a filter that
 * rejects a directory also stops the walk from entering it.
 */
using System;

namespace au.com.rendaro.simian
{
    internal sealed class DirectoryScanner : java.lang.Object
    {
        private readonly FileLoader fileLoader;
        private readonly java.io.FileFilter fileFilter;
        private readonly java.io.File baseDirectory;

        public DirectoryScanner(java.io.File baseDirectory, java.io.FileFilter fileFilter, FileLoader fileLoader)
        {
            Preconditions.RequireNotNull(baseDirectory, "baseDirectory");
            Preconditions.RequireNotNull(fileFilter, "fileFilter");
            Preconditions.RequireNotNull(fileLoader, "fileLoader");
            this.fileLoader = fileLoader;
            this.fileFilter = fileFilter;
            this.baseDirectory = baseDirectory;
        }

        private void ScanDirectory(java.io.File directory)
        {
            // The null check comes before listFiles so a null path fails with the given message.
            Preconditions.Require(directory != null, "path can't be null");
            java.io.File[] files = directory.listFiles(this.fileFilter);
            // listFiles returns null when the path is not a readable directory, so such a path is
            // skipped silently.
            if (files != null)
            {
                this.ScanFiles(files);
            }
        }

        private void ScanFiles(java.io.File[] files)
        {
            Preconditions.RequireNotNull(files, "files");
            int index = 0;
            while (true)
            {
                if (index >= files.Length)
                {
                    break;
                }
                java.io.File file = files[index];
                if (file.isDirectory())
                {
                    // Recursion goes one level per directory depth; entries in a subdirectory are
                    // loaded before the remaining siblings of that subdirectory.
                    this.ScanDirectory(file);
                }
                else
                {
                    fileLoader.load(file);
                }
                index++;
            }
        }

        public void Scan()
        {
            this.ScanDirectory(this.baseDirectory);
        }
    }
}
