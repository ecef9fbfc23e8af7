/*
 * Uploads the new GPS tracks from a device to the web store service as a single zip, working on a
 * background thread. ExecuteSubmitTracks clears the local track list, selects the device tracks
 * newer than the last send time, stores the account details and the zip path, and then starts a
 * BackgroundWorker. bw_DoWork copies each selected track into the local tracks folder, zips the
 * local track collection and sends the bytes with a text summary. The zip is deleted afterwards
 * whether or not the upload worked. Start, progress and end are raised as events, and the end
 * event carries the worker's boolean Result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.IO;

using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using ELTADOR.CoPilot.Central.Business.Content;
using ELTADOR.Net;
using ELTADOR.Utilities;
using ELTADOR.CoPilot.FileManager;
using ELTADOR.CoPilot.Central.Business.ELTADORStore;

namespace ELTADOR.CoPilot.Central.Business
{
	/// <summary>
	/// Collect the new GPS tracks from the device, zip them and submit them
	/// together with account and device information.
	/// </summary>
	public class GPSTracksUploader : IDisposable
	{
		#region Constructors

		/// <summary>
		/// These version and device strings are read once here and reused for every submission made
		/// by this instance.
		/// </summary>
		public GPSTracksUploader()
		{
			_centralVersion = Application.ProductVersion;
			_copilotVersion = FootprintReader.Instance.AppVersion;
			_dataVersion = FootprintReader.Instance.ActiveDataVersion;
			_deviceType = FootprintReader.Instance.DeviceName + " - " + FootprintReader.Instance.OSName + " (" + FootprintReader.Instance.Platform + ")";
		}

		#endregion

		#region Private Data Members

		private const string GPS_ZIP_FILE = "GPSTrackFiles";
		private ReadOnlyCollection<GPSTrackContentData> _contentData = null;
		private string _customerName = String.Empty;
		private string _customerEmail = String.Empty;
		private string _customerAccountID = String.Empty;
		private string _zipFilePath = String.Empty;
		private string _centralVersion = String.Empty;
		private string _dataVersion = String.Empty;
		private string _copilotVersion = String.Empty;
		private string _deviceType = String.Empty;
		private BackgroundWorker _bgWorker = null;

		// members for status/progress-keeping
		private float _totalSteps;
		private float _currentStep;

		#endregion

		#region Private Methods

		private void _setAccountInfo(long accountId, string fullName, string email)
		{
			_customerName = fullName;
			_customerEmail = email;
			_customerAccountID = accountId.ToString();
		}

		/// <summary>
		/// Every local GPS track entry is removed first, even when no device track qualifies. A
		/// null dcm gives an empty list.
		/// </summary>
		private ReadOnlyCollection<GPSTrackContentData> _getTracksToUpload(DateTime lastSendTime, DeviceContentManager dcm)
		{
			List<ContentData> deleteThese = new List<ContentData>(LocalContentManager.Instance.GPSTraxCollection);
			LocalContentManager.Instance.Delete(deleteThese, "GPSTrack");

			List<GPSTrackContentData> tracksToSend = new List<GPSTrackContentData>();
			if (dcm != null)
			{
				foreach (GPSTrackContentData gcd in dcm.GPSTracksCollection)
				{
					// A track must be strictly newer than lastSendTime and non-empty, so a track
					// created exactly at lastSendTime is skipped.
					if (gcd.CreatedOn > lastSendTime && gcd.Size > 0)
					{
						tracksToSend.Add(gcd);
					}
				}//foreach GPSTrackContentData
			}

			return tracksToSend.AsReadOnly();
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Returns without raising any event when a previous run is still busy or no track
		/// qualifies, so callers get no UploadEnded in those cases.
		/// </summary>
		public void ExecuteSubmitTracks(DeviceContentManager dcm, DateTime lastSendTime, long accountId, string fullName, string email)
		{
			if (_bgWorker != null && _bgWorker.IsBusy)
				return;

			_contentData = _getTracksToUpload(lastSendTime, dcm);

			if (_contentData.Count == 0)
			{
				return;
			}

			_bgWorker = new BackgroundWorker();
			_setAccountInfo(accountId, fullName, email);

			_zipFilePath = FileSystemHelper.AddLastSlash(CentralDataHelper.CentralGPSTracksDir) + GPS_ZIP_FILE + DateTime.Now.ToString("MMddyyyyhhmmssff") + ".zip";

			_currentStep = 0.0f;
			// The three extra steps are the step at the start of _processTracks, the one before
			// submitting and the one after it. With 2 tracks the total is 5, and the five
			// increments report 20, 40, 60, 80 and 100 percent.
			_totalSteps = (float)_contentData.Count + 3;

			_bgWorker.WorkerReportsProgress = true;
			_bgWorker.WorkerSupportsCancellation = true;
			_bgWorker.DoWork += new DoWorkEventHandler(bw_DoWork);
			_bgWorker.ProgressChanged += new ProgressChangedEventHandler(bw_ProgressChanged);
			_bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bw_Completed);
			_bgWorker.RunWorkerAsync();
		}

		# region BackgroundWorker

		private void bw_DoWork(object sender, DoWorkEventArgs e)
		{
			try
			{
				e.Result = false;

				// A null address or one of the listed addresses ends the run with Result false and
				// no UploadStarted. UploadEnded still follows through bw_Completed.
				if (_customerEmail == null ||
					_customerEmail == "oem1@partner-a.example" ||
					_customerEmail == "staff@maker.example" ||
					_customerEmail == "oem2@maker.example" ||
					_customerEmail == "oem3@maker.example")
				{
					//Hardware Partners don't get to upload
					return;
				}

				OnUploadStarted(e);
				e.Result = _processTracks();
			}
			catch (Exception ex)
			{
				// Exceptions are logged and swallowed here, so bw_Completed normally sees no Error
				// and Result stays false.
				Common.LogMessage(ex.Message + " " + ex.StackTrace);
			}
			finally
			{
				if (File.Exists(_zipFilePath))
				{
					FileSystemHelper.DeleteFile(_zipFilePath);
				}
			}
		}

		private void bw_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			int percentInt = e.ProgressPercentage;
			object state = e.UserState;

			// UI uses common ProgressEventArgs
			ProgressEventArgs pe = new ProgressEventArgs(GlobalResources.SubmitTracks_Msg_Sending, "", percentInt);
			OnProgress(pe);
		}

		private void bw_Completed(object sender, RunWorkerCompletedEventArgs e)
		{
			if (e.Error != null)
			{
				Common.LogMessage(e.Error.Source + " " + e.Error.Message + " " + e.Error.StackTrace);
			}

			OnUploadEnded(e);
		}

		#endregion

		private void _copyNewFiles()
		{
			string dstPath;
			FileInfo dstFileInfo;

			foreach (GPSTrackContentData gcd in _contentData)
			{
				_incrementCurrentStep();

				dstPath = Path.Combine(CentralDataHelper.CentralGPSTracksDir, gcd.Name);
				dstFileInfo = new FileInfo(dstPath);
				CoordinatorTransfer.Instance.CopyContentFrom(gcd, dstFileInfo, _bgWorker);
				// The copied file is registered locally, and _zipFiles then reads from that local
				// collection.
				LocalContentManager.Instance.AddGPSTrack(dstFileInfo);
			}
		}

		private bool _processTracks()
		{
			_incrementCurrentStep();
			_copyNewFiles();

			// The zip is built from the whole local track collection rather than from
			// _contentData.
			_zipFiles(LocalContentManager.Instance.GPSTraxCollection);

			_incrementCurrentStep();
			bool success = _submitTracks();

			_incrementCurrentStep();

			return success;
		}

		private void _zipFiles(List<ContentData> tracks)
		{
			if (File.Exists(_zipFilePath))
			{
				FileSystemHelper.DeleteFile(_zipFilePath);
			}

			//Delete any old zip files that match ours
			FileSystemHelper.DeleteFile(CentralDataHelper.CentralGPSTracksDir, GPS_ZIP_FILE + "*.zip");
			
			ZipFile gpsTrackZip = ZipFile.Create(_zipFilePath);
			// Entry names are stored relative to the tracks folder instead of as full paths.
			ZipNameTransform trans = new ZipNameTransform(CentralDataHelper.CentralGPSTracksDir);
			gpsTrackZip.NameTransform = trans;
			gpsTrackZip.BeginUpdate();

			// The foreach cast requires every entry to be a GPSTrackContentData. Any other type
			// throws InvalidCastException, which bw_DoWork catches and logs.
			foreach (GPSTrackContentData gcd in tracks)
			{
				gpsTrackZip.Add(gcd.Path);
			}//foreach gps track

			gpsTrackZip.CommitUpdate();
			gpsTrackZip.Close();
		}

		private int _getPercentComplete()
		{
			return (int)((_currentStep / _totalSteps) * 100.0f);
		}

		private void _incrementCurrentStep()
		{
			++_currentStep;
			// ReportProgress needs _bgWorker with WorkerReportsProgress set, so these steps must
			// only run from bw_DoWork.
			_bgWorker.ReportProgress(_getPercentComplete());
		}

		private bool _submitTracks()
		{
			bool success = false;

			try
			{
				string bodyTmpl = "Date submitted: {0}<br>Name: {1}<br>E-Mail: {2}<br>Account ID: {3}<br>Device Info: {4}<br>CoPilot Version: {5}<br>Central Version: {6}<br>Data Version: {7}";
				// The summary of submitter, account, device and versions is sent as the body text,
				// with lines separated by <br> tags.
				string body = String.Format(bodyTmpl, new object[] { DateTime.Now.ToString(), _customerName, _customerEmail, _customerAccountID, _deviceType, _copilotVersion, _centralVersion, _dataVersion });
                ELTADORWebStoreService webService = new ELTADORWebStoreService();
				FileStream fileStrm = new FileStream(_zipFilePath, FileMode.Open, FileAccess.Read);
				byte[] buffer = new byte[fileStrm.Length]; //file's length = length of buffer
				// Any failure while opening, reading or sending the zip is logged by the catch
				// below, and the method then returns false.
				fileStrm.Read(buffer, 0, Convert.ToInt32(fileStrm.Length));
				fileStrm.Close();
				webService.SubmitGPSTracks(buffer, Path.GetFileName(_zipFilePath), body);
				success = true;
			}
			catch (Exception ex)
			{
				Common.LogMessage(ex.Message + " " + ex.StackTrace);
			}

			return success;
		}

		#endregion

		#region Events
		public event EventHandler<ProgressEventArgs> UploadProgress;
		public event EventHandler UploadStarted;
		public event EventHandler UploadEnded;

		private void OnUploadStarted(EventArgs e)
		{
			EventHandler handler = UploadStarted;
			if (handler != null)
			{
				handler(null, e);
			}
		}

		private void OnUploadEnded(EventArgs e)
		{
			EventHandler handler = UploadEnded;
			if (handler != null)
			{
				// At runtime e is the worker's RunWorkerCompletedEventArgs, so a subscriber can
				// cast it to read Result.
				handler(this, e);
			}
		}

		private void OnProgress(ProgressEventArgs e)
		{
			EventHandler<ProgressEventArgs> handler = UploadProgress;
			if (handler != null)
			{
				handler(null, e);
			}
		}

		#endregion

		#region IDisposable Members

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool managed)
		{
			// Cleanup
			if (managed)
			{
				// Because the field is set to null, a later call to ExecuteSubmitTracks creates a
				// fresh worker.
				if (_bgWorker != null)
				{
					_bgWorker.Dispose();
					_bgWorker = null;
				}
			}
		}

		#endregion
	}
}
