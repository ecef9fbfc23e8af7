using System;
using System.Collections;
using System.IO;

namespace ELTADOR.Updater
{
    /// <summary>
    /// Two command-line forms. Five arguments ending in "_WS" apply local service packs and never
    /// query the store. Three arguments query the store for one product and fill UpdateList.
    /// </summary>
    class CommandLine
    {
         #region Private Data Members
        private ELTADOR.Business.StoreDownload[] _updates;

        #endregion Private Data Members

        #region Properties
        /// <summary>
        /// Stays null until the store returns a non-null array. It then holds every returned
        /// update, including ones that do not raise the updatesAvailable flag.
        /// </summary>
        public ELTADOR.Business.StoreDownload[] UpdateList
        {
            get { return _updates; }
        }
        #endregion Properties

        /// <summary>
        /// This method parses the command line passed in to get the application that is looking for updates, 
        /// its current version, and the process ID of the application so that it can be closed prior to actually doing updates.
        /// </summary>
        /// <param name="args">The arguments for our app</param>
        public bool CheckForUpdates(string[] args)
        {
            bool updatesAvailable = false;

            // The five-argument form is tested first and always reports false, because
            // updatesAvailable is never set on that path. Name matching is case-sensitive, so
            // "pcmiler_ws" falls through to the three-argument check.
            if (args.Length == 5 && (string.Equals(args[0], "PCMILER_WS") || string.Equals(args[0], "PCMILERRAIL_WS")))
                _updatePCMWorkstation(args[0], args[1], args[2], args[3], args[4]);
            else
            {
                // Check that we have arguments
                if (args == null || args.Length != 3 ||
                    !string.Equals(args[0], "Central") && !string.Equals(args[0], "Laptop") && !string.Equals(args[0], "PCMILER") && !string.Equals(args[0], "PCMiler_Carrier")
                    && !string.Equals(args[0], "PCMiler_DTOD") && !string.Equals(args[0], "PCMiler_WorldWide") && !string.Equals(args[0], "PCMILERRAIL"))
                {
                    // The usage error is written to the log before throwing, so it is recorded
                    // even if the caller does not catch it.
                    ELTADOR.Framework.Diagnostics.FileLogger.LogErrorMessage(Common.LogFileName,
                        "usage:  eltador.copilot.updater.exe \"Central\" | \"Laptop\" | \"PCMILER\" | \"PCMILERRAIL\" productVer productProcID");

                    throw new System.ArgumentException("usage:  eltador.copilot.updater.exe \"Central\" | \"Laptop\" | \"PCMILER\" | \"PCMILERRAIL\" productVer productProcID");
                }

                // Arguments are name, version and process id in that order. The process id is only
                // checked for being non-empty on this path.
                updatesAvailable = _checkUpdates(args[0], args[1], args[2]);
            }

            return updatesAvailable;
        }

        #region Methods

