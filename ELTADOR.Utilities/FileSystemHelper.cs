using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Security.Cryptography;
namespace ELTADOR.Utilities
{
    public class FileSystemHelper
    {
        #region Compress related helpers

        ///<summary>Gets the progress percentage of an operation</summary>
        ///<param name="progessValue">The current progress value for the operation</param>
        ///<param name="totalValue">The total value of the operation</param>
        public static int GetPercentage(Int64 progessValue, Int64 totalValue)
        {
            // A total of zero or less reports 100, so an operation with nothing to do counts as
            // finished.
            if (totalValue > 0)
            {
                // Rounds to the nearest whole percent, with ties going to even: 1 of 3 gives 33, 2
                // of 3 gives 67 and 1 of 8 gives 12. Progress beyond the total yields more than
                // 100.
                return Convert.ToInt32(Math.Round(((double)progessValue / (double)totalValue) * 100));
            }
            return 100;
        }

        /// <summary>
        /// Compare two directories in terms of existance of files
        /// and perform a binary comparison if requested.
        /// </summary>
        /// <param name="path1">first directory to compare</param>
        /// <param name="path2">second directory to compare</param>
        /// <param name="bDoBinaryComparison">do byte by byte comparison</param>
        public static bool CompareDirectories(string path1, string path2, bool bDoBinaryComparison)
        {
            //first check the files in the given directory
            string[] dir1Files = Directory.GetFiles(path1);
            // Only names found under path1 are checked. Files that exist only under path2 do not
            // make the result false.
            foreach (string fileName in dir1Files)
            {
                // The bare file name is used as the search pattern, so this looks the name up in
                // the top level of path2 only.
                if (Directory.GetFiles(path2, GetName(fileName)).Length == 0)
                {
                    // file does not exist
                    return false;
                }

                if (bDoBinaryComparison)
                {
                    string hash1 = GetMD5HashFromFile(fileName);
                    // An empty hash means the file could not be read and counts as a mismatch. An
                    // unreadable counterpart also gives an empty hash, which differs from any real
                    // one.
                    if (hash1.Length == 0 || hash1 != GetMD5HashFromFile(Path.Combine(path2, GetName(fileName))))
                    {
                        // binary does not match                      
                        return false;
                    }
                }
            }

            // enumerate all of the subdirectories and do compare on them as well
            string[] dir1Dirs = Directory.GetDirectories(path1);
            // A subdirectory with no files of its own is skipped, along with everything nested
            // beneath it.
            foreach (string dir in dir1Dirs)
            {
                // only directories that contain files are compared
                if (Directory.GetFiles(dir).Length > 0)
                {
                    string tmpPath2 = Path.Combine(path2, GetName(dir));
                    // check if directories exist on the path2
                    if (!File.Exists(tmpPath2) && !Directory.Exists(tmpPath2))
                    {
                        return false;
                    }

                    // Recursion keeps the same binary flag, and the first difference at any depth
                    // returns false for the whole tree.
                    if (!CompareDirectories(Path.Combine(path1, GetName(dir)), tmpPath2, bDoBinaryComparison))
                    {
                        return false;
                    }
                }
            }

            // if we managed to get here nothing went wrong
            return true;
        }

