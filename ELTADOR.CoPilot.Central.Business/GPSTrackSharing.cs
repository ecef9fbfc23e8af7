using System;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.IO;

using ELTADOR.Utilities;
using ELTADOR.CoPilot.Kml;
using ELTADOR.CoPilot.FileManager;
using ELTADOR.CoPilot.Central.Business.Content;
using System.Globalization;
using System.Diagnostics;
using System.Drawing;

namespace ELTADOR.CoPilot.Central.Business
{
	/// <summary>
	/// Convert various CoPilot 5+ GPS track formats to KML format.
	/// </summary>
	public class GPSTrackSharing : IDisposable
	{
		#region Constructors

		/// <summary>
		/// By default every point is kept, and a gap of 4 hours or more starts a new segment.
		/// </summary>
		public GPSTrackSharing() :
			this(1 /*interval=every point*/, TimeSpan.FromHours(4))
		{
		}

		/// <summary>
		/// Alpha 160 of 255 makes the start and end icons partly transparent.
		/// </summary>
		private readonly Color STARTPOINTCOLOR = Color.FromArgb(160, 0, 255, 0);
		private readonly Color ENDPOINTCOLOR = Color.FromArgb(160, 255, 100, 0);
		private readonly double LINEWIDTH = 3.0;

		/// <summary>
		/// A pointInterval of 0 makes the modulo throw for the first parsed point, so every track
		/// fails and the result is false.
		/// </summary>
		public GPSTrackSharing(int pointInterval, TimeSpan trkSepTimeSpan)
		{
			_pointInterval = pointInterval;
			TrackSeperationTimeSpan = trkSepTimeSpan;
		}
		#endregion

		public const string KML_EXT = ".kml";

		public TimeSpan TrackSeperationTimeSpan { get; set; }

		#region Private Members

		private int _pointInterval;
		private string _outputDirectory;
		private BackgroundWorker _bgWorker;

		#endregion

		#region Private Methods

		/// <summary>
		/// Empty or whitespace input falls back to My Documents. The trailing slash is required
		/// because output names are appended directly.
		/// </summary>
		private string _setupOutDir(string directory)
		{
			if (String.IsNullOrEmpty(directory) || directory.Trim() == String.Empty)
			{
				// use "My Docs"
				directory = Common.MyDocumentsFolder;
			}

			directory = FileSystemHelper.AddLastSlash(directory);

			if (!Directory.Exists(directory))
			{
				Directory.CreateDirectory(directory);
			}

			return directory;
		}

		/// <summary>
		/// Parse the CoPilot 6 GPS track format, which uses the same format as
		/// NMEA messages, but does not include the real start so it is not a true 
		/// NMEA message.  A real exned mesasge differs in the data and starts with the '$'.
		/// </summary>
		/// <returns>true if latitude, longitude, and time stamp valid; else false</returns>
		static bool _parseGPSNMEAString(string nmeaRMCstr, out double lat, out double lon, out DateTime fixTime)
		{
			bool success = false;
			lat = lon = 0;
			fixTime = DateTime.MinValue; // the epoch
			
			// NUL characters are stripped before splitting so they cannot end up inside the field
			// values.
			nmeaRMCstr = nmeaRMCstr.Replace("\0", ""); //some nmea rmc strings have strange characters

			string[] fields = nmeaRMCstr.Split( new char[] { ',' } );
			// Field layout: 1 is the time, 2 the status, 3 and 4 the latitude and hemisphere, 5
			// and 6 the longitude and hemisphere, and 9 the date.
			if (fields.Length >= 13 && fields[0] == "$GPRMC") //$GPRMC only; CoPilot doesn't use anything else. Minimum 13 fields in "RMC".
			{
				if ((fields[2] == "A" || fields[2] == "D"))  // A=active, V=invalid, D=differential fix GPS
				{
					if (CoordUtil.ConvertNMEAToKML(fields[3], fields[4], ref lat) && //lat
						CoordUtil.ConvertNMEAToKML(fields[5], fields[6], ref lon)) //lon
					{
						string time = fields[1]; //HHmmss.fff
						if (time.Contains(".")) //remove fractions of a second, we don't need to be that precise.
						{
							time = time.Substring(0, time.LastIndexOf("."));
						}
						// Prefixes one zero to the raw field, fraction included. For example,
						// "93015.5" becomes "093015.5".
						if(time.Length < 6) //for some reason HH is sometimes missing. HHmmss
						{
							time = "0" + fields[1];
						}
						// Restores a dropped leading zero. For example, "10524" becomes "010524".
						string date = fields[9].PadLeft(6, '0'); // ddmmyy
						try
						{
							// Read as UTC. Without AdjustToUniversal, the returned value is
							// already converted to local time.
							fixTime = DateTime.ParseExact(time + " " + date, "HHmmss.FFF ddMMyy", CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal);
							success = true;
						}
						catch (FormatException fe)
						{
							Trace.WriteLine(String.Format(CultureInfo.InvariantCulture, "{0}: GPSTrackSharing.parseGPSNMEAString() Failed to parse GPS datetime: " + time + " " + date + ". " + fe.Message, DateTime.Now.ToString()));
							// leave values defaulted
						}
					} // ok, we have coords -->
				}
			}
			return success;
		}