        // This method checks the arguments for the exe and downloads any updates that are available.
        private bool _checkUpdates(string appName, string appVersion, string appProcessId)
        {
            bool updatesAvailable = false;

            // Check that we have our three required parameters
            if (string.IsNullOrEmpty(appName) || string.IsNullOrEmpty(appVersion) || string.IsNullOrEmpty(appProcessId))
            {
                // Returning here leaves any earlier _updates untouched.
                return false;
            }

            // Setup the call to the web service to check against our store for updates
            ELTADORStore.ELTADORWebStoreService service = null;
            ELTADORStore.Update[] updates = null;

            try
            {
                // Created inside the try, so a failure to build the proxy is logged and reported
                // as false. The finally block disposes it on every path, including the
                // unknown-name return.
                service = Common.CreateWebService();

                // Get the updates available for this product
                if (string.Equals(appName, "Central"))
                    updates = service.GetIncrementalUpdates(ELTADOR.Updater.ELTADORStore.ProductType.CentralApplicationUpdate, appVersion);
                else if( string.Equals(appName,"Laptop"))
                    updates = service.GetIncrementalUpdates(ELTADOR.Updater.ELTADORStore.ProductType.LaptopApplicationUpdate, appVersion);
                else if (string.Equals(appName, "PCMILER"))
                    updates = service.GetIncrementalUpdates(ELTADOR.Updater.ELTADORStore.ProductType.PCMilerApplicationUpdate, appVersion);
                else if (string.Equals(appName, "PCMiler_Carrier"))
                    updates = service.GetIncrementalUpdates(ELTADOR.Updater.ELTADORStore.ProductType.PCMCarrierApplicationUpdate, appVersion);
                else if (string.Equals(appName, "PCMiler_DTOD"))
                    updates = service.GetIncrementalUpdates(ELTADOR.Updater.ELTADORStore.ProductType.DTODApplicationUpdate, appVersion);
                else if (string.Equals(appName, "PCMiler_WorldWide"))
                    updates = service.GetIncrementalUpdates(ELTADOR.Updater.ELTADORStore.ProductType.PCMWWApplicationUpdate, appVersion);
                else if (string.Equals(appName, "PCMILERRAIL"))
                    updates = service.GetIncrementalUpdates(ELTADOR.Updater.ELTADORStore.ProductType.PCMilerRailApplicationUpdate, appVersion);
                else
                    return false;


                // A null result leaves _updates as it was and reports false.
                if (updates != null)
                {
                    // Fill our array with all returned updates; updates are available if any is newer than this version with the same major version
                    _updates = new ELTADOR.Business.StoreDownload[updates.Length];

                    // Loop through the returned array
                    for (int index = 0; index < updates.Length; index++)
                    {
                        ELTADOR.Business.StoreDownload update = new ELTADOR.Business.StoreDownload();
                        ELTADOR.Business.VersionType ourVersion = new ELTADOR.Business.VersionType(appVersion);
                        ELTADOR.Business.VersionType serverVersion = new ELTADOR.Business.VersionType(updates[index].ServerVersionNumber);

                        updatesAvailable = updatesAvailable || ourVersion < serverVersion && ourVersion.Major == serverVersion.Major;

                        update.ProdName = appName;
                        // ExtractLocation seeds TargetDirectory, RawTargetDirectory and
                        // ExtractDirectory alike.
                        update.TargetDirectory = update.RawTargetDirectory = updates[index].ExtractLocation;
                        update.HttpDownloadUrl = updates[index].HTTPDownloadURL;
                        update.HttpDownloadUrl64Bit = updates[index].HTTPDownloadURL64Bit;
                        // Version holds the server's version, not the caller's.
                        update.Version = (serverVersion);
                        update.FileSize = updates[index].FileSize;
                        update.ExtractDirectory = updates[index].ExtractLocation;
                        update.UpdateTag = updates[index].UpdateTag;

                        _updates[index] = update;
                    }
                }

                // Return whether any updates are available
                return updatesAvailable;
            }

            catch (Exception exc)
            {
                // Any failure, including an unparsable version, is logged and reported as no
                // updates. If it happens mid-loop, _updates already points to the new array, and
                // the slots from the failing index onward stay null.
                ELTADOR.Framework.Diagnostics.FileLogger.LogErrorMessage(Common.LogFileName, exc.Message + " " + exc.StackTrace);
                return false;
            }

            finally
            {
                if (service != null)
                {
                    service.Dispose();
                }
            }

        }

