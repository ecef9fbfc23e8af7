/*
 * Finds installed products by scanning the machine's uninstall registry entries, reports their
 * versions to the store web service, and raises UpdatesQueryEnded with the patches it sends back.
 * A caller then passes the chosen ApplicationUpdate items to DownloadUpdates, which turns them
 * into a download collection, downloads it on a BackgroundWorker and relays progress through
 * DownloadProgressChanged. When the download ends, the product type of the first download decides
 * how the update is applied: a generated batch file for central updates, installers run one after
 * another for the PCMiler family, or one launched file for laptop updates, each ending in
 * Application.Exit. _installedProducts is shared by the registry scan, the update request and the
 * central patch step, and the request fills it on demand if no scan ran first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using Microsoft.Win32;
using System.Diagnostics;
using System.Threading;
using System.Web;
using System.Windows.Forms;

using ELTADOR.Business;
using ELTADOR.Net;
using ELTADOR.Framework.Diagnostics;
using ELTADOR.Updater.ELTADORStore;
using System.Collections.ObjectModel;
using ELTADOR.Utilities.Application;

using ProductType = ELTADOR.Business.ProductType;


namespace ELTADOR.Updater
{
    public class Updater
    {
        #region Event Members

        /// <summary>
        /// Raised from the web service completion handler with the patch list, or with an empty
        /// array when the call failed, so subscribers always receive a list.
        /// </summary>
        public event EventHandler<UpdatesListEventArgs> UpdatesQueryEnded;
        /// <summary>
        /// Forwards the worker's progress reports unchanged, except that the sender becomes this
        /// Updater instead of the BackgroundWorker.
        /// </summary>
        public event EventHandler<ProgressChangedEventArgs> DownloadProgressChanged;
        /// <summary>
        /// Raised after every download run, whether or not it failed, with the worker's
        /// RunWorkerCompletedEventArgs passed through as the EventArgs.
        /// </summary>
        public event EventHandler DownloadCompleted;

        #endregion

        #region Fields

        /// <summary>
        /// The names are lowercase because the registry scan lowercases each DisplayName before
        /// searching it for them.
        /// </summary>
        private const string CoPilotCentralAppName = "copilot central";
        private const string LaptopAppName = "copilot live - laptop";
        private const string PCMilerAppName = "pc*miler";
        private const string PcmilerRailAppName = "pc*miler|rail";

        /// <summary>
        /// Order matters: the scan takes the first name found and stops, and "pc*miler|rail" also
        /// contains "pc*miler", so the rail name must be tried before PCMilerAppName or rail
        /// installs would be typed as the plain product.
        /// </summary>
        private string[] _eltadorProducts = new string[] { CoPilotCentralAppName, LaptopAppName, PcmilerRailAppName, PCMilerAppName };
        /// <summary>
        /// Process id handed to Common.CloseRunningApplication before a non-empty download is
        /// applied; it stays -1 unless a caller sets ParentProcess.
        /// </summary>
        private int _parentProcess = -1;
        private ELTADORWebStoreService _storeService;
        /// <summary>
        /// Latest patch query result, replaced by an empty array when the query fails.
        /// </summary>
        private Update[] _list;
        /// <summary>
        /// Cache of the last registry scan, read by SubmitUpdateRequest and _runCentralProcess to
        /// find install folders and exe names.
        /// </summary>
        private Collection<InstalledProduct> _installedProducts;

        #endregion

        #region Properties

        public int ParentProcess
        {
            get { return _parentProcess; }
            set { _parentProcess = value; }
        }
        #endregion

        #region Constructors

        public Updater()
        {
            _storeService = Common.CreateWebService();
            // Subscribed once here, so every GetAvailablePatchesAsync call made on this instance
            // completes in _patchesResult.
            _storeService.GetAvailablePatchesCompleted += new GetAvailablePatchesCompletedEventHandler(_patchesResult);
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Walks each subkey of the uninstall key, keeps those whose lowercased DisplayName
        /// contains one of the product names, and returns them sorted; every call rebuilds the list
        /// and replaces the cached _installedProducts.
        /// </summary>
        public Collection<InstalledProduct> GetInstalledProducts()
        {
            List<InstalledProduct> list = new List<InstalledProduct>();

            string uninstallRegKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";

            Microsoft.Win32.RegistryKey localMachine = Microsoft.Win32.Registry.LocalMachine;

            using (RegistryKey key = localMachine.OpenSubKey(uninstallRegKey))
            {
                string[] keynames = key.GetSubKeyNames();

                foreach (string keyname in keynames)
                {
                    using (RegistryKey productKey = key.OpenSubKey(keyname))
                    {
                        //EXIT CONDITION IS HERE TO PREVENT LINE OF MACHINES
                        //FROM CHECKING COPILOT INSTALLED KEY
                        if (productKey.Name.IndexOf("InstallShield_") == -1)
                        {
                           

                            // Values are read as object because GetValue returns null when a value
                            // is absent, which the checks below rely on.
                            Object displayName = productKey.GetValue("DisplayName");
                            Object displayVer = productKey.GetValue("DisplayVersion");
                            Object installLoc = productKey.GetValue("InstallLocation");

                            if (displayName != null)
                            {
                                foreach (string prod in _eltadorProducts)
                                {
                                    // Example: a DisplayName of "CoPilot Central" lowercases to
                                    // "copilot central" and matches CoPilotCentralAppName, so the
                                    // entry is typed as a central application.
                                    if (displayName.ToString().ToLowerInvariant().IndexOf(prod) > -1)
                                    {
                                        // With no install location recorded, the working directory
                                        // plus a trailing backslash stands in, so the Path.Combine
                                        // below still points at a file inside it.
                                        if( installLoc == null || string.IsNullOrEmpty( installLoc.ToString() ) ) 
                                        {
                                            installLoc = Environment.CurrentDirectory + "\\";
                                        }

                                        // The version starts as the registry DisplayVersion and is
                                        // replaced below by the executable's file version when
                                        // that file is found.
                                        InstalledProduct ip = new InstalledProduct(displayName.ToString(), displayVer.ToString(), installLoc.ToString());

                                        // The matched name sets the product type and the exe name;
                                        // the exe name is used for the version lookup here and for
                                        // restarting the app after a central patch.
                                        switch (prod)
                                        {
                                            case CoPilotCentralAppName:
                                                ip.ProductType = ProductType.CentralApplicationUpdate;
                                                ip.ExeName = "ELTADOR.CoPilot.Central.exe";
                                                break;
                                            case LaptopAppName:
                                                ip.ProductType = ProductType.LaptopApplicationUpdate;
                                                ip.ExeName = "laptop.exe";
                                                break;
                                            case PCMilerAppName:
                                                ip.ProductType = ProductType.PCMilerApplicationUpdate;
                                                ip.ExeName = "PCMWin32.exe";
                                                break;
                                            case PcmilerRailAppName:
                                                ip.ProductType = ProductType.PCMilerRailAppUpdate;
                                                ip.ExeName = "PCRWin32.exe";
                                                break;
                                        }
                                        //GET ACTUAL FILE VERSION
                                        string filePath = Path.Combine(ip.InstallLocation, ip.ExeName);
                                        // When the executable is missing, the registry
                                        // DisplayVersion is kept as the version.
                                        if (File.Exists(filePath))
                                        {
                                            FileVersionInfo fileverInfo = FileVersionInfo.GetVersionInfo(filePath);
                                            ip.Version = fileverInfo.FileVersion;
                                        }
                                        //ADD PRODUCT TO LIST
                                        list.Add(ip);
                                        // Stops at the first matching name, so each registry entry
                                        // yields at most one product.
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Sorts using InstalledProduct's own default comparison.
            list.Sort();
            _installedProducts = new Collection<InstalledProduct>(list);

            return _installedProducts;
        }

        /// <summary>
        /// Sends one UpdateableProduct per installed product to the store; the reply arrives later
        /// in _patchesResult. An empty scan result is repeated on every call, since an empty cache
        /// counts as not loaded.
        /// </summary>
        public void SubmitUpdateRequest()
        {
            if (_installedProducts == null || _installedProducts.Count == 0)
            {
                _installedProducts = GetInstalledProducts();
            }

            List<UpdateableProduct> availableProducts = new List<UpdateableProduct>();
            UpdateableProduct avProduct;

            foreach (InstalledProduct prod in _installedProducts)
            {
                avProduct = new UpdateableProduct();
                // The store's enum spells the rail type "PCMilerRailApplicationUpdate" while the
                // local one is PCMilerRailAppUpdate; every other type maps by identical name.
                // Enum.Parse throws if the store enum lacks the name.
                avProduct.Category = (ELTADOR.Updater.ELTADORStore.ProductType)Enum.Parse( typeof(ELTADOR.Updater.ELTADORStore.ProductType), prod.ProductType == ProductType.PCMilerRailAppUpdate ? "PCMilerRailApplicationUpdate" : prod.ProductType.ToString() );
                avProduct.VersionNumber = prod.Version;
                availableProducts.Add(avProduct);
            }

            // Returns at once without waiting for the reply.
            _storeService.GetAvailablePatchesAsync(availableProducts.ToArray());
        }

        /// <summary>
        /// Logs any error and turns it into an empty list, so subscribers get a list instead of an
        /// exception.
        /// </summary>
        private void _patchesResult(object sender, GetAvailablePatchesCompletedEventArgs e)
        {
            if (e.Error != null)
                FileLogger.LogErrorMessage(Common.LogFileName, e.Error.Message + " " + e.Error.StackTrace);
            _list = e.Error == null ? e.Result : new Update[0];

            if (UpdatesQueryEnded != null)
                UpdatesQueryEnded(this, new UpdatesListEventArgs(_list));
        }

        /// <summary>
        /// Returns right after starting the worker; progress and completion come back through the
        /// handlers wired below, which BackgroundWorker raises on the synchronization context of
        /// the thread that started it.
        /// </summary>
        public void DownloadUpdates(ApplicationUpdate[] updateList)
        {
			DownloadCollection downloadList = _buildDownloadCollection(updateList);

            BackgroundWorker backgroundWorker = new BackgroundWorker();
            backgroundWorker.WorkerReportsProgress = true;
            backgroundWorker.ProgressChanged += new ProgressChangedEventHandler(_downloadProgressChanged);
            backgroundWorker.DoWork += new DoWorkEventHandler(_downloadFiles);
            backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_downloadFinished);
			// The collection reaches _downloadFiles through DoWorkEventArgs.
			backgroundWorker.RunWorkerAsync(downloadList);
        }

        /// <summary>
        /// Runs on the worker thread; the worker and the DoWorkEventArgs are handed to
        /// DownloadBatch, which saves into the application data directory.
        /// </summary>
        private void _downloadFiles(object sender, DoWorkEventArgs e)
        {
            try
            {
                FileDownloadManager fileDownloader = new FileDownloadManager(Common.ApplicationDataDirectory, Common.LogFileName);

                DownloadCollection downloadedFiles = fileDownloader.DownloadBatch(sender as BackgroundWorker, e);

                e.Result = downloadedFiles;
            }
            catch (Exception ex)
            {
                FileLogger.LogErrorMessage(Common.LogFileName, ex.Message + " " + ex.StackTrace);
                // Rethrown after logging so BackgroundWorker records it in
                // RunWorkerCompletedEventArgs.Error for _downloadFinished.
                throw;
            }
        }

        /// <summary>
        /// Applies the downloaded updates on the completion thread, logs any failure, and always
        /// raises DownloadCompleted afterwards.
        /// </summary>
        private void _downloadFinished(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (e.Error != null)
                {
                    FileLogger.LogErrorMessage(Common.LogFileName, e.Error.Message + " " + e.Error.StackTrace);
                }
                // When the worker failed, reading Result throws; the catch below logs it, the
                // apply step is skipped, and DownloadCompleted still fires.
                DownloadCollection downloads = e.Result as DownloadCollection;

                if (downloads.Count > 0)
                {
					// Closes the parent application before its files are replaced.
					Common.CloseRunningApplication(_parentProcess);

					//WAIT TO START PROCESS UNTIL FOLDERS FINISH UPDATING
					Thread.Sleep(2000);

                    // Only the first download's type picks the path; the PCMiler branch receives
                    // the whole collection while the others act on this first item alone.
                    StoreDownload currentDownload = downloads[0] as StoreDownload;

                    switch (currentDownload.ProductType)
                    {
                        // Feature updates start no process and leave the updater running, since
                        // only the other branches call Application.Exit.
                        case ProductType.CentralFeatureUpdate:
                        case ProductType.DTODFeatureUpdate:
                        case ProductType.FreeMapsFeatureUpdate:
                            //NO ACTION NECESSARY FOR FEATURE UPDATES
                            break;
                        case ProductType.CentralApplicationUpdate:
                            _runCentralProcess(currentDownload);
                            break;
                        case ProductType.PCMilerApplicationUpdate:
                        case ProductType.PCMiler_WorldWide:
                        case ProductType.PCMiler_DTOD:
                        case ProductType.PCMiler_Carrier:
                        case ProductType.PCMilerRailAppUpdate:
                            _runPCMilerProcess(downloads);
                            break;
                        case ProductType.LaptopApplicationUpdate:
                            _runLaptopProcess(currentDownload);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                FileLogger.LogErrorMessage(Common.LogFileName, ex.Message + " " + ex.StackTrace);
            }

            if (DownloadCompleted != null)
                DownloadCompleted(this, e);
        }

        /// <summary>
        /// Copies the extracted update into the install folder of the installed product with the
        /// same type, falling back to the working directory and the default exe name.
        /// </summary>
        private void _runCentralProcess(StoreDownload currentDownload)
        {
            string downloadPath = Path.Combine( currentDownload.ExtractDirectory, currentDownload.Name );
            string appPath = Environment.CurrentDirectory;
            string exeName = "ELTADOR.CoPilot.Central.exe";

            if (_installedProducts != null && _installedProducts.Count > 0)
            {
                List<InstalledProduct> found = new List<InstalledProduct>(_installedProducts);
                // Matched by ProductType; the first match supplies both the folder and the exe
                // name.
                found = found.FindAll(prod => prod.ProductType == currentDownload.ProductType);
                if (found.Count > 0)
                {
                    appPath = found[0].InstallLocation;
                    exeName = found[0].ExeName;
                }
            }

            _buildPatchScript(appPath, exeName, downloadPath);
        }

        /// <summary>
        /// Writes patch.bat into the working directory, starts it, and exits so that the script can
        /// overwrite this application's files once it has closed.
        /// </summary>
        private void _buildPatchScript(string appPath, string exeName, string downloadPath)
        {
            using (StreamWriter script = new StreamWriter("patch.bat"))
            {
                script.WriteLine("@ECHO OFF");
                script.WriteLine("ECHO Patching Central...");
                // Three pings one second apart give roughly two seconds for this process to exit
                // before the copy starts.
                script.WriteLine(@"@ping 127.0.0.1 -n 3 -w 1000 > nul");

                script.WriteLine("cd \"{0}\"", appPath);
                // Copies the whole download tree into the app folder, overwriting without
                // prompting.
                script.WriteLine("xcopy /y /s \"{0}\\*.*\" *.*", downloadPath);
                script.WriteLine("rmdir /s /q \"{0}\"", downloadPath);
                // Runs after the cd above, so the exe name resolves inside appPath.
                script.WriteLine("start \"\" \"{0}\"", exeName);
                // The script deletes itself from the working directory where it was written.
                script.WriteLine("del \"{0}\\patch.bat\"", Environment.CurrentDirectory);
            }

            Process patchProcess = new Process();
            patchProcess.StartInfo.FileName = "patch.bat";
            patchProcess.Start();

            Application.Exit();
        }

		/// <summary>
		/// Runs the installer for each download in collection order, then starts the matching
		/// executable from the working directory if it exists, and exits in every case.
		/// </summary>
		private void _runPCMilerProcess(DownloadCollection downloads)
        {
			try
			{
				//using the first one because it doesn't matter
				StoreDownload firstDownload = downloads[0] as StoreDownload;

				string productName = firstDownload.ProdName;

				foreach (Download download in downloads)
				{
                    _applyPCMilerUpdate((StoreDownload)download);
				}
				string prodFile = "UNKNOWN";

				// Example: ProdName "PCMILERRAIL" selects PCRWin32.exe; "PCMiler_DTOD" uppercased
				// contains "PCMILER" and selects PCMWin32.exe; any other name keeps "UNKNOWN", the
				// existence check fails and nothing starts.
				if (productName == "PCMILERRAIL") {
					prodFile = "PCRWin32.exe";
				} else if (productName.ToUpper().Contains("PCMILER")) {
					prodFile = "PCMWin32.exe";
				}
				
				string command = Path.Combine(Environment.CurrentDirectory, prodFile);
				if(File.Exists(command))
				{
					Process installProcess = new Process();
					installProcess.StartInfo.FileName = command;
					installProcess.Start();
				}
			}
            catch (Exception ex)
            {
                FileLogger.LogErrorMessage(Common.LogFileName, ex.Message + " " + ex.StackTrace);
            }
            Application.Exit();
        }

        /// <summary>
        /// Renames the downloaded file named by UpdateTag so its marker becomes _R_, runs the
        /// installer, waits for it, and on a clean exit writes the update version into user.cfg.
        /// </summary>
        private void _applyPCMilerUpdate(StoreDownload sd)
        {
            Process installProcess = new Process();
            //RENAME FILE TO BE _R_
            if (sd.UpdateTag.ToUpper().Contains("PCMILER"))
            {
                string originalFile = string.Format("{0}\\Download\\{1}", Environment.CurrentDirectory, sd.UpdateTag);
                if (File.Exists(originalFile))
                {
                    string renamedFile = originalFile;
                    // Example: "...\Download\X_S_1.exe" becomes "...\Download\X_R_1.exe"; markers
                    // are tried in the order S, T, Z and only the first kind found is replaced.
                    if (originalFile.ToUpper().Contains("_S_"))
                    {
                        renamedFile = originalFile.Replace("_S_", "_R_");
                    }
                    else if (originalFile.ToUpper().Contains("_T_"))
                    {
                        renamedFile = originalFile.Replace("_T_", "_R_");
                    }
                    else if (originalFile.ToUpper().Contains("_Z_"))
                    {
                        renamedFile = originalFile.Replace("_Z_", "_R_");
                    }

                    File.Move(originalFile, renamedFile);
                }
            }

			// Rail is tested first because "PCMILERRAIL" also contains "PCMILER"; its installer
			// lives under Download\Updates\<ProdName>, the extract location
			// _buildDownloadCollection sets for rail.
			if (sd.ProdName.ToUpper().Contains("PCMILERRAIL")) {
				installProcess.StartInfo.FileName = string.Format("{0}\\Download\\Updates\\{1}\\{2}", Environment.CurrentDirectory, sd.ProdName, sd.FileName);
			}
			else if (sd.ProdName.ToUpper().Contains("PCMILER")) {
				installProcess.StartInfo.FileName = string.Format("{0}\\Download\\{1}", Environment.CurrentDirectory, sd.FileName);
			} else {
				installProcess.StartInfo.FileName = "UNKNOWN";
			}

            installProcess.Start();
            // Waits at most 180000 ms, three minutes; if the installer is still running, HasExited
            // is false and user.cfg is left unchanged.
            installProcess.WaitForExit(180000);
            if (installProcess.HasExited && installProcess.ExitCode == 0)
            {
                string userCFG = Path.Combine(Environment.CurrentDirectory, "user.cfg");
                if (File.Exists(userCFG))
                {
                    string[] allLines = File.ReadAllLines(userCFG);
                    for (int i = 0; i < allLines.Length; i++)
                    {
                        // Only the first line containing "Version" is rewritten, as
                        // "Version"="<version>", and the rest of the file is written back as read.
                        if (allLines[i].Contains("Version"))
                        {
							string updateVersion = sd.Version.ToString();
							
							allLines[i] = "\"Version\"=\"" + updateVersion + "\"";
                            break;
                        }
                    }

                    File.WriteAllLines(userCFG, allLines);
                }
            }
            // Close releases the process handle without stopping the installer.
            installProcess.Close();
            installProcess.Dispose();
        }

        /// <summary>
        /// Starts the extracted file when it exists, logs any failure, and exits in every case.
        /// </summary>
        private void _runLaptopProcess(StoreDownload currentDownload)
        {
            string command = Path.Combine( currentDownload.ExtractDirectory, currentDownload.FileName );
            try
            {
                if (File.Exists(command))
                {
                    Process laptopProcess = new Process();
                    laptopProcess.StartInfo.FileName = command;
                    laptopProcess.Start();
                }
            }
            catch (Exception ex)
            {
                FileLogger.LogErrorMessage(Common.LogFileName, ex.Message + " " + ex.StackTrace);
            }
            Application.Exit();
        }

        private void _downloadProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (DownloadProgressChanged != null)
                DownloadProgressChanged(this, e);
        }

        /// <summary>
        /// Turns each ApplicationUpdate into a StoreDownload, choosing its product type and extract
        /// folder by an exact, case-sensitive product name; any unrecognised name is treated as a
        /// central application update. ExtractLocation is written back onto the caller's objects.
        /// </summary>
        private StoreDownloadCollection _buildDownloadCollection( ApplicationUpdate[] updateList )
        {
            StoreDownloadCollection downloadList = new StoreDownloadCollection();

            ProductType prodType;

            foreach (ApplicationUpdate update in updateList)
            {
                if (update.ProductName == "PCMILER")
                {
                    prodType = ELTADOR.Business.ProductType.PCMilerApplicationUpdate;
					// The PCMiler kinds extract to \Download, the folder _applyPCMilerUpdate reads
					// from.
					update.ExtractLocation = "\\Download";
                }
                else if(update.ProductName == "PCMiler_Carrier")
                {
                    prodType = ELTADOR.Business.ProductType.PCMiler_Carrier;
					update.ExtractLocation = "\\Download";
                }
                else if (update.ProductName == "PCMiler_DTOD")
                {
                    prodType = ELTADOR.Business.ProductType.PCMiler_DTOD;
					update.ExtractLocation = "\\Download";
                }
                else if (update.ProductName == "PCMiler_WorldWide")
                {
                    prodType = ELTADOR.Business.ProductType.PCMiler_WorldWide;
					update.ExtractLocation = "\\Download";
                }
                else if (update.ProductName == "PCMILERRAIL") {
                    prodType = ELTADOR.Business.ProductType.PCMilerRailAppUpdate;
					update.ExtractLocation = "\\download\\updates\\PCMILERRAIL\\";
                }
				else if (update.ProductName == "Laptop") {
					// Laptop keeps any extract location the store sent, with the default below
					// applied when it is empty.
					prodType = ELTADOR.Business.ProductType.LaptopApplicationUpdate;
				}
				else
                {
                    prodType = ELTADOR.Business.ProductType.CentralApplicationUpdate;
                }

				// Updates without a location, central ones included, extract to the root.
				if (string.IsNullOrEmpty(update.ExtractLocation)) {
					update.ExtractLocation = "\\";
				}

                string httpUrl = update.HTTPDownloadURL;

                // On a 64-bit OS only the 64-bit URL is used; if it is empty, the update is left
                // out of the list below.
                if (PlatformDetector.Is64BitOperatingSystem())
                {
                    httpUrl = update.HTTPDownloadURL64Bit;
                }

                // Updates with no URL are skipped, so the collection can be shorter than
                // updateList or empty.
                if (!string.IsNullOrEmpty(httpUrl))
                {
					StoreDownload download = new StoreDownload(update.ServerVersionNumber, update.UpdateID, update.ProductName, httpUrl, prodType, update.ExtractLocation, update.UpdateTag);
                    download.FileSize = update.FileSize;

                    downloadList.Add(download);
                }
            }

            return downloadList;
        }

        #endregion
    }
}
