/*
 * Prepares exported map folders, packs them into PDS or XPDS archives through the native Compress
 * interop, and unpacks and checks the results. PrepareForPackaging lays out a target tree under a
 * PDS root by moving or copying folders, then trims postcode, TMC lookup and pic content by
 * region. PackPDS collects relative file paths and calls the native packer. For XPDS output it
 * hands the archive to TestXPDSOutput, which validates it and, when the compress_test tool is
 * present, unpacks it and compares it with the source. Other helpers move landmark or named
 * subfolders out of the tree and split content names of the form type_name_version into
 * attributes. Every member is static, and the only shared state is the static delimiter and
 * mapset-name fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;

using ELTADOR.Interop;

namespace ELTADOR.CoPilot.DataUtilities
{
    public class Packer
    {
        /// <summary>
        /// Single-character separator arrays passed to string.Split by the content-name parsers
        /// below.
        /// </summary>
        static char[] PERIOD_DELIMITER  = { '.' };
        static char[] USCORE_DELIMITER = { '_'};
        static char[] HYPHEN_DELIMITER = { '-' };
        /// <summary>
        /// Name of the shared mapset folder. A region with this name is copied rather than moved,
        /// is skipped by TestPDS, and is the one that loses its TMC lookup file and pic folders.
        /// </summary>
        static String BASE_MAPSET_NAME = "base";
        static String STREAMED_MAPSET_NAME = "streamed";

        #region PDS (Compress.dll) Methods

        public static bool UnPackPDS(string strPDSFile, string strOutDir)
        {
            // Passes no progress callback to the native unpacker.
            return UnPackPDS(strPDSFile, strOutDir, null);
        }
        /// <summary>
        /// Calls the "Comp_UnpackFiles_Legacy" function within "Compress.dll" unpacking the
        /// source PDS file.
        /// </summary>
        /// <param name="strPDSFile">The PDS file to unpack.</param>
        /// <param name="strOutDir">The target directory of the PDS file path.</param>
        /// <returns></returns>
        public static bool UnPackPDS(string strPDSFile, string strOutDir, FPTRProgessCallback callback)
        {
            bool bSuccess = false;

            // The format is chosen by a case-sensitive substring test on the whole path, so
            // "EU.XPDS" goes to the legacy unpacker.
            if (strPDSFile.Contains(".xpds"))
            {
                bSuccess = ELTADOR.Interop.Compress.PDSHandler_Unpack(strPDSFile, strOutDir, false, callback);
            }
            else
            {
                bSuccess = ELTADOR.Interop.Compress.Comp_UnpackFiles_Legacy(strPDSFile, strOutDir, false, callback);
            }

            if (bSuccess)
                Console.WriteLine("UnPacking Complete.");
            else
                Console.WriteLine("UnPacking Failed.");

            return bSuccess;
        }
        /// <summary>
        /// Tests the Packed Directory against the template file found in the templates sub-folder.
        /// </summary>
        /// <param name="pdsDir">PDS Directory.</param>
        /// <param name="majorRegion">The name of the major region i.e. 'Europe'.</param>
        /// <param name="regionName">The name of the region i.e. 'Austria'.</param>
        /// <returns></returns>
        public static bool TestPDS(string pdsDir, string majorRegion, string regionName, string setName)
        {
            bool bResult = true;

            // The template path is relative, so it is resolved against the process's current
            // directory; if the template is missing the method reports success.
            String strTemplate = Path.Combine("templates", setName + "_pds.template");

            if (File.Exists(strTemplate))
            {
                List<string> foundDiff = new List<String>();
                String[] templateLines = File.ReadAllLines(strTemplate);

                // Packed files are expected under pdsDir\majorRegion. If that folder is absent
                // nothing is checked and the result stays true.
                String strPDSDir = Path.Combine(pdsDir, majorRegion);

                if (Directory.Exists(strPDSDir))
                {
                    String[] packedFiles = Directory.GetFiles(strPDSDir, "*", SearchOption.AllDirectories);

                    bool foundTargetFile;
                    string targetFile;

                    foreach (String name in templateLines)
                    {
                        foundTargetFile = false;
                        // Template lines may use forward slashes; they are converted so the path
                        // compares equal to the backslash paths returned by Directory.GetFiles.
                        targetFile = Path.Combine(strPDSDir, name).Replace("/", "\\");

                        // Only template lines containing the [REGION] token are checked, and none
                        // are checked for the base mapset. For example, "[REGION]/data/map.dat"
                        // with pdsDir "C:\PDS", majorRegion "EU" and regionName "austria" is
                        // looked up as "C:\PDS\EU\austria\data\map.dat".
                        if (targetFile.Contains("[REGION]") && regionName != BASE_MAPSET_NAME)
                        {
                            targetFile = targetFile.Replace("[REGION]", regionName);

                            foreach (string source in packedFiles)
                            {
                                // Exact, case-sensitive string comparison against every packed
                                // file, so a difference only in letter case counts as missing.
                                if (targetFile == source)
                                {
                                    foundTargetFile = true;
                                    break;
                                }
                            }
                            if (!foundTargetFile)
                            {
                                foundDiff.Add(targetFile);
                            }
                        }

                    }
                }

                if (foundDiff.Count > 0)
                {
                    bResult = false;
                    Console.WriteLine("Error: Missing files from Packing Process:");

                    foreach (string line in foundDiff.ToArray())
                    {
                        Console.WriteLine("\t" + line);
                    }

                }
            }
            return bResult;
        }
        /// <summary>
        /// Calls the "Comp_PackFiles_Legacy" function within "Compress.dll" packing the
        /// source directory into a PDS file.
        /// </summary>
        /// <param name="strSrcDir">The source directory of the PDS file path.</param>
        /// <param name="strOutFile">The PDS file to be packed.</param>
        /// <param name="region">region/mapset to be processed.</param>
        /// <returns></returns>
        public static bool PackPDS(bool bXPDS, bool bUseBaseFiles, string strSrcDir, string strOutFile, string region)
        {
            // Passes no progress callback to the native packer.
            return PackPDS(bXPDS, bUseBaseFiles, strSrcDir, strOutFile, region, null);
        }
        public static bool PackPDS(bool bXPDS, bool bUseBaseFiles, string strSrcDir, string strOutFile, string region, FPTRProgessCallback callback)
        {
            long nCount = 0;
            long nCurEntry = 0;
            bool bSuccess = false;

            strOutFile = strOutFile.Replace("/", "\\");
            strSrcDir = strSrcDir.Replace("/", "\\");
            // Trailing separators are removed so that the relative-path arithmetic below and the
            // sibling-folder derivation work on a bare folder path.
            strSrcDir = RemoveTrailingSlash(strSrcDir);

            // Get (remove the strSrcDir path from) the parent folder name.
            String parentFolder = strSrcDir.Substring(0, strSrcDir.LastIndexOf("\\")+1);
            // The base folder is a sibling of the source folder: "C:\out\austria" gives
            // "C:\out\base". A path with no backslash yields the relative path "base".
            parentFolder += BASE_MAPSET_NAME;

            if (!Directory.Exists(strSrcDir))
                return bSuccess;

            DirectoryInfo directoryInfo = new DirectoryInfo(strSrcDir);
            FileInfo[] files = directoryInfo.GetFiles("*.*", SearchOption.AllDirectories);
            FileInfo[] baseFiles = new FileInfo[0];

            // Base-mapset files are only added to the list when packing XPDS and the caller asks
            // for them.
            if (bUseBaseFiles && bXPDS && Directory.Exists(parentFolder))
            {
                DirectoryInfo baseInfo = new DirectoryInfo(parentFolder);
                baseFiles = baseInfo.GetFiles("*.*", SearchOption.AllDirectories);
            }

            // The array is sized for every file found. Skipped Subversion files leave unused slots
            // at the end, which trimmedList removes.
            string[] sourceFileEntries = new string[files.Length + baseFiles.Length];

            foreach (FileInfo fi in files)
            {
                // Files anywhere under a "_svn" or ".svn" folder are left out of the archive.
                if (!fi.DirectoryName.Contains("\\_svn") & !fi.DirectoryName.Contains("\\.svn"))
                {
                    if (fi.Directory.Name.Replace("\\", "/") == strSrcDir)
                    {
                        sourceFileEntries[nCount] = fi.Name;
                    }
                    else
                    {
                        // Entries are paths relative to the source root: for root
                        // "C:\out\austria", the file "C:\out\austria\data\a.dat" becomes
                        // "data\a.dat" and a top-level "a.dat" stays "a.dat".
                        sourceFileEntries[nCount] = RemoveLeadingSlash(fi.DirectoryName.Replace
                            ("/", "\\").Replace(strSrcDir, "") + "\\" + fi.Name);
                    }
                    nCount++;
                }
            }

            foreach (FileInfo fi in baseFiles)
            {
                if (!fi.DirectoryName.Contains("\\_svn") & !fi.DirectoryName.Contains("\\.svn"))
                {
                    if (fi.Directory.Name.Replace("\\", "/") == parentFolder)
                    {
                        sourceFileEntries[nCount] = fi.Name;
                    }
                    else
                    {
                        // Base-mapset entries are made relative to the base folder rather than the
                        // source folder, then appended after the source entries in the same list.
                        sourceFileEntries[nCount] = RemoveLeadingSlash(fi.DirectoryName.Replace
                            ("/", "\\").Replace(parentFolder, "") + "\\" + fi.Name);
                    }
                    nCount++;
                }
            }

            string[] trimmedList = new string[nCount];
            // Copies only the first nCount filled slots. The loop variable is unused and just
            // bounds the iterations.
            foreach (string fi in sourceFileEntries)
            {
                if (nCurEntry < nCount)
                {
                    trimmedList[nCurEntry] = sourceFileEntries[nCurEntry]; 
                    nCurEntry++;
                }
            }

            if (bXPDS)
            {
                // The XPDS packer receives the source folder in two argument positions along with
                // the trimmed entry list and its count.
                bSuccess = ELTADOR.Interop.Compress.PDSHandler_Pack(strSrcDir, 
                    trimmedList, trimmedList.Length, strOutFile, strSrcDir, callback);
            }
            else
            {
                bSuccess = ELTADOR.Interop.Compress.Comp_PackFiles_Legacy(strSrcDir, trimmedList,
                    trimmedList.Length, strOutFile, callback);
            }

            if (bSuccess)
            {
                // Only XPDS output gets the post-pack check; a successful legacy pack is returned
                // as is.
                if (bXPDS)
                {
                    bSuccess = TestXPDSOutput(strOutFile, strSrcDir, region);
                }
            }

            return bSuccess;
        }
        public static bool TestXPDSOutput(string xpdsFile, string xpdsSrcDir, string region)
        {
            // The archive must first pass the native validity check; a failure here also skips the
            // unpack-and-compare step.
            bool bSuccess = ELTADOR.Interop.Compress.PDSHandler_IsPDSValid(xpdsFile);

            if (!bSuccess)
            {
                Console.WriteLine("Error: Problems found in :"+xpdsFile);
            }

            // The test tool is located relative to the current directory, and the round-trip check
            // runs only if it exists there.
            String execFile = "compress_test\\compress_test.exe";

            if (bSuccess && File.Exists(execFile))
            { 
                // Removes a previous extraction so that the later comparison sees only this
                // archive's content.
                if (Directory.Exists(Path.Combine(Directory.GetCurrentDirectory(), "compress_test\\PDS")))
                {
                    Directory.Delete(Path.Combine(Directory.GetCurrentDirectory(), "compress_test\\PDS"), true);
                }

                bSuccess = RunProcess(
                    Path.Combine(Directory.GetCurrentDirectory(), "compress_test"),
                    "compress_test.exe",
                    "-unpackfile \"" + xpdsFile + "\" .\\PDS");

                if (bSuccess)
                {
                    string srcFolder = Path.Combine(xpdsSrcDir, region);
                    // The unpacked copy is expected under an extra "1" folder below the region,
                    // and it is compared with xpdsSrcDir\region.
                    string testFolder = Path.Combine(Directory.GetCurrentDirectory(), "compress_test\\PDS\\"+region+"\\1");

                    bSuccess = ELTADOR.Utilities.FileSystemHelper.CompareDirectories(srcFolder, testFolder, true);

                    if (!bSuccess)
                    {
                        Console.WriteLine("Error: Differences found between source and unpacked files");
                    }

                }
                else
                {
                    Console.WriteLine("Error: Problems occured unpacking file: " + xpdsFile);
                }

                // The extraction folder is removed after every test run, whether the comparison
                // passed or not.
                Directory.Delete(Path.Combine(Directory.GetCurrentDirectory(), "compress_test\\PDS"), true);
            }

            return bSuccess;
        }

        /// <summary>
        /// Runs an executable, echoes its standard output and judges success from that text alone:
        /// any output containing "Error" or "error" counts as failure, and the exit code is never
        /// read.
        /// </summary>
        private static bool RunProcess(string workingDir, string execName, string args)
        {
            bool bSuccess = false;
            string outStr;

            Console.WriteLine("Running " + execName + " in " + workingDir);

            System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo();

            startInfo.FileName = Path.Combine(workingDir, execName);
            startInfo.Arguments = args;
            startInfo.WorkingDirectory = workingDir;
            startInfo.RedirectStandardOutput = true;
            startInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
            startInfo.UseShellExecute = false;

            System.Diagnostics.Process p = System.Diagnostics.Process.Start(startInfo);

            // Standard output is read to the end before WaitForExit. Waiting first could block if
            // the child fills the redirected output pipe.
            outStr = p.StandardOutput.ReadToEnd();
            Console.WriteLine(outStr);

            p.WaitForExit();
            p.Dispose();

            if (outStr.Contains("Error") | outStr.Contains("error"))
            {
                Console.WriteLine("Error in " + execName + " process!");
            }
            else
            {
                bSuccess = true;
                Console.WriteLine(execName + " complete!");
            }

            return bSuccess;
        }

        public static bool PrepareForPackaging(string pdsPath, string path, 
            string region, string regionName)
        {
            // Defaults to clearing the target PDS folder and running the postcode, TMC and pic
            // handlers.
            return PrepareForPackaging(pdsPath, path, region, regionName, true);
        }
        public static bool PrepareForPackaging(string pdsPath, string path,
            string region, string regionName, bool bClearTargetDir)
        {
            bool bSuccess = false;
            if (Directory.Exists(path))
            {
                // Paths are built by plain appending, so pdsPath must end with a separator. For
                // "C:\PDS\", region "EU" and regionName "austria", the pic root is "C:\PDS\", the
                // save root is "C:\PDS\EU" and the main target is "C:\PDS\EU\austria".
                StringBuilder pdsSubPath = new StringBuilder(pdsPath);
                string pdsPicPath = string.Empty;
                string pdsSavePath = string.Empty;

                if (Directory.Exists(pdsSubPath.ToString()))
                {
                    if (bClearTargetDir)
                    {
                        // With clearing on, the whole PDS root is deleted, including every other
                        // region already laid out there.
                        Directory.Delete(pdsSubPath.ToString(), true);
                    }
                }

                pdsPicPath = pdsSubPath.ToString();
                pdsSubPath.Append(region);
                pdsSavePath = pdsSubPath.ToString();
                pdsSubPath.Append("\\");
                pdsSubPath.Append(regionName);

                Directory.CreateDirectory(pdsSubPath.ToString());

                // Only the immediate subfolders of the export folder are routed; files lying
                // directly in it are not carried over.
                string[] dirs = Directory.GetDirectories(path);

                foreach (string target in dirs)
                {
                    DirectoryInfo dirInfo = new DirectoryInfo(target);
                    string pdsFilePath = string.Empty;

                    // A "pic" folder (any case) or a folder named exactly as the region goes under
                    // the PDS root, a "save" folder goes under root\region, and anything else goes
                    // under root\region\regionName.
                    if (dirInfo.Name.ToLower() == "pic" || dirInfo.Name == region)
                    {
                        pdsFilePath = Path.Combine(pdsPicPath, dirInfo.Name);
                    }
                    else if (dirInfo.Name.ToLower() == "save")
                    {
                        pdsFilePath = Path.Combine(pdsSavePath, dirInfo.Name);
                    }
                    else
                    {
                        pdsFilePath = Path.Combine(pdsSubPath.ToString(), dirInfo.Name);
                    }

                    if (regionName != BASE_MAPSET_NAME)
                    {
                        // Non-base regions are moved, so the export folder loses these subfolders.
                        Directory.Move(target, pdsFilePath);
                    }
                    else
                    {
                        // The base mapset is copied so its export stays in place. Only top-level
                        // files and one level of subfolders are copied, and files whose path
                        // contains "postcode" are skipped.
                        if (!Directory.Exists(pdsFilePath))
                        {
                            Directory.CreateDirectory(pdsFilePath);
                        }

                        // Copy "base" map files - except postcode file(s), to the target folder.
                        CopyFilesFromDirectory(pdsFilePath, target, "postcode");

                        String[] subFolders = Directory.GetDirectories(target);

                        foreach (string subDir in subFolders)
                        {
                            DirectoryInfo info = new DirectoryInfo(subDir);
                            CopyFilesFromDirectory(Path.Combine(pdsFilePath, info.Name), subDir, "postcode");
                        }
                    }
                }

                // The trimming handlers run only when the target was cleared first.
                if (bClearTargetDir)
                {
                    HandlePostcodeFiles(region, regionName, path, pdsSubPath.ToString());
                    HandleTMCLookupFile(regionName, pdsSubPath.ToString());
                    HandlePicFiles(region, regionName, pdsPicPath);
                }

                // After building the PDS folder, rename the export directory to 'standard'.
                String[] targetSubs = Directory.GetDirectories(pdsSubPath.ToString(), "*", SearchOption.AllDirectories);
                // The renaming works on a list taken before any folder is moved.
                foreach (String subfolder in targetSubs.OrderByDescending(s => s.Length))
                {
                    if (Path.GetFileName(subfolder).Contains("Exported Set"))
                    {
                        // Any folder whose name contains "Exported Set" is renamed. Deeper folders
                        // are handled first, so a child is moved before its parent changes its path.
                        Directory.Move(subfolder, Path.Combine(Path.GetDirectoryName(subfolder),
                            Path.GetFileName(subfolder).Replace("Exported Set", "standard")));
                    }
                }

                // Returns false only when the export folder does not exist; failures inside throw
                // instead.
                bSuccess = true;
            }
            return bSuccess;
        }

        /// <summary>
        /// Copies the top-level files of srcDirectory into targetDir, overwriting existing copies.
        /// The exclusion is a substring test on the full source path, so a matching folder name in
        /// that path excludes every file.
        /// </summary>
        public static void CopyFilesFromDirectory(String targetDir, string srcDirectory, String excludeFile)
        {
            if (!Directory.Exists(targetDir))
            {
                Directory.CreateDirectory(targetDir);
            }

            // Get (top directory) file list - no subfolders. 
            string[] fileEntries = Directory.GetFiles(srcDirectory, "*.*", SearchOption.TopDirectoryOnly);

            foreach (string fileName in fileEntries)
            {

                if (fileName != string.Empty && !fileName.Contains(excludeFile))
                {
                    FileInfo fileInfo = new FileInfo(fileName);

                    // Empty files are skipped.
                    if (fileInfo.Length != 0 && fileInfo.Exists)
                    {
                        try
                        {
                            // The source file's attributes are reset to Normal before copying, so
                            // a read-only flag is cleared on the source too.
                            fileInfo.Attributes = FileAttributes.Normal;
                            fileInfo.CopyTo(Path.Combine(targetDir, fileInfo.Name), true);
                        }
                        catch (IOException io)
                        {
                            // An IOException on one file is logged and the loop moves on. Other
                            // exception types, such as access denied, propagate to the caller.
                            Console.WriteLine(io.Message);
                        }
                    }
                }
            }
        }

        public static void HandlePostcodeFiles(string region, string regionName, string srcDir, string targetDir)
        {

            // Only the region code "EU", compared case-sensitively, is handled; for any other
            // region the postcode files are left unchanged.
            if (region == "EU")
            {
                bool bCopyPostcodes = false;
                bool bDeletePostcodes = true;
                // Region names are matched exactly, in lower case. The listed UK, Ireland and
                // Europe variants receive postcode files, and every other EU region has them
                // removed.
                switch (regionName)
                {
                    case "uk":
                    case "uk_ireland":
                    case "uk_and_ireland":
                    case "uk ireland":
                    case "uk and ireland":
                    case "europe":
                        bCopyPostcodes = true;
                        bDeletePostcodes = false;
                        break;
                    default:
                        bDeletePostcodes = true;
                        break;
                }
                if (bCopyPostcodes)
                {
                    // copy postcodes from base
                    string baseMapSrcFolder = srcDir.Replace(regionName, BASE_MAPSET_NAME);
                    string baseMapTarget = targetDir.Replace(regionName, BASE_MAPSET_NAME);
                    baseMapTarget += "\\data";

                    string baseData = Path.Combine(baseMapSrcFolder, "data");
                    if (Directory.Exists(baseData))
                    {
                        if (!Directory.Exists(baseMapTarget))
                        {
                            Directory.CreateDirectory(baseMapTarget);
                        }

                        // Postcode files are collected from all depths under the base data folder
                        // but copied flat into one target folder.
                        string[] files = Directory.GetFiles(baseData, "postcode.*", SearchOption.AllDirectories);
                        foreach (String sourceFilePath in files)
                        {
                            FileInfo fileInfo = new FileInfo(sourceFilePath);

                            string targetFilePath = Path.Combine(baseMapTarget, fileInfo.Name);

                            try
                            {
                                // File.Copy without overwrite throws IOException when the file is
                                // already present; that is logged and the remaining files are
                                // still copied.
                                File.Copy(sourceFilePath, targetFilePath);
                            }
                            catch (IOException io)
                            {
                                Console.WriteLine(io.Message);
                            }
                        }
                    }
                }
                else if (bDeletePostcodes)
                {
                    // The non-postcode branch deletes every postcode.* file at any depth under the
                    // region's data folder.
                    string targetData = Path.Combine(targetDir, "data");
                    if (Directory.Exists(targetData))
                    {
                        // delete postcodes
                        string[] files = Directory.GetFiles(targetData, "postcode.*", SearchOption.AllDirectories);
                        foreach (String f in files)
                        {
                            File.Delete(f);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Removes tmc\tmc.lup from the target only for the base mapset; other regions keep it.
        /// </summary>
        public static void HandleTMCLookupFile(String regionName, string targetDir)
        {
            if (regionName == BASE_MAPSET_NAME)
            {
                // Delete the TMC Lookup file from the base map.
                String tmcLookupFile = Path.Combine(targetDir, "tmc\\tmc.lup");
                if (File.Exists(tmcLookupFile))
                {
                    File.Delete(tmcLookupFile);
                }
            }

        }

        /// <summary>
        /// For the base mapset, deletes the top-level "pic" folder under the PDS root and the "pic"
        /// folder inside the region folder. The region match upper-cases the folder name, so region
        /// must be given in upper case, for example "EU".
        /// </summary>
        public static void HandlePicFiles(string region, string regionName, string targetDir)
        {

            if (regionName == BASE_MAPSET_NAME)
            {
                string[] fileEntries = Directory.GetDirectories(targetDir);

                foreach (string fileName in fileEntries)
                {
                    DirectoryInfo fileInfo = new DirectoryInfo(fileName);

                    if (fileInfo.Name.ToLower() == "pic")
                    {
                        if (Directory.Exists(fileName))
                        {
                            Directory.Delete(fileName, true);
                        }
                    }

                    else if (fileInfo.Name.ToUpper() == region)
                    {
                        string picPath = Path.Combine(fileName, "pic");

                        if (Directory.Exists(picPath))
                        {
                            Directory.Delete(picPath, true);
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Moves every folder whose name ends in "landmarks" into a mirror tree, renaming
        /// "poi_landmarks" to "landmarks" on the way. It returns true only if at least one such
        /// folder was found.
        /// </summary>
        public static bool RemoveLandmarks(string pdsDir)
        {
            bool bSuccess = false;
            if (Directory.Exists(pdsDir))
            {
                // Every "PDS" in the path is replaced, so "C:\out\PDS" maps to
                // "C:\out\PDS_Landmarks". A path without "PDS" maps onto itself, and those folders
                // are not moved.
                string landmarksDir = pdsDir.Replace("PDS", "PDS_Landmarks");
                string[] fileEntries = Directory.GetDirectories(
                    pdsDir, "*landmarks",SearchOption.AllDirectories);

                foreach (string fileName in fileEntries)
                {
                    string newDir = fileName.Replace(pdsDir, landmarksDir).Replace("poi_landmarks", "landmarks");

                    // The parent of each destination is created first because Directory.Move does
                    // not create missing parents.
                    Directory.CreateDirectory(Directory.GetParent(newDir).ToString());
                    if (fileName != newDir)
                    {
                        Directory.Move(fileName, newDir);
                    }
                    bSuccess = true;
                }
            }
            return bSuccess;
        }

        /// <summary>
        /// Renames "poi_landmarks" folders to "landmarks" in place, at any depth; folders already
        /// named "landmarks" are left alone.
        /// </summary>
        public static void RenameLandmarks(string pdsDir)
        {
            if (Directory.Exists(pdsDir))
            {
                string[] fileEntries = Directory.GetDirectories(
                    pdsDir, "*landmarks", SearchOption.AllDirectories);

                foreach (string fileName in fileEntries)
                {
                    string newDir = fileName.Replace("poi_landmarks", "landmarks");

                    if (fileName != newDir)
                    {
                        Directory.Move(fileName, newDir);
                    }

                }
            }
        }

        /// <summary>
        /// Moves every folder named exactly sub, at any depth, into a fresh "PDS_sub" tree beside
        /// the output path. The result is true whenever pdsDir exists, even if nothing matched.
        /// </summary>
        public static bool RemoveSubDir(string pdsDir, string pdsSubOutDir, string sub)
        {
            bool bSuccess = false;
            if (Directory.Exists(pdsDir))
            {
                // pdsSubOutDir must end with a separator. Any earlier PDS_sub tree is deleted
                // first so that the moves cannot collide with old content.
                string pdsSourceDir = pdsSubOutDir + "PDS_" + sub + "\\";

                if (Directory.Exists(pdsSourceDir))
                {
                    Directory.Delete(pdsSourceDir, true);
                }

                string[] fileEntries = Directory.GetDirectories(
                    pdsDir, sub, SearchOption.AllDirectories);

                foreach (string fileName in fileEntries)
                {
                    string newDir = fileName.Replace(pdsDir, pdsSourceDir);

                    Directory.CreateDirectory(Directory.GetParent(newDir).ToString());
                    Directory.Move(fileName, newDir);
                }
                bSuccess = true;
            }
            return bSuccess;
        }

        public static string[] ParseContentFileName(string fileName)
        {
            // A content name needs exactly two underscores: "map_prov.eu-west-a.q1_7.pds" gives
            // "map", "prov.eu-west-a.q1" and "7.pds"; anything else throws.
            string[] parts = fileName.Split(USCORE_DELIMITER);

            if (parts == null || parts.Length != 3)
                throw new Exception("Incorrect content filename format!");

            return parts;
        }

        public static Dictionary<string, string> ExtractContentAttributes(string fileName)
        {
            string[] parts = ParseContentFileName(fileName);

            if(parts == null || parts.Length != 3)
                throw new Exception("Incorrect content filename format!");

            Dictionary<string, string> attributes = new Dictionary<string, string>();

            string type = parts[0].ToLower();
            attributes.Add("type", type);
            // The version is the third part with its extension removed, so "7.pds" becomes "7".
            attributes.Add("version", Path.GetFileNameWithoutExtension(parts[2]));

            string name = parts[1];

            switch (type)
            {
                case "map":
                    ExtractContentAttributesFromName(name, attributes);
                    break;
                case "vcs":
                    // A vcs name must contain a period, or indexing the second part throws.
                    // "en-GB.voice" gives culture "en-GB" and name "voice", and anything after a
                    // second period is dropped.
                    String[] tempParts = name.Split(PERIOD_DELIMITER);
                    name = tempParts[1];
                    attributes.Add("culture", tempParts[0]);
                    break;
            }

            // The name is added last. For map content it is the unsplit middle part; for vcs
            // content it is the part after the culture.
            attributes.Add("name", name);

            return attributes;
        }

        /// <summary>
        /// Adds provider, region and quarteryear keys. Dictionary.Add throws if the keys already
        /// exist, so this runs once per dictionary.
        /// </summary>
        public static void ExtractContentAttributesFromName(string contentName, Dictionary<string, string> attributes)
        {
            if (attributes != null)
            {
                //Format: {provider}.{region_mapset_or_map}.{qy_or_version}
                string[] parts = contentName.Split(PERIOD_DELIMITER, 3);
                // The keys are always present, empty when the name does not have the expected
                // shape.
                attributes.Add("provider", string.Empty);
                attributes.Add("region", string.Empty);
                attributes.Add("quarteryear", string.Empty);

                if (parts != null && parts.Length == 3)
                {
                    attributes["provider"] = parts[0];
                    attributes["region"] = parts[1];
                    attributes["quarteryear"] = parts[2];

                    string[] subParts = parts[1].Split(HYPHEN_DELIMITER);

                    // Only the first two hyphen-separated pieces of the region are kept:
                    // "eu-west-a" becomes "eu-west", while "eu" stays unchanged.
                    if (subParts != null && subParts.Length >= 2)
                        attributes["region"] = subParts[0] + HYPHEN_DELIMITER[0] + subParts[1];
                }
            }
        }

        /// <summary>
        /// Returns the middle part of a type_name_version string, for example "prov.eu.q1" from
        /// "map_prov.eu.q1_7.pds"; other shapes come back unchanged.
        /// </summary>
        public static String RemoveTypeAndVersion(String name)
        {
            String[] tmp = name.Split(USCORE_DELIMITER);
            if (tmp.Length == 3)
                return tmp[1];

            return name;
        }

        /// <summary>
        /// Removes at most one backslash and then at most one forward slash from the start: "\/a"
        /// gives "a", but "\\a" gives "\a".
        /// </summary>
        internal static string RemoveLeadingSlash(string inputDir)
        {
            if(inputDir.StartsWith("\\"))
                inputDir = inputDir.Remove(0, 1);
            if(inputDir.StartsWith("/"))
                inputDir = inputDir.Remove(0, 1);

            return inputDir;
        }
        /// <summary>
        /// Removes at most one backslash and then at most one forward slash from the end: "C:\out\"
        /// gives "C:\out", while "a\/" gives "a\".
        /// </summary>
        internal static string RemoveTrailingSlash(string inputDir)
        {
            if (inputDir.EndsWith("\\"))
                inputDir = inputDir.Remove(inputDir.Length - 1, 1);
            if (inputDir.EndsWith("/"))
                inputDir = inputDir.Remove(inputDir.Length - 1, 1);

            return inputDir;
        }
        #endregion

    }
}
