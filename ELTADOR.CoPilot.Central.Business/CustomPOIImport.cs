/*
 * Copies a custom point-of-interest data file, and optionally a PNG icon, into a target directory
 * on a background worker. A caller invokes an ImportCustomPOIs overload, which stores its
 * arguments in fields and starts a new BackgroundWorker. The worker validates the files, raises
 * TransferStarted, copies each file through CoordinatorTransfer.Instance under its own name and
 * records the outcome. The completion handler replaces that outcome if the work threw, then raises
 * TransferEnded, so Success and ResultMessage are final once that event fires.
 */
using System;
using System.Resources;
using System.IO;
using System.ComponentModel;
using System.Media;
using ELTADOR.Security;

namespace ELTADOR.CoPilot.Central.Business
{
    public class CustomPOIImport : IDisposable
    {
        private const String EXT_CSV = ".csv";
        private const String EXT_OV2 = ".ov2";
        private const String EXT_EZP = ".ezp";
        private const String EXT_PNG = ".png";

        public bool Success
        {
            get { return _success; }
        }
        
        public string ResultMessage
        {
            get { return _resultMessage; }
        }

        /// <summary>
        /// Accepts a name only if it is non-blank, names an existing file and ends in .csv, .ov2 or
        /// .ezp, compared ignoring case, so "poi.OV2" passes; a null name throws from Trim.
        /// </summary>
        public bool ValidateDataFile(String fileName)
        {
            bool valid = false;
            if (fileName.Trim().Length > 0 && File.Exists(fileName))
            {
                String ext = Path.GetExtension(fileName);
                if (String.Compare(ext, EXT_CSV, StringComparison.OrdinalIgnoreCase) == 0 
                    || String.Compare(ext, EXT_OV2, StringComparison.OrdinalIgnoreCase) == 0
                    || String.Compare(ext, EXT_EZP, StringComparison.OrdinalIgnoreCase) == 0)
                    valid = true;
            }
            return valid;
        }

        /// <summary>
        /// Applies the same existence checks as ValidateDataFile but accepts only .png.
        /// </summary>
        public bool ValidateImageFile(String fileName)
        {
            bool valid = false;
            if (fileName.Trim().Length > 0 && File.Exists(fileName))
            {
                String ext = Path.GetExtension(fileName);
                if (String.Compare(ext, EXT_PNG, StringComparison.OrdinalIgnoreCase) == 0)
                    valid = true;
            }
            return valid;
        }

        /// <summary>
        /// Imports the data file together with an icon; neither file is checked here, only on the
        /// worker thread.
        /// </summary>
        public void ImportCustomPOIs(String dataFileName, String imageFileName, String activeSaveDir)
        {
            _importCustomPOIs(dataFileName, imageFileName, activeSaveDir, true);
        }

        /// <summary>
        /// The empty image name is never validated because includeImage is passed as false.
        /// </summary>
        public void ImportCustomPOIs(String dataFileName, String globalSaveDir)
        {
            _importCustomPOIs(dataFileName, String.Empty, globalSaveDir, false);
        }

        private void _importCustomPOIs(String dataFileName, String imageFileName, String globalSaveDir, Boolean includeImage)
        {
            // A call made while an import is still running returns without changing Success or
            // ResultMessage.
            if (_bgWorkerPOITransfer != null && _bgWorkerPOITransfer.IsBusy)
            {
                return;
            }

            // Clears the previous outcome so that a failed run cannot report a stale success.
            _success = false;
            _resultMessage = String.Empty;
            _dataFileName = dataFileName;
            _imageFileName = imageFileName;
            _includeImage = includeImage;
            _globalSaveDir = globalSaveDir;
            _bgWorkerPOITransfer = new BackgroundWorker();
            _bgWorkerPOITransfer.WorkerReportsProgress = true;
            _bgWorkerPOITransfer.WorkerSupportsCancellation = true;
            _bgWorkerPOITransfer.DoWork += new DoWorkEventHandler(_bgWorkerPOITransfer_DoWork);
            _bgWorkerPOITransfer.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_bgWorkerPOITransfer_RunWorkerCompleted);
            _bgWorkerPOITransfer.RunWorkerAsync();
        }

