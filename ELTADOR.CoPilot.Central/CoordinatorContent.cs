using System;
using System.Collections.Generic;
using System.Diagnostics;
using ELTADOR.Business;
using ELTADOR.CoPilot.Central.Business;
using ELTADOR.CoPilot.Central.Business.Content;
using ELTADOR.CoPilot.FileManager;

namespace ELTADOR.CoPilot.Central
{
	/// <summary>
	/// Keeps the content views, the list of devices (one per memory that MemoryOptions finds) and
	/// the selected device, and carries deletes, reloads and uploads between them and the
	/// business layer.
	/// </summary>
	public sealed class CoordinatorContent
	{
		private static readonly CoordinatorContent _instance = new CoordinatorContent();

		private readonly object _syncLock = new object();
		private Dictionary<string, IContentControl> _contentControls = new Dictionary<string, IContentControl>();
		private DeviceContentManager[] _devices = new DeviceContentManager[0];

		private CoordinatorContent()
		{
			_loadDevices();
			MemoryOptions.Instance.StorageEvent += new EventHandler(_storageChanged);
			LocalContentManager.Instance.LocalContentDeleteEnded += new EventHandler<ContentDataEventArgs>(_contentDeleteEnded);
		}

		public static CoordinatorContent Instance
		{
			get { return _instance; }
		}

		#region Events

		/// <summary>
		/// Raised when the list of devices changes, for example when a device is connected.
		/// </summary>
		public event EventHandler<CoordinatorContentEventArgs> DeviceChanged;

		/// <summary>
		/// Raised for each content item deleted on the computer or on a device.
		/// </summary>
		public event EventHandler<ContentDataEventArgs> CoordinatorContentDeleteEnded;

		/// <summary>
		/// Raised when a downloaded CoPilot application is ready to be installed on the device.
		/// </summary>
		public event EventHandler SoftwareInstallationReady;

		#endregion

		#region Properties

		/// <summary>
		/// One content manager per available memory, in the order MemoryOptions lists them, so
		/// MemoryOptions.SelectedIndex indexes this array.
		/// </summary>
		public DeviceContentManager[] AvailableDevices
		{
			get { lock (_syncLock) { return _devices; } }
		}

		/// <summary>
		/// The device chosen in the memory list, or null.
		/// </summary>
		public DeviceContentManager SelectedDevice
		{
			get
			{
				DeviceContentManager[] devices = AvailableDevices;
				int index = MemoryOptions.Instance.SelectedIndex;
				return (index > -1 && index < devices.Length) ? devices[index] : null;
			}
		}

		#endregion

		#region Public methods

		/// <summary>
		/// Registers a content view under its content type key ("MapData", "POISet", ...).
		/// </summary>
		public void AddContentControl(IContentControl control, string key)
		{
			_contentControls[key] = control;
		}

		/// <summary>
		/// The view registered under the key, or null.
		/// </summary>
		public IContentControl GetContentControl(string key)
		{
			IContentControl control;
			_contentControls.TryGetValue(key, out control);
			return control;
		}

		public void DeleteCentralContent(List<ContentData> list, string type)
		{
			LocalContentManager.Instance.Delete(list, type);
		}

		public void DeleteCopilotContent(List<ContentData> list, string type)
		{
			DeviceContentManager device = SelectedDevice;
			if (device != null)
			{
				device.Delete(list, type);
			}
		}

		/// <summary>
		/// Re-reads the free space of the selected device and shows it in every view.
		/// </summary>
		public void RefreshAvailableMemory()
		{
			DeviceContentManager device = SelectedDevice;
			if (device != null)
			{
				device.RefreshAvailableMemory();
			}

			foreach (IContentControl control in _contentControls.Values)
			{
				control.RefreshAvailableSpace();
			}
		}

		/// <summary>
		/// Reads the selected device again; the views are filled when its population completes.
		/// Without a device the device lists are emptied at once.
		/// </summary>
		public void ReloadCopilotContent()
		{
			DeviceContentManager device = SelectedDevice;
			if (device == null)
			{
				_loadCopilotContent();
				return;
			}

			device.Clear();
			device.Populate();
		}