        /// <summary>
        /// This method updates PCMWin32.exe or PCRWin32.exe with the most recent version among
        /// Version.cfg, Maps Workstation, Maps Workstation Service Pack
        /// </summary>
        /// <param name="appName">PCMILER_WS | PCMILERRAIL_WS </param>
        /// <param name="appVersion">22.1.0.0</param>
        /// <param name="appProcessId">5236</param>
        /// <param name="zipLocation">Full path of the downloaded zip file</param>
        /// <param name="appLocation">Installation folder of the application</param>
        private void _updatePCMWorkstation(string appName, string appVersion, string appProcessId, string zipLocation,
            string appLocation)
        {
            // e.gs "PCRWin32.exe" or "PCMWin32.exe"
            string exeName = string.Empty; 

            // Pick the executable for the product
            if (string.Equals(appName, "PCMILER_WS"))
                exeName = "PCMWin32.exe";
            else if (string.Equals(appName, "PCMILERRAIL_WS"))
                exeName = "PCRWin32.exe";

            // Location of the installed application
            string fullAppLocation = appLocation;

            // Try to close the app, if it is currently running. 
            if (Common.CloseRunningApplication(Int32.Parse(appProcessId)))
            {
                // Nothing runs unless the process has exited or was not running. Int32.Parse sits
                // above this try, so a non-numeric id throws out of CheckForUpdates instead of
                // being logged.
                try
                {
                    // Get the parent folder of the zip file
                    string parentFolder;
                    // The folder keeps its trailing backslash: "C:\dl\x.zip" gives "C:\dl\". With
                    // no backslash, pos is 0 and the folder is empty, so DirectoryInfo below
                    // throws and the error is logged.
                    int pos = zipLocation.LastIndexOf('\\') + 1;
                    parentFolder = zipLocation.Substring(0, pos);

                    // this is the version that we have already
                    string existingVersion = "24.0.0.0";

                    // read existing version
                    string verCfg = fullAppLocation + @"\version.cfg";
                    // Without version.cfg the default version above is kept. The else branch
                    // further down reads this file without checking for it, so with no newer pack
                    // and no file that read throws and is logged.
                    if (File.Exists(verCfg))
                    {
                        // Get the build number of the current installation.
                        string[] configs = File.ReadAllLines(verCfg);

                        foreach (string config in configs)
                        {
                            // The first line containing "Version" wins, and a "ProductVersion"
                            // line matches too. The match is case-sensitive.
                            if (config.Contains("Version"))
                            {
                                int pos1 = config.LastIndexOf('=') + 2; // drop following '"' too
                                int pos2 = config.LastIndexOf('"'); // drop last '"'
                                existingVersion = config.Substring(pos1, pos2 - pos1);
                                break;
                            }
                        }
                    }

                    // check each .exe inside file name containing '_S_'
                    DirectoryInfo source = new DirectoryInfo(parentFolder);
                    // Only .exe files directly in the zip's folder are considered, not subfolders.
                    FileInfo[] exeFile = source.GetFiles("*.exe");
                    {
                        // we need combo-sort as name and version both
                        ArrayList list = new ArrayList();

                        foreach (FileInfo fi in exeFile)
                        {
                            string fName = fi.Name;
                            // The prefix is not compared with exeName, so any "_S_" installer in
                            // the folder qualifies.
                            if (fName.Contains("_S_"))
                            {
                                Wsupdate ws = new Wsupdate();

                                // File name format: 'PCMWin32_M_S_22.1.0.0.exe' or 'PCRWin32_M_S_22.1.0.0.exe'

                                // E.G. 22.1.0.0 is Service Pack for 22.0.0.0
                                int pos1 = fName.LastIndexOf('_') + 1;
                                int pos2 = fName.LastIndexOf('.');
                                string ExeVersion = fName.Substring(pos1, pos2 - pos1) ;

                                // Compare with existing version
                                if (new ELTADOR.Business.VersionType(ExeVersion) > new ELTADOR.Business.VersionType(existingVersion))
                                {
                                    // Only packs strictly newer than the installed version are
                                    // queued.
                                    ws.Filename = fi.FullName; // E.G. PCMWin32_M_S_22.1.0.0.exe to be executed as sorted
                                    ws.Type = "_S_"; // S = "Service Pack"
                                    ws.Version = ExeVersion; // Version-info to be sorted

                                    list.Add(ws);
                                }
                            }
                        }

                        if (list.Count > 0)
                        {
                            // Install order comes from Wsupdate's own comparison. ArrayList.Sort
                            // throws if the elements do not implement IComparable.
                            list.Sort();

                            // Service Packs were found. Install them one by one
                            foreach (Wsupdate ws in list)
                            {
                                System.Diagnostics.Process process = new System.Diagnostics.Process();
                                process.StartInfo.FileName = ws.Filename;
                                process.Start();
                                // Each installer gets up to 180000 ms, which is 3 minutes. After a
                                // timeout, the next one starts while the earlier one may still be
                                // running.
                                process.WaitForExit(180000);
                            }
                        }
                        else
                        {
                            // With no newer pack, only the recorded ProductVersion is rewritten to
                            // the version passed on the command line.
                            string verCfgFilenameAndPath = appLocation + @"\version.cfg";
                            
                            string[] configs = File.ReadAllLines(verCfgFilenameAndPath);

                            int i = 0;
                            foreach (string config in configs)
                            {
                                if ( config.Contains("ProductVersion") )
                                {
                                    configs[i] = @"""ProductVersion""=""" + appVersion + @"""";
                                    break;
                                }

                                i++;
                            }

                            // The file is rewritten even when no line matched, leaving its content
                            // as read.
                            File.WriteAllLines( verCfgFilenameAndPath, configs );
                        }

                        // In the end, run main applications but check if [PCMWin32|PCRWin32].exe exists
                        if (File.Exists(fullAppLocation + @"\" + exeName))
                        {
                            string pcmFullName = fullAppLocation + @"\" + exeName;
                            // Relaunch follows either branch. It is skipped if any earlier step
                            // threw, because the catch below ends the method.
                            System.Diagnostics.Process.Start(pcmFullName);
                        }
                    }
                }

                catch (Exception exc)
                {
                    // Errors are logged and not rethrown, so the caller sees no failure.
                    ELTADOR.Framework.Diagnostics.FileLogger.LogErrorMessage(Common.LogFileName, exc.Message + " " + exc.StackTrace);
                }
            }
        }

        #endregion Methods
    }
}