		private static KmlPlacemark _setupPointPlacemark(KmlColor color)
		{
			KmlPoint pt = new KmlPoint();
			pt.Coordinates = new KmlCoordinates();

			KmlStyle style = new KmlStyle();
			style.StyleTypes.Add(new KmlIconStyle(color));

			return new KmlPlacemark(pt, style);
		}

		/// <summary>
		/// Only random yields a varying colour; any other mode gives red.
		/// </summary>
		private KmlPlacemark _setupLineStringPlacemark(KmlColorMode colorMode)
		{
			KmlCoordinates kmlCoords = new KmlCoordinates();
			KmlLineString line = new KmlLineString();
			line.Coordinates = kmlCoords;
			KmlStyle style = new KmlStyle();

			if (colorMode == KmlColorMode.random)
			{
				style.StyleTypes.Add(new KmlLineStyle(LINEWIDTH, new KmlColor(colorMode)));
			}
			else
			{
				style.StyleTypes.Add(new KmlLineStyle(LINEWIDTH, new KmlColor(Color.Red)));
			}
			return new KmlPlacemark(line, style);
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// The directory is resolved and created before the busy check, so a call made while busy
		/// still creates it.
		/// </summary>
		public void GPSTrackToKml(ReadOnlyCollection<ContentData> tracks, string directory)
		{
			directory = _setupOutDir(directory);

			if (_bgWorker != null && _bgWorker.IsBusy)
				return;

			_bgWorker = new BackgroundWorker();
			_bgWorker.WorkerReportsProgress = true;
			_bgWorker.WorkerSupportsCancellation = true;
			_bgWorker.DoWork += new DoWorkEventHandler(bw_DoWork);
			_bgWorker.ProgressChanged += new ProgressChangedEventHandler(bw_ProgressChanged);
			_bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bw_Completed);
			_bgWorker.RunWorkerAsync(new object[] { tracks, directory });
		}

		#region BackgroundWorker