		/// <summary>
		/// Scans the computer's content folders again and refills the computer lists.
		/// </summary>
		public void ReloadCentralContent()
		{
			LocalContentManager.Instance.Populate();
			_loadCentralContent();
		}

		/// <summary>
		/// Uploads the selected device's GPS tracks recorded since the last successful upload.
		/// </summary>
		public void SendGPSTracks()
		{
			DeviceContentManager device = SelectedDevice;
			GPSTracksUploader uploader = Builder.Instance.TrackUploader;
			AccountManager account = Builder.Instance.AccountCoordinator;
			if (device == null || uploader == null)
			{
				return;
			}

			uploader.ExecuteSubmitTracks(device, Properties.Settings.Default.SendTracksLastSuccess,
				account.AccountId, account.FullName, account.AccountEmail);
		}

		#endregion

		#region Event consumers

		/// <summary>
		/// Content copied to the device is added to the selected device's list.
		/// </summary>
		public void ConsumeTransferEnded(object sender, ContentDataEventArgs e)
		{
			DeviceContentManager device = SelectedDevice;
			if (e == null || e.Data == null || e.Canceled || device == null)
			{
				return;
			}

			try
			{
				device.Add(e.Data);
			}
			catch (KeyNotFoundException)
			{
				// The device has not been read yet; its next population finds the item.
			}

			if (e.RefreshControls)
			{
				_loadCopilotContent();
			}
		}

		public void ConsumeDeleteEnded(object sender, ContentDataEventArgs e)
		{
			if (e != null && e.RefreshControls)
			{
				_loadCentralContent();
				_loadCopilotContent();
			}
		}

		/// <summary>
		/// A finished download adds its content to the computer lists; a CoPilot application is
		/// handed on for installation.
		/// </summary>
		public void ConsumeDownloadEnded(object sender, ContentDataEventArgs e)
		{
			if (e == null || e.Data == null)
			{
				return;
			}

			if (e.Data.ProductType == ProductType.Application || e.Data.ProductType == ProductType.Software)
			{
				EventHandler handler = SoftwareInstallationReady;
				if (handler != null)
				{
					handler(this, EventArgs.Empty);
				}
				return;
			}

			try
			{
				LocalContentManager.Instance.Add(e.Data);
			}
			catch (KeyNotFoundException)
			{
				LocalContentManager.Instance.Populate();
			}
			_loadCentralContent();
		}

		public void ConsumeRestoreEnded(object sender, EventArgs e)
		{
			ReloadCopilotContent();
		}

		#endregion

		#region Private methods

		private void _loadDevices()
		{
			MemoryOptions.Instance.LoadItems();
			if (!FootprintReader.Instance.FootprintAcquired)
			{
				FootprintReader.Instance.Initialize();
			}

			MemoryInfo[] memories = MemoryOptions.Instance.GetAvailable();
			string footprintRoot = null;
			foreach (MemoryInfo memory in memories)
			{
				string root = _root(memory);
				if ((memory.MemoryType & MemoryTypes.Device) != MemoryTypes.None && FootprintReader.Instance.FootprintAcquired
					&& FootprintReader.Instance.DataPath.StartsWith(root, StringComparison.OrdinalIgnoreCase)
					&& (footprintRoot == null || root.Length > footprintRoot.Length))
				{
					footprintRoot = root;
				}
			}

			List<DeviceContentManager> devices = new List<DeviceContentManager>();
			foreach (MemoryInfo memory in memories)
			{
				DeviceContentManager device = _createDevice(memory, footprintRoot);
				device.PopulateStarted += StatusNotifier.Instance.ConsumePopulateStarted;
				device.PopulateCompleted += StatusNotifier.Instance.ConsumePopulateCompleted;
				device.PopulateCompleted += new EventHandler(_devicePopulated);
				device.DeviceContentDeleteEnded += new EventHandler<ContentDataEventArgs>(_contentDeleteEnded);
				devices.Add(device);
			}

			lock (_syncLock)
			{
				_devices = devices.ToArray();
			}

			// Keep a valid selection: the first memory when the old index is gone.
			if (MemoryOptions.Instance.SelectedIndex >= _devices.Length)
			{
				MemoryOptions.Instance.SelectedIndex = _devices.Length > 0 ? 0 : -1;
			}
		}

