/*
 * Builds an exported map data set under the configured export folder and then finishes it. Each
 * Carve method produces the data first, either through the native Carving calls or, for a full
 * region, by copying whole configured source folders. It then copies auxiliary grid files, save
 * (POI and camera) files and picture files into the set, and lowercases file names last so the
 * copied files are covered too. Every source folder is looked up in the "Directories" config
 * section through Config calls that fill a StringBuilder. Jurisdiction sets are laid out as a
 * shared "base" folder plus one folder per jurisdiction, which TestStitchedSets checks against
 * template file lists. Carve methods return -1 unless carving and finishing succeed, and they
 * print any exception instead of throwing it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ELTADOR.Interop;
using System.IO;

namespace ELTADOR.CoPilot.DataUtilities
{
    public class DataCarver
    {
        /// <summary>
        /// Config section name used for every source folder lookup in this class; CopyDirectory has
        /// a local variable of the same name that hides it.
        /// </summary>
        public static string directories = "Directories";
        public static string[] majorRegions = new string[] { "NA", "EU", "ME", "OC", "AS", "AF", "SA", "SE" };
        /// <summary>
        /// Maps a map set ID to the Directories key naming its save folder. It is static, so it is
        /// shared by all calls, and it is filled by _initializeSafetyCamDictionaries the first time
        /// CopySaveFiles finds it empty.
        /// </summary>
        public static Dictionary<int, string> safetyCamDictionary = new Dictionary<int, string>();

        /// <summary>
        /// Completes a single-folder set. Auxiliary files go into exportDir\data, save files into
        /// exportDir\save chosen by mapSet, and pictures into pic folders. Lowercasing comes after
        /// the copies so their names are lowercased too. Returns 0 on every normal path; failures
        /// surface as exceptions to the Carve caller.
        /// </summary>
        public static int FinishCarvedSet(string exportDir, int mapSet)
        {
            CopyAuxiliaryFiles(exportDir);
            CopySaveFiles(exportDir, mapSet);
            CopyPicFiles(exportDir);

            MakeFilesLowercase(exportDir);

            return 0;
        }


        /// <summary>
        /// Stitched layout: grid auxiliary files and pictures are copied once into exportDir\base,
        /// while each jurisdiction folder gets only its own save files, chosen by its MapSetID. For
        /// example, sets named de and fr produce exportDir\de\save and exportDir\fr\save.
        /// Lowercasing runs on each jurisdiction folder and then on base.
        /// </summary>
        public static int FinishStitchedSets(string exportDir, JurisItem[] mapSets)
        {
            string baseDir = Path.Combine(exportDir, "base");
            CopyAuxiliaryFiles(baseDir);
            CopyPicFiles(baseDir);     


            // --- For each Jurisdiction Set; Copy SaveFiles Only
            string dir;
            foreach( JurisItem jf in mapSets )
            {
                dir = Path.Combine(exportDir, jf.Name);
                CopySaveFiles(dir, jf.MapSetID); 
                MakeFilesLowercase(dir);
            }

            MakeFilesLowercase(baseDir);

            return 0;
        }


        /// <summary>
        /// Checks the stitched output against up to three template files in the templates folder.
        /// name.template lists the relative paths expected in each non-streamed jurisdiction
        /// folder, name_base.template those in base, and name_streamed.template those in streamed.
        /// A template that does not exist skips its check. The method returns -1 as soon as one
        /// folder fails, otherwise 0.
        /// </summary>
        public static int TestStitchedSets(string name, string exportDir, JurisItem[] mapSets,bool bCopyPOIs)
        {
            int totalFailed = 0;

            // --- Test For all the Files from the Individual Sets
            string templatePath = Path.Combine( "templates", (name + ".template"));
            if (File.Exists(templatePath))
            {
                string[] templateFileNames = File.ReadAllLines(templatePath);
                foreach (JurisItem jd in mapSets)
                {
                    // The streamed folder is checked only against its own template further below.
                    if (jd.Name != "streamed")
                    {
                        string testDir = Path.Combine(exportDir, jd.Name);
                        totalFailed = TestStitchedMapSetDir(templateFileNames, testDir, true, bCopyPOIs);
                        if (totalFailed < 0)
                            return totalFailed;
                    }
                }
            }

            string baseTemplatePath = Path.Combine("templates", name + "_base.template");
            if (File.Exists(baseTemplatePath))
            {

                string[] baseFileNames = File.ReadAllLines(baseTemplatePath);
                string baseDir = Path.Combine(exportDir, "base");

                totalFailed = TestStitchedMapSetDir(baseFileNames, baseDir, true, bCopyPOIs);
                if (totalFailed < 0)
                    return totalFailed;
            }


            string streamedTemplatePath = Path.Combine("templates", name + "_streamed.template");
            if (File.Exists(streamedTemplatePath))
            {
                string[] streamedFileNames = File.ReadAllLines(streamedTemplatePath);
                string streamedDir = Path.Combine(exportDir, "streamed");

                // --- want to make sure no difference in names between streamed and non streamed
                totalFailed = TestStitchedMapSetDir(streamedFileNames, streamedDir, false, bCopyPOIs);
                if (totalFailed < 0)
                    return totalFailed;
            }

            return totalFailed;
        }

        /// <summary>
        /// Returns 0 when every listed relative path exists as a file somewhere under testDir,
        /// otherwise prints the missing paths and returns -1. A missing testDir returns -1 only
        /// when bFailIfDirIsMissing is set; otherwise it passes. An empty list always passes.
        /// </summary>
        public static int TestStitchedMapSetDir(string[] testFileNames, string testDir, bool bFailIfDirIsMissing, bool bCopyPOIs)
        {
            List<string> missingFiles = new List<string>();

            if (Directory.Exists(testDir) == true)
            {
                // The recursive listing lets template entries name files inside subfolders such as
                // data or save.
                string[] outputFiles = Directory.GetFiles(testDir, "*", SearchOption.AllDirectories);

                bool found;
                foreach (string testFileName in testFileNames)
                {
                    found = false;

                    // --- Directories will contain backslash
                    string testFilePath = Path.Combine(testDir, testFileName).Replace("/", "\\");
                    // The match is exact and case-sensitive on the full path. For example, the
                    // entry data/grid.x under C:\out\de must appear on disk as
                    // C:\out\de\data\grid.x, so template entries have to be lowercase to match
                    // lowercased output.
                    foreach (string outputFilePath in outputFiles)
                    {
                        if (testFilePath == outputFilePath)
                        {
                            found = true;
                            break;
                        }
                    }

                    // --- Skip the places files when copying POIs.
                    if (!found)
                    {
                        // When POIs are copied, a missing path containing "places" is tolerated
                        // because those folders are filled by a separate copy; any other missing
                        // path is recorded.
                        if (!bCopyPOIs || (!testFilePath.Contains("places")))
                        {
                            missingFiles.Add(testFilePath);
                            continue;
                        }
                    }
                }
            }

            else if (bFailIfDirIsMissing)
                return -1;

            if (missingFiles.Count == 0)
                return 0;
            else
            {
                Console.WriteLine("Error: Missing files from Carving Process:");
                foreach (string missingFile in missingFiles.ToArray())
                {
                    Console.WriteLine("\t" + missingFile);
                }
                return -1;
            }
        }


        /// <summary>
        /// Carves a rectangle given by two corners in millionths of a degree; they are printed
        /// divided by 1,000,000, so 40500000 shows as 40.5. The set is finished only when the
        /// native call returns 0. Otherwise, or on any exception, the result stays -1.
        /// </summary>
        public static int CarveDefinedBoxes(string boxName, int longA, int latA, int longB, int latB, int mapSetPID, bool buildAGD, FPTRProgessCallback callback)
        {
            int status = -1;

            System.Console.WriteLine("Carving defined box ({0},{1}),({2},{3}): " + boxName, 
                longA / 1000000.0, latA / 1000000.0, longB / 1000000.0, latB / 1000000.0);

            try
            {   
                // --- "Append the name and retreive"
                string exportDir = GetExportDir(boxName);

                if (Carving.DataCarver_BuildSelectedBoxData(exportDir, boxName, longA, latA, longB, latB, buildAGD, callback) == 0)
                {
                    status = FinishCarvedSet(exportDir, mapSetPID);
                }
            }
            catch (Exception ex)
            {
                System.Console.WriteLine();
                System.Console.WriteLine(ex.Message + "\nError Building Area Data to Path!");            
            }

            return status;
        }


        /// <summary>
        /// Recursively mirrors inDir into outDir, overwriting existing files, and returns the
        /// number of files copied. Any path containing _svn or .svn is skipped. Target paths are
        /// made by replacing the inDir text inside each source path, so inDir must be spelled
        /// exactly as Directory returns it. Returns 0 without doing anything if either path is null
        /// or empty.
        /// </summary>
        private static int CopyDirectory(string outDir, string inDir)
        {
            int status = 0;
            if (false == string.IsNullOrEmpty(inDir) && (false == string.IsNullOrEmpty(outDir)))
            {
                // --- If the output Directory Does not Exist, Create it.
                Directory.CreateDirectory(outDir);

                // The whole folder tree is created before any file is copied, so every target
                // folder exists when File.Copy runs.
                string[] directories = Directory.GetDirectories(inDir, "*", SearchOption.AllDirectories);
                string subDir;
                foreach (string dir in directories)
                {
                    subDir = dir.Replace(inDir, outDir);
                    if (!subDir.Contains("_svn") && !subDir.Contains(".svn"))
                    {
                        Directory.CreateDirectory(subDir);
                    }
                }

                string[] files = Directory.GetFiles(inDir, "*", SearchOption.AllDirectories);
                if (files.Length > 0)
                {
                    string outFile;
                    foreach (string file in files)
                    {
                        outFile = file.Replace(inDir, outDir);
                        if (!outFile.Contains("_svn") && !outFile.Contains(".svn"))
                        {
                            // File.Copy without the overwrite flag throws if the target exists, so
                            // any existing copy is deleted first.
                            if (File.Exists(outFile))
                                File.Delete(outFile);
                            File.Copy(file, outFile);
                            status++;
                        }
                    }
                }
            }
            return status;
        }


        /// <summary>
        /// Builds a complete region without the native carver. It copies five configured source
        /// folders into the data, polygons, alkspeeds, cities and places subfolders of the export
        /// folder, then finishes the set.
        /// </summary>
        public static int CarveFullRegion(string name, int mapSetPID, bool buildAGD, FPTRProgessCallback callback)
        {
            int status = -1;

            System.Console.WriteLine("Carving Full data : "+name);
            try
            {
                // --- Append the name and retreive
                string exportDir = GetExportDir(name);
                Directory.CreateDirectory(exportDir);


                // One 256-character buffer is passed to each of the five Config lookups in turn.
                StringBuilder buf = new StringBuilder(256);
                Config.Config_GetStrVal(directories, "LRGridDir", buf, buf.Capacity);
                string carvedDir = Path.Combine(exportDir, "data");
                CopyDirectory( carvedDir, buf.ToString());
                // Without AGD, the agd subfolder that the grid copy brought along is deleted
                // afterwards.
                if (buildAGD == false)
                {
                    string agdDir = Path.Combine(carvedDir, "agd");
                    if (Directory.Exists(agdDir))
                        Directory.Delete(agdDir, true);
                }

                Config.Config_GetStrVal(directories, "PolyDir", buf, buf.Capacity);
                carvedDir = Path.Combine(exportDir, "polygons");
                CopyDirectory( carvedDir, buf.ToString());

                Config.Config_GetStrVal(directories, "ELTADORSpeedsDir", buf, buf.Capacity);
                carvedDir = Path.Combine(exportDir, "alkspeeds");
                CopyDirectory(carvedDir, buf.ToString());

                Config.Config_GetStrVal(directories, "CitiesDir", buf, buf.Capacity);
                carvedDir = Path.Combine(exportDir, "cities");
                CopyDirectory( carvedDir, buf.ToString());

                Config.Config_GetStrVal(directories, "LRGeoDir", buf, buf.Capacity);
                carvedDir = Path.Combine(exportDir, "places");
                CopyDirectory(carvedDir, buf.ToString());

                status = FinishCarvedSet(exportDir, mapSetPID);
      
            }
            catch (Exception ex)
            {
                System.Console.WriteLine();
                System.Console.WriteLine(ex.Message + "\nError Building full Data to Path!");            
            }


            return status;
        }


        /// <summary>
        /// Carves the given jurisdictions through the native area builder, optionally copies the
        /// POI folders listed in mapsetlist.xml, then finishes and tests the stitched layout. When
        /// bStitch is false, the native call gets an empty base name instead of name. The returned
        /// value comes from TestStitchedSets, so a template mismatch yields -1.
        /// </summary>
        public static int CarveDefinedJurisdictions(JurisItem[] mapSets, string name, string region, int mapSetPID, bool buildAGD, bool bStitch, bool bCopyPOIs, FPTRProgessCallback callback)
        {
            int status = -1;
            // Holds the original LRGeoDir value so the finally block can restore it; it stays null
            // when no redirect was made.
            string origGeoDir = null;
            System.Console.WriteLine("Carving Mapset ({0}) - {1} jurisdictions", name, mapSets.Length);
            
            try
            {
                // --- Hack the Places...
                StringBuilder path = new StringBuilder(256);
                // While POIs are being copied, the places source setting is pointed at a "_hidden"
                // sibling folder until this method ends.
                if (bCopyPOIs)
                {
                    // After this call, path keeps the original places folder; it is reused below
                    // as the source side of the POI copies.
                    Config.Config_GetStrVal("Directories", "LRGeoDir", path, path.Capacity);
                    origGeoDir = path.ToString();
                    string p = origGeoDir + "_hidden";
                    Config.Config_SetStrVal("Directories", "LRGeoDir", p);
                }

                // --- Append the name and retreive
                string exportDir = GetExportDir(name);

                string addBase = name;
                if (!bStitch)
                    addBase = "";

                // Finishing and testing happen only if the native call returns 0; otherwise status
                // stays -1.
                if (Carving.DataCarver_BuildSelectedAreaData(exportDir, addBase, region, mapSets, mapSets.Length, buildAGD, bStitch, callback) == 0)
                {
                    // --- If Copying the places Do it here.
                    if (bCopyPOIs)
                    {
                        MapSet refMapSet = new MapSet();
                        // refMapSet receives the region's parent entry, and the returned array
                        // holds its child entries that have country or state data.
                        MapSet[] mapSetArray = MapSetXML.processMapSetXML("mapsetlist.xml", region, false, ref refMapSet);

                        string placesDir;
                        foreach (JurisItem jf in mapSets)
                        {
                            // The jurisdiction's places folder under the export root, used as the
                            // output side of the POI copies.
                            placesDir = Path.Combine(exportDir, (jf.Name + "//places"));

                            // --- Handle if the Parent is the mapset we are copying...
                            string[] mapset2CopyPOIs = new string[5];
                            // POI set names come from the parent entry when the jurisdiction is
                            // the parent itself, otherwise from the first child whose name matches
                            // ignoring case. With no match, all five slots stay null and nothing
                            // is copied. CopyTo throws if an entry lists more than five copyPOIs.
                            if (refMapSet.name.ToLower() == jf.Name.ToLower())
                            {
                                refMapSet.copyPOIs.CopyTo(mapset2CopyPOIs, 0);
                            }
                            else
                            {
                                foreach (MapSet refms in mapSetArray)
                                    if (refms.name.ToLower() == jf.Name.ToLower())
                                    {
                                        refms.copyPOIs.CopyTo(mapset2CopyPOIs, 0);
                                        break;
                                    }
                                   
                            }

                            foreach (String poi in mapset2CopyPOIs)
                            {
                                // Skips the null slots left by shorter lists and the empty strings
                                // from elements that have no sets attribute.
                                if (poi != null && poi != string.Empty)
                                {
                                    string src = Path.Combine(placesDir, poi);
                                    string dst = Path.Combine(path.ToString(), poi);

                                    // CopyDirectory takes the output folder first, so files flow
                                    // from the poi subfolder of the original places folder (dst)
                                    // into the jurisdiction's places\poi folder (src).
                                    CopyDirectory(src, dst);
                                }
                            }
                        }

                    }

                    status = FinishStitchedSets(exportDir, mapSets);            
                    status = TestStitchedSets(name, exportDir, mapSets,bCopyPOIs);

                }


            }
            catch (Exception ex)
            {
                System.Console.WriteLine();
                System.Console.WriteLine(ex.Message + "\nError Building Area Data to Path!");            
            }
            finally
            {
                // Restores the places setting even when carving threw, so later runs see the
                // original folder.
                if (origGeoDir != null)
                    Config.Config_SetStrVal("Directories", "LRGeoDir", origGeoDir);
            }

            return status;
        }
        

        /// <summary>
        /// Carves a circle around center, whose coordinates are in millionths of a degree; y is
        /// printed first as latitude, and radius is printed as miles. The status rules are the same
        /// as in CarveDefinedBoxes.
        /// </summary>
        public static int CarveSelectedCircle(LLPoint center, float radius, string regionName, int mapSetPID, bool buildAGD, FPTRProgessCallback callback)
        {
            int status = -1;

            Console.WriteLine("Carving {0} mile circle around ({1}, {2})", radius, center.y/1000000.0, center.x / 1000000.0);
            
            try
            {
                // --- Append the name and retreive
                string exportDir = GetExportDir(regionName);

                if (Carving.DataCarver_BuildSelectedRadiusData(exportDir, regionName, center.x, center.y, (double)radius, buildAGD, callback) == 0)
                {
                    status = FinishCarvedSet(exportDir, mapSetPID);
                }

            }
            catch (Exception ex)
            {
                System.Console.WriteLine();
                System.Console.WriteLine(ex.Message + "\nError Building Area Data to Path!");            
            }

            return status;
        }


        /// <summary>
        /// Appends subDir and a trailing backslash to the configured LRExportDir text by plain
        /// string concatenation. For example, C:\export\ and "de" give C:\export\de\. The result is
        /// a proper folder path only if the configured text ends with a separator.
        /// </summary>
        public static string GetExportDir(string subDir)
        {
            StringBuilder path = new StringBuilder(256);

            Config.Config_GetDirPath("LRExportDir", path, path.Capacity, true);

            string exportDir = path.ToString();
            exportDir += subDir;
            exportDir += "\\";

            return exportDir;
        }

        /// <summary>
        /// Copies each '|'-separated file name from the Other_Files setting out of the LRGridDir
        /// source into exportPath\data, overwriting existing files. It runs only when data already
        /// exists, so sets without grid data get none. Empty entries, such as the one after a
        /// trailing '|', and missing source files are skipped.
        /// </summary>
        public static void CopyAuxiliaryFiles(string exportPath)
        {
            FileInfo fileInfo = null;
            
            string otherFilesSetting = Properties.Settings.Default.Other_Files;
            string[] otherFileNames = otherFilesSetting.Split(new char[] { '|' });

            string dataPath = Path.Combine(exportPath, "data");
            if (!Directory.Exists(dataPath))
                return;

            StringBuilder buf = new StringBuilder(256);
            Config.Config_GetStrVal(directories, "LRGridDir", buf, buf.Capacity);

            foreach (string otherFile in otherFileNames)
            {
                if (otherFile != string.Empty)
                {

                    fileInfo = new FileInfo(Path.Combine(buf.ToString(), otherFile));

                    if (fileInfo.Exists)
                    {
                        fileInfo.Attributes = FileAttributes.Normal;
                        fileInfo.CopyTo(Path.Combine(dataPath, otherFile), true);
                    }
                }
            }
        }

        // --- Required for the SPEED to work.
        private static void MakeFilesLowercase(string exportPath)
        {
            // Only these subfolders are lowercased; pic and any other folders keep their original
            // case.
            string[] mandatoryDirs = new string[] { 
                "cities", 
                "data", 
                "places", 
                "polygons", 
                "save",
                "alkspeeds"};

            // Lowering the base path makes the folder part of every path built below lowercase, so
            // each Move targets a fully lowercase path.
            exportPath = exportPath.ToLower();
            foreach (string mandatoryDir in mandatoryDirs)
            {
                string path = Path.Combine(exportPath, mandatoryDir);
                if (Directory.Exists(path))
                    MakeDirFilesLowercase(path);
            }
        }

        /// <summary>
        /// Recursively renames each file under dirPath to its lowercase name. Folders themselves
        /// are not renamed; only the files inside them are.
        /// </summary>
        private static void MakeDirFilesLowercase(string dirPath)
        {
            string[] filePaths = Directory.GetFiles(dirPath);

            foreach (string filePath in filePaths)
            {
                // The compare is case-sensitive (ignoreCase false), so only names containing
                // uppercase letters are moved.
                if (string.Compare(filePath, filePath.ToLower(), false) != 0)
                {
                    System.IO.File.Move(filePath, filePath.ToLower());
                }
            }

            string[] dirPaths = Directory.GetDirectories(dirPath);
            foreach (string path in dirPaths)
            {
                if (Directory.Exists(path))
                    MakeDirFilesLowercase(path);
            }
        }

        /// <summary>
        /// Fixed map set ID to save key entries. Add throws on a duplicate key, so this must run
        /// only while the dictionary is empty, which is what CopySaveFiles checks before calling
        /// it.
        /// </summary>
        private static void _initializeSafetyCamDictionaries()
        {
            // Add entries with RegionCode mapled to Safety Camera DIR name
            safetyCamDictionary.Add(3, "LRSaveDir");
            safetyCamDictionary.Add(151, "LRSaveDir-BNL");
            safetyCamDictionary.Add(201, "LRSaveDir-DE");
            safetyCamDictionary.Add(9, "LRSaveDir-ES");
            safetyCamDictionary.Add(10, "LRSaveDir-FR");
            safetyCamDictionary.Add(155, "LRSaveDir-IT");
            safetyCamDictionary.Add(53, "LRSaveDir-NRD");
            safetyCamDictionary.Add(7, "LRSaveDir-UK");
        }

        /// <summary>
        /// Copies every .ezp (POI) and .ov2 (camera) file from the save folder configured for
        /// mapSet into exportPath\save, overwriting existing files. IDs not in the dictionary fall
        /// back to LRSaveDir: for example, mapSet 10 reads the key LRSaveDir-FR, while mapSet 42
        /// reads LRSaveDir. An empty config value ends the method without creating the save folder.
        /// </summary>
        private static void CopySaveFiles(string exportPath, int mapSet)
        {
            FileInfo fileInfo = null;

            string savePath = Path.Combine(exportPath, "save");

            // set a default safety camera directory
            string saveDir = string.Empty;

            // initialize the safety camera directory Dictionary
            if ((safetyCamDictionary == null) | safetyCamDictionary.Count == 0)
                _initializeSafetyCamDictionaries();

            // use safety cam dictionary to determine which save dir to get
            string value; try
            {

                // For an unknown ID, TryGetValue leaves value null and saveDir stays empty, which
                // leads to the fallback below.
                if (safetyCamDictionary.TryGetValue(mapSet, out value))
                {
                    saveDir = value;
                }
            }
            catch { }

            // try to get from the dictionary 
            try
            {
                string scamDir;

                // if key == entries in dictionary
                if (safetyCamDictionary.TryGetValue(mapSet, out scamDir))
                {
                    saveDir = scamDir;
                }
            }

            catch
            {
                // "It happens... who cares.. Doesn't Matter – Carry On!"
            }

            // if key not in dictionary or it failed to set then copy master save directory
            if (string.IsNullOrEmpty(saveDir))
            {
                saveDir = "LRSaveDir";
            }

            // "Use LR-dirs.txt to map RegionCode to save dir"
            StringBuilder buf = new StringBuilder(256);
            Config.Config_GetStrVal(directories, saveDir, buf, buf.Capacity);
            
            // get POI files AND camera files
            if (string.IsNullOrEmpty(buf.ToString())) return;

            // Directory.GetFiles throws if the configured folder does not exist; the Carve callers
            // catch and print that exception.
            string[] poiFiles = Directory.GetFiles(buf.ToString(), "*.ezp");
            string[] cameraFiles = Directory.GetFiles(buf.ToString(), "*.ov2");

            // return if both POI and camera files don't exist
            if (poiFiles.Length < 0 & cameraFiles.Length < 0)return;
            
            // if save path doesn't exist, create it
            if (!Directory.Exists(savePath))
            {
                // The save folder is created before any copy, even when neither pattern matched a
                // file.
                Directory.CreateDirectory(savePath);
            }

            // copy ezp (poi) files
            if (poiFiles.Length > 0)
            {
                foreach (string poiFile in poiFiles)
                {
                    if (poiFile != string.Empty)
                    {
                        fileInfo = new FileInfo(poiFile);
                        if (fileInfo.Exists)
                        {
                            fileInfo.Attributes = FileAttributes.Normal;
                            // Files keep their source names, so a file already present in save is
                            // replaced.
                            fileInfo.CopyTo(Path.Combine(savePath, fileInfo.Name), true);
                        }
                    }
                }
            }

            // copy ov2 (camera) files
            if (cameraFiles.Length > 0)
            {
                foreach (string cameraFile in cameraFiles)
                {
                    if (cameraFile != string.Empty)
                    {
                        fileInfo = new FileInfo(cameraFile);
                        if (fileInfo.Exists)
                        {
                            fileInfo.Attributes = FileAttributes.Normal;
                            fileInfo.CopyTo(Path.Combine(savePath, fileInfo.Name), true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies the top-level files of two picture folders, RootDir\pic and
        /// RootDir\RegionDir\pic, into the matching pic folders under exportPath; the source and
        /// destination arrays are paired by index. Subfolders are not copied. A missing source
        /// folder is skipped.
        /// </summary>
        private static void CopyPicFiles(string exportPath)
        {
            FileInfo fileInfo = null;

            StringBuilder rootDir = new StringBuilder(256);
            Config.Config_GetStrVal(directories, "RootDir", rootDir, rootDir.Capacity);

            StringBuilder regionDir = new StringBuilder(256);
            Config.Config_GetStrVal(directories, "RegionDir", regionDir, regionDir.Capacity);


            string[] sourcePicPaths = new string[]{
                Path.Combine(rootDir.ToString(), "pic"),   
                Path.Combine(Path.Combine(rootDir.ToString(), regionDir.ToString()), "pic")
            };

            string[] destPicPaths = new string[]{
                Path.Combine(exportPath, "pic"),   
                Path.Combine(Path.Combine(exportPath, regionDir.ToString()), "pic")
            };

            int index = 0;
            foreach (string sourcePicPath in sourcePicPaths)
            {
                string destPicPath = destPicPaths[index];
                if (!string.IsNullOrEmpty(sourcePicPath) && Directory.Exists(sourcePicPath))
                {
                    string[] files = Directory.GetFiles(sourcePicPath, "*.*");

                    if (files.Length >= 0)
                    {
                        if (!Directory.Exists(destPicPath))
                        {
                            // The destination folder is created for any existing source folder,
                            // even an empty one.
                            Directory.CreateDirectory(destPicPath);
                        }

                        if (files.Length > 0)
                        {
                            foreach (string file in files)
                            {
                                if (file != string.Empty)
                                {
                                    fileInfo = new FileInfo(file);
                                    if (fileInfo.Exists)
                                    {
                                        try
                                        {
                                            fileInfo.Attributes = FileAttributes.Normal;
                                            fileInfo.CopyTo(Path.Combine(destPicPath, fileInfo.Name), true);
                                        }
                                        catch (System.IO.IOException ex)
                                        {
                                            // An IOException on one file is printed and the loop
                                            // continues with the remaining files.
                                            System.Console.WriteLine(ex.Message);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Keeps index aligned with the source loop so each source is matched with its
                // destination.
                index++;
            }
        }
    }
}