		private void bw_DoWork(object sender, DoWorkEventArgs e)
		{
			e.Result = false;
			object[] args;
			// A bad argument throws, and the error reaches bw_Completed as e.Error, which raises
			// the failure event.
			if (((args = e.Argument as object[]) == null) || args.Length < 2)
			{
				throw new Exception("GPSTrackSharing.bw_DoWork called with incorrect arguments");
			}

			ReadOnlyCollection<ContentData> tracks = args[0] as ReadOnlyCollection<ContentData>;

			if (tracks == null || tracks.Count == 0)
			{
				throw new Exception("No track data provided to GPSTrackSharing.bw_DoWork");
			}

			_outputDirectory = args[1].ToString();

			OnConversionStarted(e);

			int fileCounter = 0; // number of files written
			float numberOfFiles = tracks.Count;
			float currentFile = 0;


			foreach (ContentData tcd in tracks)
			{
				currentFile++;
				// Progress is reported before each track is processed. For example, the first of 4
				// tracks reports 25.
				_bgWorker.ReportProgress(_getPercentComplete(currentFile, numberOfFiles), GlobalResources.GPSTrackSharing_Track_To_Kml);
				try
				{
					//Read the track file
					byte[] trackData;
					MemoryInfo mi = CoordinatorTransfer.Instance.SelectedMemory;
					// Internal or SD memory is read through the device file manager; otherwise
					// tcd.Path is treated as a local path.
					if (mi != null && (mi.MemoryType == MemoryTypes.Internal || mi.MemoryType == MemoryTypes.SDMemory))
					{
						DeviceFileManager dfm = MemoryOptions.Instance.DeviceFM;
						trackData = dfm.GetFileContent(tcd.Path);
					}
					else
					{
						trackData = File.ReadAllBytes(tcd.Path);
					}
					string trackFileNameWoExt = Path.GetFileNameWithoutExtension(tcd.Name);
					// top-level folder in the Google Earth DOM tree
					KmlFolder kmlTrackFolder = new KmlFolder();
					kmlTrackFolder.Name = "CoPilot GPS Track - " + trackFileNameWoExt;
					// These change for every folder
					KmlPlacemark kmlLinePmark = null;
					KmlPlacemark kmlStartPmark = null;
					KmlPlacemark kmlEndPmark = null;
					long pointCounter = 0;

					//create a stream from the file's bytes
					using (MemoryStream ioTrackFile = new MemoryStream(trackData))
					{
						// use the stream to create a text-reader
						using (StreamReader trackData_sr = new StreamReader(ioTrackFile))
						{
							string line = null; // one line read from the file
							double lat = 0.0; // one value ready from the file
							double lon = 0.0; // one value ready from the file
							DateTime prevWhen = default(DateTime); //init "epoch"
							DateTime when = default(DateTime); //init "epoch"

							while ((line = trackData_sr.ReadLine()) != null)
							{
								if (_parseGPSNMEAString(line, out lat, out lon, out when))
								{
									// check for time to start a new track or continue an existing one
									if (pointCounter % _pointInterval == 0)
									{
										// start-of-track also stars a new Placemark
										if (pointCounter == 0 || (when - prevWhen >= TrackSeperationTimeSpan))
										{
											// STARTING POINT
											kmlStartPmark = _setupPointPlacemark(new KmlColor(STARTPOINTCOLOR));
											kmlStartPmark.Name = "Start " + when.ToLocalTime().ToString();
											kmlStartPmark.Geometry.Coordinates.AddSingle(lat, lon);
											kmlTrackFolder.Placemarks.Add(kmlStartPmark);

											// A NEW KmlPlacemark FOR EACH TRACK(POINT_INTERVAL)
											kmlLinePmark = _setupLineStringPlacemark(KmlColorMode.random);

											kmlLinePmark.Name = kmlStartPmark.Name;
											
											kmlTrackFolder.Placemarks.Add(kmlLinePmark);
											// ENDING POINT
											kmlEndPmark = _setupPointPlacemark(new KmlColor(ENDPOINTCOLOR));
											kmlTrackFolder.Placemarks.Add(kmlEndPmark);

											// keep track of track(point_interval)s
											pointCounter = 0;

										}
										// add a point to the new <Placemark>
										kmlLinePmark.Geometry.Coordinates.Add(lat, lon);
										// moving "End" pointer
										kmlEndPmark.Geometry.Coordinates.AddSingle(lat, lon);
										kmlEndPmark.Name = "End " + when.ToLocalTime().ToString();
										prevWhen = when; // keep track of time between points
									} // we aren't capturing all points:

									// keep track of total points among ALL tracks
									++pointCounter;
								} // plausible GPS record parsed:
							} // while there is more text:
						} //sr = new StreamReader(ioTrackFile))
					} // using (ioTrackFile = new MemoryStream

					// generate KML file from DOM tree rooted in kmlTrackFolder
					if (KmlManager.GenerateKml(new KmlDocument() { Folders = { kmlTrackFolder } }, _outputDirectory + trackFileNameWoExt + KML_EXT))
					{
						fileCounter++; //Success
					}
				}
				catch (Exception ex)
				{
					Trace.Write(String.Format(CultureInfo.InvariantCulture, "{0}: GPSTrackSharing.bw_DoWork() Exception occurred while processing track " + currentFile + ": " + ex.Message, DateTime.Now.ToString()));
				}
			} // foreach file

			// customize arg for bw_Completed
			e.Result = fileCounter > 0;
		}

		private int _getPercentComplete(float currentStep, float totalSteps)
		{
			return (int)((currentStep / totalSteps) * 100.0f);
		}

		private void bw_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			int percentInt = e.ProgressPercentage;
			object state = e.UserState;

			// UI uses common ProgressEventArgs
			ProgressEventArgs pe = new ProgressEventArgs((string)state, "", percentInt);
			OnProgress(pe);
		}

		private void bw_Completed(object sender, RunWorkerCompletedEventArgs e)
		{
			if (e.Error != null)
			{
				Common.LogErrorMessage(e.Error);
			}

			OnConversionEnded(e);
		}

		#endregion

		#endregion

		#region Events
		public event EventHandler<ProgressEventArgs> ConversionProgress;
		public event EventHandler ConversionStarted;
		public event EventHandler<KmlConversionEventArgs> ConversionEnded;

		private void OnConversionStarted(EventArgs e)
		{
			EventHandler handler = ConversionStarted;
			if (handler != null)
			{
				handler(null, e);
			}
		}

		private void OnConversionEnded(RunWorkerCompletedEventArgs e)
		{
			EventHandler<KmlConversionEventArgs> handler = ConversionEnded;
			if (handler != null)
			{
				// Result must not be read when Error is set, because RunWorkerCompletedEventArgs
				// throws on that access.
				if (e.Error != null)
				{
					handler(this, new KmlConversionEventArgs(GlobalResources.GPSTrackSharing_ToKml_Failure, false, e.Error));
				}
				else
				{
					bool filesGenerated = (bool)e.Result;
					handler(this, new KmlConversionEventArgs(GlobalResources.KmlConversion_ToKml_Success, filesGenerated, null));
				}
			}
		}

		private void OnProgress(ProgressEventArgs e)
		{
			EventHandler<ProgressEventArgs> handler = ConversionProgress;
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
				if (_bgWorker != null)
				{
					_bgWorker.Dispose();
					_bgWorker = null;
				} // end
			} // end if managed
		} // end Dispose()

		#endregion

	} // end class
} // end ns