        private void _setSuccess(Boolean success, String message)
        {
            _success = success;
            _resultMessage = message;
        }

        void _bgWorkerPOITransfer_DoWork(object sender, DoWorkEventArgs e)
        {
            // Thread.Name can be set only once, so the worker thread is named only while it is
            // still unnamed.
            if (System.Threading.Thread.CurrentThread.Name == null)
                System.Threading.Thread.CurrentThread.Name = "Custom POI Process";

            // A validation failure records its message and returns before TransferStarted is
            // raised, but RunWorkerCompleted still runs and raises TransferEnded.
            if (!ValidateDataFile(_dataFileName))
            {
                _setSuccess(false, GlobalResources.CustomPOIImport_Msg_Unsuccessful + " " + GlobalResources.CustomPOIImport_Err_Invalid_Data);
                return;
            }
            if (_includeImage && !ValidateImageFile(_imageFileName))
            {
                _setSuccess(false, GlobalResources.CustomPOIImport_Msg_Unsuccessful + " " + GlobalResources.CustomPOIImport_Err_Invalid_Image);
                return;
            }

            OnTransferStarted(new EventArgs());

            FileInfo dataFile = new FileInfo(_dataFileName);
            // The destination keeps the source file name, so importing "poi.csv" into a save
            // directory writes "poi.csv" there.
            CoordinatorTransfer.Instance.CopyContent(dataFile, Path.Combine(_globalSaveDir, dataFile.Name), dataFile.Length, null);

            if (_includeImage)
            {
                FileInfo iconFile = new FileInfo(_imageFileName);
                CoordinatorTransfer.Instance.CopyContent(iconFile, Path.Combine(_globalSaveDir, iconFile.Name), iconFile.Length, null);
            }

            // Success is recorded only after every copy returns; if a copy throws, _success stays
            // false from the reset and the completion handler supplies the message.
            _setSuccess(true, GlobalResources.CustomPOIImport_Msg_Complete);
            _bgWorkerPOITransfer.Dispose();
        }

        void _bgWorkerPOITransfer_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // An exception from DoWork surfaces here; its message is appended to the unsuccessful
            // text and logged.
            if (e.Error != null)
            {
                _setSuccess(false, GlobalResources.CustomPOIImport_Msg_Unsuccessful + " " + e.Error.Message);
                Common.LogMessage(e.Error.Message);                 
            }
            OnTransferEnded(e);
        }

        #region Events

        /// <summary>
        /// Raised on the worker thread once both files pass validation, just before copying begins.
        /// </summary>
        public event EventHandler TransferStarted;
        /// <summary>
        /// Raised from the completion handler after every run, whether it succeeded, failed
        /// validation or threw.
        /// </summary>
        public event EventHandler TransferEnded;

        private void OnTransferStarted(EventArgs e)
        {
            if (TransferStarted != null)
                TransferStarted(this, e);
        }

        private void OnTransferEnded(EventArgs e)
        {
            if (TransferEnded != null)
                TransferEnded(this, e);
        }

        #endregion

        #region Implementation of IDisposable

        /// <summary>
        /// Dispose of this instance
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases the current worker and clears the field, so a later import creates a new one.
        /// </summary>
        protected virtual void Dispose(Boolean managed)
        {
            if (managed)
            {
                if (_bgWorkerPOITransfer != null)
                {
                    _bgWorkerPOITransfer.Dispose();
                    _bgWorkerPOITransfer = null;
                }
            }
        }

        #endregion

        /// <summary>
        /// Holds the worker of the latest import; its IsBusy state blocks overlapping imports.
        /// </summary>
        private BackgroundWorker _bgWorkerPOITransfer;
        private Boolean _success;
        private String _resultMessage = String.Empty;
        private String _dataFileName = String.Empty;
        private String _imageFileName = String.Empty;
        private String _globalSaveDir = String.Empty;
        private Boolean _includeImage;
    }
}