        /// <summary>
        /// Gets the MD5 hash for the given file.
        /// </summary>
        /// <param name="fileName">filename of interest</param>
        /// <returns>MD5 string value associated with the given filename</returns>
        private static string GetMD5HashFromFile(string fileName)
        {
            // Any failure opening or hashing is swallowed and yields an empty string, which
            // callers must treat as failure.
            FileStream file = null;
            StringBuilder sb = new StringBuilder();
            try
            {
                // ReadWrite sharing lets the file be hashed while another process has it open for
                // writing.
                file = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                MD5 md5 = new MD5CryptoServiceProvider();
                byte[] retVal = md5.ComputeHash(file);

                for (int i = 0; i < retVal.Length; i++)
                {
                    // "x2" writes each byte as two lowercase hex digits, so the 16-byte MD5 digest
                    // becomes 32 characters.
                    sb.Append(retVal[i].ToString("x2"));
                }
            }
            catch 
            {
            }
            finally
            {
                // Runs on success and failure alike, so this method never leaves the handle open.
                if (file != null)
                {
                    file.Close();
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Gets the size of the directory including all it's subdirectories
        /// </summary>
        /// <param name="dirInfo">DirectoryInfo object of the directory whose size is needed</param>
        /// <returns>Directory size</returns>
        [Obsolete("Central1 only")]
        public static long GetDirSize(DirectoryInfo dirInfo)
        {
            // A directory that does not exist contributes 0 instead of throwing.
            long dirSize = 0;
            //make sure directory exists
            if (dirInfo.Exists)
            {
                // first get all the files in this directory and add their lengths
                foreach (FileInfo file in dirInfo.GetFiles())
                {
                    dirSize += file.Length;
                }
                //now get the subdirectories and add their sizes
                foreach (DirectoryInfo childDir in dirInfo.GetDirectories())
                {
                    // Recursion depth follows the nesting depth of the tree.
                    dirSize += GetDirSize(childDir);
                }
            }
            return dirSize;
        }
        #endregion

        #region File/Directory Create/Delete/Copy/Move/Rename

        ///<summary>Deletes a file</summary>        
        ///<param name="path">The file to delete from the file system</param>
        public static void DeleteFile(string path)
        {
            // A path that does not exist is ignored without error.
            if (File.Exists(path))
            {
                //remove extra file attributes set to propare for delete
                File.SetAttributes(path, FileAttributes.Normal);
                // Attributes are cleared first because File.Delete refuses read-only files.
                File.Delete(path);
            }
        }
        #region Compress emulation.
        /// <summary>
        /// Deletes a list of file(s)
        /// </summary>
        /// <param name="dirPath">parent directory path</param>
        /// <param name="fileFilter">file filter</param>
        public static void DeleteFile(string dirPath, string fileFilter)
        {
            if (!String.IsNullOrEmpty(fileFilter))
            {
                // The filter is a comma-separated list of search patterns, such as "*.tmp,*.log".
                // Each piece is used as-is, so a space after a comma becomes part of the pattern.
                // Only the top level of dirPath is searched.
                string[] fileFilterList = fileFilter.Split(',');
                if (fileFilterList.Length > 0)
                {
                    foreach (string filterString in fileFilterList)
                    {
                        string[] fileList = Directory.GetFiles(dirPath, filterString);
                        foreach (string delfile in fileList)
                        {
                            DeleteFile(delfile);
                        }
                    }
                }
            }
            else
            {
                // With no filter, dirPath itself is treated as a file path. A directory path
                // matches no file, and nothing is deleted.
                DeleteFile(dirPath);
            }
        }

        #endregion

        ///<summary>Creates a directory on the file system</summary>        
        ///<param name="path">The path to the directory to create</param>
        public static void CreateDirectory(string path,bool createParent)
        {
            if (!Directory.Exists(path))
            {
                if(createParent)
                {
                    // The parent is found by cutting at the last backslash. An empty result,
                    // meaning there is no backslash, ends the recursion.
                    string parentDirectory = GetParentDirectoryPath(path);
                    if (!string.IsNullOrEmpty(parentDirectory) && !Directory.Exists(parentDirectory))
                    {
                        CreateDirectory(parentDirectory, true);
                    }

                }
                
                Directory.CreateDirectory(path);
            }
        }

        ///<summary>Copies a file from one location to another </summary>
        ///<param name="sourcePath">The path to the file to to copy</param>
        ///<param name="destPath">The destination path for the file to copy to</param>
        public static void CopyFile(string sourcePath, string destPath)
        {
            // Without overwrite, File.Copy throws if the destination file already exists.
            CopyFile(sourcePath, destPath, false);
        }

        ///<summary>Copies a file from one location to another </summary>
        ///<param name="sourcePath">The path to the file to to copy</param>
        ///<param name="destPath">The destination path for the file to copy to</param>
        ///<param name="overwrite">Overwrite the destination if it exists if true</param>
        public static void CopyFile(string sourcePath, string destPath, bool overwrite)
        {
            // A missing source is skipped without error.
            if (File.Exists(sourcePath))
            {
                File.Copy(sourcePath, destPath, overwrite);
            }
        }


        /// <summary>
        /// Copies all files from one directory to another
        /// Documentation: http://msdn.microsoft.com/en-us/library/bb762914.aspx
        /// </summary>
        /// <param name="sourceDirectory">Path of directory to copy.</param>
        /// <param name="destDirectory">Path of directory to paste copies.</param>
        /// <param name="recursive">Should copy children directories recursively?</param>
        public static void CopyAllFiles(string sourceDirectory, string destDirectory, bool recursive)
        {
            //Check paths for null
            if (sourceDirectory == null)
            {
                throw new ArgumentNullException("sourceDirectory");
            }
            if (destDirectory == null)
            {
                throw new ArgumentNullException("targetDirectory");
            }

            // A null ignore list means every subdirectory is copied when recursive.
            CopyAllFiles(new DirectoryInfo(sourceDirectory), new DirectoryInfo(destDirectory), recursive, null);
        }

        /// <summary>
        /// Copies all files from one directory to another
        /// Documentation: http://msdn.microsoft.com/en-us/library/bb762914.aspx
        /// </summary>
        /// <param name="source">Reference to source directory of copy.</param>
        /// <param name="dest">Reference to destination directory for pasted copies.</param>
        /// <param name="recursive">Should copy children directories recursively?</param>
        public static void CopyAllFiles(DirectoryInfo source, DirectoryInfo dest, bool recursive)
        {
            CopyAllFiles(source, dest, recursive, null);
        }

        /// <summary>
        /// Copies all files from one directory to another
        /// Documentation: http://msdn.microsoft.com/en-us/library/bb762914.aspx
        /// </summary>
        /// <param name="sourceDirectory">Path of directory to copy.</param>
        /// <param name="destDirectory">Path of directory to paste copies.</param>
        /// <param name="recursive">Should copy children directories recursively?</param>
        public static void CopyAllFiles(string sourceDirectory, string destDirectory, bool recursive, string[] ignoreDirs)
        {
            //Check paths for null
            if (sourceDirectory == null)
            {
                throw new ArgumentNullException("sourceDirectory");
            }
            if (destDirectory == null)
            {
                throw new ArgumentNullException("targetDirectory");
            }

            CopyAllFiles(new DirectoryInfo(sourceDirectory), new DirectoryInfo(destDirectory), recursive, ignoreDirs);
        }

        /// <summary>
        /// Copies all files from one directory to another
        /// </summary>
        /// <param name="source">Reference to source directory of copy.</param>
        /// <param name="dest">Reference to destination directory for pasted copies.</param>
        /// <param name="recursive">Should copy children directories recursively?</param>
        public static void CopyAllFiles(DirectoryInfo source, DirectoryInfo dest, bool recursive, string[] ignoreDirs)
        {
            //Check objects for null
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }
            if (dest == null)
            {
                throw new ArgumentNullException("target");
            }

            //Check that source folder exists
            if (!source.Exists)
            {
                // The source must exist; the destination is created on demand.
                throw new DirectoryNotFoundException("Source directory not found: " + source.FullName);
            }

            //Create the target directory
            if (!dest.Exists)
            {
                dest.Create();
            }

            //Copy all the files from soruce directroy to target directory
            foreach (FileInfo curFile in source.GetFiles())
            {
                // Existing files in dest are overwritten. Files present only in dest are left in
                // place.
                curFile.CopyTo(Path.Combine(dest.FullName, curFile.Name), true);
            }

            if (recursive == true)
            {               
                bool exclude=false;
                foreach (DirectoryInfo curDirectory in source.GetDirectories())
                {
                    // Reset for each subdirectory so that one exclusion does not carry over to the
                    // next.
                    exclude = false;                   
                    if (ignoreDirs!=null)
                    {
                        foreach (string ignoreDir in ignoreDirs)
                        {
                            // The comparison is ordinal and case-sensitive, so "Bin" does not
                            // exclude "bin". The same list is passed down, so a name is excluded
                            // at every depth.
                            if (string.Equals(curDirectory.Name, ignoreDir))
                            {                               
                                exclude=true;
                            }
                        }
                         
                    }   
                    if (!exclude)
                    {
                        // recursive is true here, so every kept subdirectory is copied in full.
                        CopyAllFiles(curDirectory, new DirectoryInfo(Path.Combine(dest.FullName, curDirectory.Name)), recursive, ignoreDirs);
                    }
                }
            }
        }
        #endregion

        #region Path/Name Helper Methods
        /// <summary>
        ///Gets the parent directory path of the given path
        /// </summary>
        /// <param name="path">Directory path</param>
        public static string GetParentDirectoryPath(string path)
        {
            try
            {
                // Null, empty and one-character paths give an empty result.
                if (!string.IsNullOrEmpty(path) && path.Length > 1)
                {
                    path = RemoveLastSlash(path);
                    // The trailing backslash is removed first, so "C:\a\b\" gives "C:\a" and
                    // "C:\a" gives "C:". A path with no backslash makes Substring throw, which is
                    // caught and returns empty. Forward slashes are not treated as separators.
                    return path.Substring(0, path.LastIndexOf(@"\"));
                }
                return string.Empty;
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        ///Removes last "\" from directory path
        /// </summary>
        /// <param name="dirPath">Directory path</param>
        public static string RemoveLastSlash(string dirPath)
        {
            if (dirPath != null && dirPath.Length > 0)
            {
                // Whitespace is trimmed, then at most one trailing backslash is dropped, so a path
                // ending in two backslashes keeps one. Null is returned unchanged.
                dirPath = dirPath.Trim();
                if (dirPath[dirPath.Length - 1] == '\\')
                {
                    dirPath = dirPath.Remove(dirPath.Length - 1);
                }
            }
            return dirPath;
        }

        /// <summary>
        ///Adds last "\" to directory path
        /// </summary>
        /// <param name="dirPath">Directory path</param>
        public static string AddLastSlash(string dirPath)
        {
            if (dirPath != null && dirPath.Length > 0)
            {
                dirPath = dirPath.Trim();
                // "C:\a" becomes "C:\a\". Null and empty are returned unchanged.
                if (dirPath[dirPath.Length - 1] != '\\')
                {
                    dirPath = dirPath + @"\";
                }
            }
            return dirPath;
        }

        /// <summary>
        /// Combines the specified parent directory path and the directory name
        /// </summary>        
        /// <param name="parentDirPath">Parent directory path</param>
        /// <param name="name">Directory name</param>
        /// <returns>The directory path constructed from parent path and directory name</returns>        
        public static string GetNewPath(string parentDirPath, string name)
        {
            // An empty parent or a null name gives an empty string.
            if (!string.IsNullOrEmpty(parentDirPath) && name != null)
            {
                parentDirPath = parentDirPath.Trim();
                name = name.Trim();

                // remove "\" path separator character if it exits.
                if (name.Length > 0 && name[0] == '\\')
                {
                    // A leading backslash would make Path.Combine treat name as rooted and discard
                    // the parent, so one is removed.
                    name = name.Substring(1);
                }

                // A trailing wildcard is dropped: GetNewPath(" C:\data* ", "\file.txt") gives
                // "C:\data\file.txt".
                if (parentDirPath.Length > 0 && parentDirPath[parentDirPath.Length - 1] == '*')
                {
                    parentDirPath = parentDirPath.Remove(parentDirPath.Length - 1);
                }

                //see if the parent path doesn't end in a slash.
                parentDirPath = AddLastSlash(parentDirPath);

                return Path.Combine(parentDirPath, name);
            }
            return string.Empty;
        }

        /// <summary>
        /// Retrieves name of the file or directory at the specified path
        /// </summary>
        /// <param name="path">File or directory path</param>
        /// <returns>Name of the file or directory</returns>
        public static string GetName(string path)
        {
            if (path != null && path.Length > 0)
            {
                // A path ending in a backslash gives an empty name. Null and empty are returned
                // unchanged.
                return Path.GetFileName(path);
            }
            return path;
        }
        #endregion
    }
}
