/*
 * Installs CoPilot on the connected device through the WinCE Application Manager on the host.
 * RunAppManager() first checks the connection through MemoryOptions.Instance.DeviceFM and raises
 * CopilotInstallStarted. It then finds CEAppMgr.exe through the registry App Paths key and writes
 * a Setup.ini that names the cab picked by GetCabFileName. Finally it starts the manager with that
 * ini and waits, raising CopilotInstallEnded once the manager exits. LaunchInstaller is a separate
 * route that runs wceload.exe on the device for a given cab path. The installing methods log
 * failures through Common.LogMessage instead of throwing them.
 */
using System;
using Microsoft.Win32;
using System.IO;
using ELTADOR.CoPilot.FileManager;
using System.Diagnostics;

namespace ELTADOR.CoPilot.Central.Business
{
    /// <summary>
    /// Provides services for uploading CoPilot to a device by using the cab files.
    /// </summary>
    public class CopilotInstaller
    {
        /// <summary>
        /// Fixed ini path under the installer directory; _createINIFile rewrites this file on every
        /// run, and RunAppManager() passes it to the manager.
        /// </summary>
        private static string _iniFile = Path.Combine(CentralDataHelper.CentralInstallerDirPath, @"2577\Setup.ini");

        /// <summary>
        /// This class only reads this object; CopilotEnabled is true once it reports version info.
        /// </summary>
        private static CoPilotVersionInfo _copilotInstalledVersion = new CoPilotVersionInfo();

        /// <summary>
        /// Get if copilot is installed in the currently connected device.
        /// </summary>
        public static bool CopilotEnabled
        {
            get { return _copilotInstalledVersion.HasVersionInfo; }
        }

        /// <summary>
        /// Gets the name of the cab file for the device CoPilot type.
        /// </summary>
        /// <returns></returns>
        public static string GetCabFileName()
        {
            // Stays empty for a missing or unrecognised device type, and _createINIFile then
            // writes an empty CabFiles entry.
            string fileName = string.Empty;
            DeviceFileManager fm = MemoryOptions.Instance.DeviceFM;
            string deviceType = fm.DeviceType;
            

            if (!string.IsNullOrEmpty(deviceType))
            {
                if (deviceType == "PocketPC")
                {
                    // Major version below 5 picks the 2003 cab. For example, a PocketPC with major
                    // version 4 gets copilot.ppc2003.cab, and major version 5 or 6 gets
                    // copilot.wmppc.cab. Device type matching is exact and case-sensitive.
                    if (fm.MajorVersion < 5)
                    {
                        fileName = "copilot.ppc2003.cab";
                    }
                    else
                    {
                        fileName = "copilot.wmppc.cab";
                    }
                }
                else if (deviceType == "SmartPhone")
                {
                    if (fm.MajorVersion < 5)
                    {
                        fileName = "copilot.SP2003.cab";
                    }
                    else
                    {
                        fileName = "copilot.wmsp.cab";
                    }
                }
            }

            return fileName;
        }
        /// <summary>
        /// Launches the installer on the device for the specified cab file.
        /// </summary>
        /// <param name="path">The path.</param>
        public static bool LaunchInstaller(string path)
        {
            bool result = false;
            DeviceFileManager fm = MemoryOptions.Instance.DeviceFM;

            try
            {
                // The quotes keep a path containing spaces as one argument to wceload.exe. True
                // only means this call returned without an exception, not that the install
                // finished.
                fm.CreateProcess("\\windows\\wceload.exe", "\"" + path + "\"");
                result = true;
            }
            catch (Exception ex)
            {
                Common.LogMessage(ex.Message + " " + ex.StackTrace);
            }

            return result;
        }


