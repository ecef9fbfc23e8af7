/*
 * Copies the files of a source directory into a destination directory, overwriting existing files,
 * and when recursive is set repeats this for each subdirectory under the same name. Errors are
 * written to the log named by Common.LogFileName rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using ELTADOR.Framework.Diagnostics;

namespace ELTADOR.Updater
{
    public class DirectoryCopy
    {
        /// <summary>
        /// Filecopy from one path to another
        /// </summary>
        public static void FileCopy(string srcdir, string destdir, bool recursive)
        {
            try
            {
                // The destination is created before the source is checked, so it exists even when
                // the source is missing.
                if (!Directory.Exists(destdir))
                {
                    Directory.CreateDirectory(destdir);
                }
                DirectoryInfo dir = new DirectoryInfo(srcdir);
                if (!dir.Exists)
                {
                    // Execution goes on after this message; GetFiles then throws and the outer
                    // catch logs that too.
                    FileLogger.LogErrorMessage(Common.LogFileName,
                         "Directory doesn't exist" + srcdir);
                }
                FileInfo[] files = dir.GetFiles();
                foreach (FileInfo file in files)
                {
                    string destPath = Path.Combine(destdir, file.Name);
                    // A failing file is logged and skipped so the remaining files are still
                    // copied.
                    try
                    {
                        file.CopyTo(destPath, true);
                    }
                    catch (Exception exx)
                    {
                        FileLogger.LogErrorMessage(Common.LogFileName, exx.Message + " " + exx.StackTrace);
                    }
                }
                files = null;
                if (!recursive)
                {
                    return;
                }
                DirectoryInfo[] dirs = dir.GetDirectories();
                foreach (DirectoryInfo subdir in dirs)
                {
                    string destPath = Path.Combine(destdir, subdir.Name);
                    // Each call has its own try/catch, so a failing subdirectory is logged there
                    // and its siblings still get copied.
                    FileCopy(subdir.FullName, destPath, recursive);
                }
                dirs = null;
                dir = null;
            }
            catch (Exception ex)
            {
                FileLogger.LogErrorMessage(Common.LogFileName, ex.Message + " " + ex.StackTrace);
            }
        }
    }
}
