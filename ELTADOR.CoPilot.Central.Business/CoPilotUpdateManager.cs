/*
 * Finds downloadable updates for the application and its content through the shared store service,
 * and reports results through UpdatesQueryStarted and UpdatesQueryEnded. CheckForNewerVersion is a
 * blocking check for one product. GetAvailableContent starts an asynchronous query whose answer
 * arrives in _getUpdatesCompleted, which the constructor attaches to Common.StoreService. That
 * handler turns the service rows into a StoreDownloadCollection, appends partial "LMK" map sets,
 * and keeps the result in _updatesCollection for UpdatesDownloaded to mark. _includePrevious
 * carries the showPrevious choice from the request to the handler.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Text;
using System.Xml.Serialization;

using ELTADOR.CoPilot.Central.Business.ELTADORStore;
using ELTADOR.Business;
using ELTADOR.Utilities;
using ELTADOR.Utilities.Application;
using ELTADOR.CoPilot.Central.Business;

namespace ELTADOR.CoPilot.Central.Business
{
  internal class CoPilotUpdateManager : IDisposable
	{
		/// <summary>
		/// Last list stored by the completion handler, or null when content is disabled or nothing
		/// was built.
		/// </summary>
		private StoreDownloadCollection _updatesCollection = null;
		private bool _includePrevious = false;

		public CoPilotUpdateManager()
		{
			Common.StoreService.GetApplicationUpdatesByPlatformCompleted +=
				new GetApplicationUpdatesByPlatformCompletedEventHandler(_getUpdatesCompleted);
		}

		/// <summary>
		/// Returns null when offline or when the service reports no update. When an update exists
		/// but the URL for this OS bitness is empty, it returns an empty collection instead.
		/// </summary>
		public static StoreDownloadCollection CheckForNewerVersion(ELTADOR.CoPilot.Central.Business.ELTADORStore.ProductType productType, string version)
		{
			if (InternetConnection.Instance.ConnectedToInternet())
			{
				Update updateInfo = Common.StoreService.IsNewVersionAvailable(productType, version);

				if (updateInfo.UpdateAvailable)
				{
					StoreDownloadCollection updates = new StoreDownloadCollection();
					StoreDownload presetDownload = new StoreDownload();
					presetDownload.UpdateID = updateInfo.UpdateID;
					presetDownload.Version = new VersionType(updateInfo.ServerVersionNumber);
					presetDownload.TargetDirectory = presetDownload.RawTargetDirectory = updateInfo.ExtractLocation;
					presetDownload.FileSize = updateInfo.FileSize;

          if (PlatformDetector.Is64BitOperatingSystem())
            presetDownload.HttpDownloadUrl = updateInfo.HTTPDownloadURL64Bit;
          else
            presetDownload.HttpDownloadUrl = updateInfo.HTTPDownloadURL;

						if (!string.IsNullOrEmpty(presetDownload.HttpDownloadUrl))
							updates.Add(presetDownload);

					return updates;
				}
			}

			return null;
		}

		public void GetAvailableContent(bool enabled, long accountId, bool showPrevious)
		{
			using (DisposableTimer timer = new DisposableTimer("Get Available Content"))
			{
				// Listeners get UpdatesQueryStarted first. The disabled branch ends at once with a
				// null collection, while the enabled branch ends inside _getAvailable or later in
				// _getUpdatesCompleted.
				OnUpdatesQueryStarted();
				// Stored before the call because _getUpdatesCompleted runs later and reads it to
				// decide whether previously downloaded rows are filtered out.
				_includePrevious = showPrevious;

				try
				{
					if (enabled)
					{
            string platform = FootprintReader.Instance.Platform;
						_getAvailable(accountId, platform);
					}
					else
					{
						_updatesCollection = null;
						OnUpdatesQueryEnded(null);
					}
				}
				catch (Exception ex)
				{
					Common.LogMessage(ex.ToString());
					throw;
				}
			}
		}

		/// <summary>
		/// Marks each held download whose ProductId is in prodIds as previously downloaded and
		/// returns their UpdateIDs joined by spaces, skipping -1; IDs 12 and 40 give "12 40".
		/// UpdatesQueryEnded is raised again only when at least one ID was collected.
		/// </summary>
		public string UpdatesDownloaded(IList<string> prodIds)
		{
			StringBuilder sb = new StringBuilder();

			if (_updatesCollection != null)
			{
        foreach (StoreDownload download in _updatesCollection)
        {
          if (prodIds.Contains(download.ProductId))
            {
              download.PreviouslyDownloaded = true;

              if (download.UpdateID != -1)
              	sb.Append(download.UpdateID + " ");
            }
        }
			}

			string updateIds = sb.ToString().TrimEnd();

			if (updateIds.Length > 0)
				OnUpdatesQueryEnded(_updatesCollection);

			return updateIds;
		}


		private void _getAvailable(long accountId, string platform)
		{
			try
			{
				if (InternetConnection.Instance.ConnectedToInternet())
				{
					// An accountId of -1 skips the service call and ends the query at once with
					// null, as being offline does.
					if (accountId != -1)
					{
						// The decrypted setting must read as a bool for bool.Parse; otherwise the
						// FormatException is caught below and logged, and no UpdatesQueryEnded is
						// raised.
						string evcpy = Common.DecryptAppConfigSetting(ELTADOR.CoPilot.Central.Business.Properties.Settings.Default.EVCPY);
						string pName = _updatePlatformName(platform);

						Guid id = Guid.NewGuid();
					    Trace.WriteLine(string.Format("{0}: Make asynch call for Updates List.", DateTime.Now.ToString()));
						// Returns before the result exists; the service later raises
						// GetApplicationUpdatesByPlatformCompleted, handled by
						// _getUpdatesCompleted.
						Common.StoreService.GetApplicationUpdatesByPlatformAsync(accountId, bool.Parse(evcpy), pName, id);
					}
					else
						OnUpdatesQueryEnded(null);
				}
				else
					OnUpdatesQueryEnded(null);
			}
			catch (Exception ex)
			{
				Common.LogMessage(ex.ToString());
			}
		}
		
		/// <summary>
		/// Cancelled calls without an error, and successful calls with a null array, return without
		/// raising UpdatesQueryEnded. An error is logged and ends the query with null.
		/// </summary>
		private void _getUpdatesCompleted(object sender, GetApplicationUpdatesByPlatformCompletedEventArgs e)
		{
     Trace.WriteLine(string.Format("{0}: Updates List async completed.", DateTime.Now.ToString()));

			if (!e.Cancelled && e.Error == null)
			{
				ApplicationUpdate[] updates = e.Result;
				StoreDownloadCollection list = null;
				if (updates != null)
				{
					try
					{
						// Rows are copied into an untyped DataTable so a DataView filter can drop
						// previously downloaded entries before the rows are deserialized into
						// downloads.
						DataTable updatesTable = new DataTable();
						updatesTable.Columns.Add("update_id");
						updatesTable.Columns.Add("product_id");
						updatesTable.Columns.Add("product_category");
						updatesTable.Columns.Add("product_type_id");
						updatesTable.Columns.Add("http_download_url");
						updatesTable.Columns.Add("version_xml");
						updatesTable.Columns.Add("previously_downloaded");
						updatesTable.Columns.Add("update_tag");

						foreach (ApplicationUpdate update in updates)
						{
							DataRow newRow = updatesTable.NewRow();
							newRow["update_id"] = update.UpdateID;
							newRow["product_id"] = update.ProductID;
							newRow["product_category"] = update.ProductType;
							newRow["product_type_id"] = update.ProductTypeID;
							newRow["http_download_url"] = update.HTTPDownloadURL;
							newRow["version_xml"] = update.VersionXML;
							newRow["previously_downloaded"] = update.PreviouslyDownloaded;
							updatesTable.Rows.Add(newRow);
						}

						DataView dv = updatesTable.DefaultView;
						// With showPrevious false only rows matching PREVIOUSLY_DOWNLOADED = 0
						// stay; with true every row is kept, and an empty view leaves list null.
						if (!_includePrevious)
							dv.RowFilter = "PREVIOUSLY_DOWNLOADED = 0";
						if (dv.Count > 0)
							list = (StoreDownloadCollection)Deserializer.XmlDeserialize(dv.ToTable(), false);
					}
					catch (Exception ex)
					{
						Common.LogErrorMessage(ex);
					}

					// Runs even when building the list failed above, so a null list can still come
					// back holding only the landmark downloads.
					list = _addMissingLandmarks(list);
					_updatesCollection = list;

					if (list != null)
						list.Sort();

					OnUpdatesQueryEnded(list);
				}
			}
			else if (e.Error != null)
			{
				Common.LogErrorMessage(e.Error);
				OnUpdatesQueryEnded(null);
			}
		}

		/// <summary>
		/// Appends the partial landmark downloads to updatesList and creates a new collection when
		/// updatesList is null. It returns null only when both lists are null.
		/// </summary>
		private StoreDownloadCollection _addMissingLandmarks(StoreDownloadCollection updatesList)
		{
			StoreDownloadCollection missingUpdates = _getMissingLandmarksCollection();

			if (updatesList == null)
			{
				if (missingUpdates != null)
				{
					updatesList = new StoreDownloadCollection();

					foreach (StoreDownload update in missingUpdates)
					{
						updatesList.Add(update);
					}
				}
			}
			else
			{
				if (missingUpdates != null)
				{
					foreach (StoreDownload update in missingUpdates)
					{
						updatesList.Add(update);
					}
				}
			}

			return updatesList;
		}

		private StoreDownloadCollection _getMissingLandmarksCollection()
		{
			ReadOnlyCollection<CoPilotMapSet> landmarkList = FootprintReader.Instance.GetPartialMapSets("LMK");
			return DownloadableContent.GetDownloadCollection(landmarkList);
		}

		#region Update Manager Events

		public event EventHandler UpdatesQueryStarted;
		public event EventHandler<UpdateCollectionEventArgs> UpdatesQueryEnded;

		protected void OnUpdatesQueryStarted()
		{
			EventHandler handler = UpdatesQueryStarted;

			if (handler != null)
				handler(this, EventArgs.Empty);
		}

	  /// <summary>
	  /// Handlers receive null as sender, not this manager, and a null updates value when nothing
	  /// is available.
	  /// </summary>
	  protected void OnUpdatesQueryEnded(StoreDownloadCollection updates)
		{
			EventHandler<UpdateCollectionEventArgs> handler = UpdatesQueryEnded;

			if (handler != null)
			{
				UpdateCollectionEventArgs args = new UpdateCollectionEventArgs(updates);

				handler(null, args);
			}
		}

		#endregion

		/// <summary>
		/// Maps the footprint platform name to the store's name. " PocketPC " is trimmed and
		/// lower-cased to "pocketpc", then becomes "wm-pro"; names with no matching case are
		/// returned lower-cased.
		/// </summary>
		private string _updatePlatformName(string platform)
		{
			string pName = platform.Trim().ToLower();
			switch (pName)
			{
				case "smartphone":
					pName = "wm-std";
					break;
				case "pocketpc":
					pName = "wm-pro";
					break;
				case "symbian s60":
					pName = _getSymbianPlatform(pName);
					break;
				case "symbian uiq":
					pName = _getSymbianPlatform(pName);
					break;
			}

			return pName;
		}

		/// <summary>
		/// Receives the lower-cased, trimmed name, which the "s60" and "uiq" checks match.
		/// </summary>
		private string _getSymbianPlatform(string platform)
		{
			string result = platform;
			bool touchDevice = FootprintReader.Instance.TouchScreen;
			
			// "symbian s60" on a touch device gives "s60-ts", otherwise "s60-sf"; UIQ follows the
			// same pattern.
			if (platform.Contains("s60"))
			{
				result = (touchDevice) ? "s60-ts" : "s60-sf";
      } 
			else if (platform.Contains("uiq"))
			{
				result = (touchDevice) ? "uiq-ts" : "uiq-sf";
			}

			return result;
		}

	  #region IDisposable

	  public void Dispose()
	  {
      GC.SuppressFinalize(this);
	  }

	  #endregion
	}
}