        /// <summary>
        /// Runs the application manager located in the host machine so the install file can
        /// be launched in the device.
        /// </summary>
        public static void RunAppManager()
        {
            DeviceFileManager fm = MemoryOptions.Instance.DeviceFM;
            // With no file manager or no connection, the method does nothing and raises no event.
            if (fm != null && fm.Connected)
            {
                // Started is raised before the registry lookup, so subscribers still see it when
                // the manager is not found, and Ended then never follows.
                OnCopilotInstallStarted();
                RegistryKey rk = Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\App Paths\CEAppMgr.exe");
                string fullPath = string.Empty;

                if (rk != null)
                {
                    // The empty name reads the key's default value, which App Paths entries use
                    // for the executable's full path.
                    fullPath = rk.GetValue("") as string;
                }

                if (!string.IsNullOrEmpty(fullPath))
                {
                    try
                    {
                        // The ini must exist before launch. If _createINIFile rethrows an
                        // UnauthorizedAccessException, it lands in the catch below and the manager
                        // is not started.
                        _createINIFile();
                        RunAppManager(fullPath, _iniFile);
                    }
                    catch (Exception ex)
                    {
                        Common.LogMessage("Unable to launch the WinCE Application Manager " + ex.Message);
                    }
                }
                else
                {
                    Common.LogMessage("Could not find the WinCE Application Manager.");
                }
            }
        }

        /// <summary>
        /// Runs the application manager located in the host machine so the install file can
        /// be launched in the device.
        /// </summary>
        public static void RunAppManager(string exeFile, string iniFile)
        {
            ProcessStartInfo startInfo = new ProcessStartInfo();

            // CEAppMgr.exe does not work as non-elevated under Vista or Windows 7. Detect the
            // OS and request elevation on those OSes. We known it is Vista and later when the
            // major version is 6 or later.

            if (System.Environment.OSVersion.Version.Major >= 6)
            {
                // The "runas" verb takes effect only with UseShellExecute set to true, which is
                // done below.
                startInfo.Verb = "runas";
            }

            startInfo.FileName = exeFile;
            // A null ini gives no arguments; otherwise the path is quoted so spaces survive.
            startInfo.Arguments = (iniFile == null) ? "" : string.Format("\"{0}\"", iniFile);
            startInfo.WindowStyle = ProcessWindowStyle.Normal;
            startInfo.UseShellExecute = true;

            Process p = null;
            try
            {
                p = Process.Start(startInfo);

                if (!p.HasExited)
                {
                    // Blocks the calling thread until the user closes the Application Manager.
                    p.WaitForExit();
                }

                if (p.HasExited)
                {
                    // Reached only after the process exits. An exception while starting or waiting
                    // skips the Ended event and is only logged.
                    OnCopilotInstallEnded();
                }
            }
            catch (Exception ex)
            {
                Common.LogMessage("Error launching the WinCE Application Manager: " + ex.Message);
            }
            finally
            {
                if (p != null)
                {
                    p.Dispose();
                }
            }
        }

        private static void _createINIFile()
        {
            string installCabFile = string.Empty;


            // Removes any earlier ini so the file holds only this run's entries.
            if (File.Exists(_iniFile))
            {
                File.Delete(_iniFile);
            }
            try
            {
                using (StreamWriter sw = File.CreateText(_iniFile))
                {
                    sw.WriteLine("[CEAppManager]");
                    sw.WriteLine("Version      = 1.0");
                    sw.WriteLine("Component    = App");
                    sw.WriteLine("[App]");
                    sw.WriteLine("Description  = CoPilot V8.");

                    // Chosen at write time, so the cab matches the device connected at the moment
                    // of the call.
                    installCabFile = GetCabFileName();
                    sw.WriteLine("CabFiles     = " + installCabFile);
                }
            }
            catch (UnauthorizedAccessException)
            {
                Common.LogMessage("Unable to access the path " + _iniFile);
                throw;
            }
        }

        /// <summary>
        /// All three events are static and raised with a null sender. Cancelled fires only through
        /// OnCopilotInstallCancelled, which nothing in this class calls.
        /// </summary>
        public static event EventHandler CopilotInstallCancelled;
        public static event EventHandler CopilotInstallEnded;
        public static event EventHandler CopilotInstallStarted;

        public static void OnCopilotInstallCancelled()
        {
            EventHandler handler = CopilotInstallCancelled;
            if (handler != null)
            {
                CopilotInstallCancelled(null, EventArgs.Empty);
            }
        }
        public static void OnCopilotInstallEnded()
        {
            EventHandler handler = CopilotInstallEnded;
            if (handler != null)
            {
                CopilotInstallEnded(null, EventArgs.Empty);
            }
        }
        public static void OnCopilotInstallStarted()
        {
            EventHandler handler = CopilotInstallStarted;
            if(handler != null)
            {
                CopilotInstallStarted(null, EventArgs.Empty);
            }
        }
    }

    
}