		/// <summary>
		/// Device memories are rooted device paths ("\Storage Card"). The memory that holds the
		/// CoPilot footprint (the longest root its data path starts with, so a card before "\")
		/// takes its folders from the footprint, the others use their CoPilot folder.
		/// </summary>
		private static DeviceContentManager _createDevice(MemoryInfo memory, string footprintRoot)
		{
			if ((memory.MemoryType & MemoryTypes.Device) == MemoryTypes.None)
			{
				return new DeviceContentManager(memory.Name, memory.MemoryType);
			}

			string root = _root(memory);
			FootprintReader footprint = FootprintReader.Instance;
			if (root == footprintRoot)
			{
				string data = footprint.DataPath.TrimEnd('\\') + @"\";
				string app = string.IsNullOrEmpty(footprint.InstallPath) ? data : footprint.InstallPath.TrimEnd('\\') + @"\";
				string save = string.IsNullOrEmpty(footprint.ActiveSaveDir) ? data + @"save\" : footprint.ActiveSaveDir.TrimEnd('\\') + @"\";
				DeviceContentManager device = new DeviceContentManager(memory.Name, app, data, data, save, memory.MemoryType);
				// Without an active save folder, trips go to the first folder the trip list reads.
				if (string.IsNullOrEmpty(footprint.ActiveSaveDir) && device.CopilotTripDirs.Count > 0)
				{
					device = new DeviceContentManager(memory.Name, app, data, data, device.CopilotTripDirs[0].TrimEnd('\\') + @"\", memory.MemoryType);
				}
				return device;
			}

			string copilot = root.TrimEnd('\\') + @"\CoPilot\";
			return new DeviceContentManager(memory.Name, copilot, copilot, copilot, copilot + @"save\", memory.MemoryType);
		}

		private static string _root(MemoryInfo memory)
		{
			return memory.Name.StartsWith(@"\") ? memory.Name : @"\" + memory.Name;
		}

		private void _storageChanged(object sender, EventArgs e)
		{
			Trace.WriteLine(string.Format("{0}: CoordinatorContent - storage changed.", DateTime.Now.ToString()));
			// The footprint is read again with the new memory list.
			FootprintReader.Instance.Clear();
			_loadDevices();

			bool footprint = FootprintReader.Instance.FootprintAcquired;
			AccountManager account = Builder.Instance.AccountCoordinator;
			long accountId = (account != null) ? account.AccountId : -1;

			EventHandler<CoordinatorContentEventArgs> handler = DeviceChanged;
			if (handler != null)
			{
				handler(this, new CoordinatorContentEventArgs(AvailableDevices, footprint, accountId, false));
			}
		}

		private void _devicePopulated(object sender, EventArgs e)
		{
			if (sender == SelectedDevice)
			{
				_loadCopilotContent();
				foreach (IContentControl control in _contentControls.Values)
				{
					control.RefreshAvailableSpace();
				}
			}
		}

		private void _contentDeleteEnded(object sender, ContentDataEventArgs e)
		{
			EventHandler<ContentDataEventArgs> handler = CoordinatorContentDeleteEnded;
			if (handler != null)
			{
				handler(sender, e);
			}
		}

		private void _loadCentralContent()
		{
			foreach (IContentControl control in _contentControls.Values)
			{
				control.LoadCentralContent();
			}
		}

		private void _loadCopilotContent()
		{
			foreach (IContentControl control in _contentControls.Values)
			{
				control.LoadCopilotContent();
			}
		}

		#endregion
	}
}
