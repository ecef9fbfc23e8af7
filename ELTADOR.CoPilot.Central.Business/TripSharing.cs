 /*
  * Converts trip files (TRP) to KML and KML back to TRP on BackgroundWorker threads, reporting
  * through four public events. TripToKML and KMLToTrip each check their input, prepare the output
  * folder with _setupOutDir and start a fresh worker unless one of the same kind is busy. The
  * worker fills an object[] {success, message} that bw_Completed hands to ConversionEnded. TRP
  * text is read line by line through _parseTRPValue, which builds placemarks in state passed by
  * ref, and is written by _writeTrip. After KML to TRP, each written file can be copied to the
  * active data path and announced with TransferEnded.
  */
 using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;

using ELTADOR.CoPilot.Central.Business.Content;

using ELTADOR.CoPilot.FileManager;

using ELTADOR.CoPilot.Kml;

using ELTADOR.Utilities;

namespace ELTADOR.CoPilot.Central.Business
{
    /// <summary>
    /// Perform the conversion of KML data into TRP and back again
    /// This class provides methods to convert both ways.
    /// Should manage threading so as not to block the GUI with long running conversions
    /// </summary>
    public class TripSharing : IDisposable
    {
        /// <summary>
        /// One worker per direction, so a KML to TRP run and a TRP to KML run can proceed at the
        /// same time; each is replaced by a new instance when a run starts and is disposed by
        /// bw_Completed when the run finishes.
        /// </summary>
        private BackgroundWorker _bgWorkerKMLToTrip;
        private BackgroundWorker _bgWorkerTripToKML;

        /// <summary>
        /// Event occurs when the conversion process makes progress
        /// </summary>
        public event EventHandler<ProgressEventArgs> ConversionProgress;
        /// <summary>
        /// Event occurs when conversion process starts
        /// </summary>
        public event EventHandler ConversionStarted;
        /// <summary>
        /// Event occurs when conversion process ends
        /// </summary>
        public event EventHandler<KmlConversionEventArgs> ConversionEnded;
        /// <summary>
        /// Event occurs when download through the active data connection is finished.
        /// </summary>
        public event EventHandler<ContentDataEventArgs> TransferEnded;

        /// <summary>
        /// ARGB colours with alpha 160 for the first, last and in-between placemarks of a converted
        /// trip; _parseTRPValue assigns them as stops are completed.
        /// </summary>
        private readonly Color STARTPOINTCOLOR = Color.FromArgb(160, 0, 255, 0);
        private readonly Color ENDPOINTCOLOR = Color.FromArgb(160, 255, 100, 0);
        private readonly Color MIDDLEPOINTCOLOR = Color.FromArgb(160, 255, 255, 0);
        // TRP tokens
        private const string START_STOP = "START STOP";
        /// <summary>
        /// Compared with the upper-cased text before a line's first '=', so "Start Stop=Stop 0"
        /// yields START STOP and the bare line "End Stop" yields END STOP; other keys such as State
        /// or Zip match no case and are ignored.
        /// </summary>
        private const string END_STOP = "END STOP";
        private const string NAME = "NAME";
        private const string ADDRESS = "ADDRESS";
        private const string CITY = "CITY";
        private const string LATITUDE = "LATITUDE";
        private const string LONGITUDE = "LONGITUDE";
        // File type extensions
        private const string EXT_TRP = ".trp";
        private const string EXT_KML = ".kml";

        /// <summary>
        /// Upload folder for converted trips, set by KMLToTrip on the calling thread and read by
        /// the KML worker; an empty value skips the upload step.
        /// </summary>
        private string _activeDataSavePath = string.Empty;

        /// <summary>
        /// Constructor
        /// </summary>
        public TripSharing()
        {
        }

        /// <summary>
        /// Null, empty or whitespace input falls back to the documents folder. A trailing separator
        /// is added so callers can build paths by plain concatenation (dir + name + ext), and the
        /// folder is created if it is absent.
        /// </summary>
        private static string _setupOutDir(string directory)
        {
            if (string.IsNullOrEmpty(directory) || directory.Trim() == string.Empty)
            {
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
        /// This method takes the input .trip from the device in original format (byte array)  
        /// and converts to a KML file 
        /// </summary>
        /// <param name="trips">List of trips</param>
        /// <param name="directory">full path to pre-created folder for kml files</param>
        public void TripToKML(ReadOnlyCollection<ContentData> trips, string directory)
        {
            directory = _setupOutDir(directory);

            // A second request while a run is active is ignored; its arguments are dropped, not
            // queued.
            if (_bgWorkerTripToKML != null && _bgWorkerTripToKML.IsBusy)
            {
                // if a conversion is already in progress then just return. 
                // we'll do this to allow the user to initiate another conversion if he clicks the button twice
                // this means that we can trust that we haven't already called this async method 
                return;
            }

            // A new worker is needed for each run because bw_Completed disposes the previous one.
            _bgWorkerTripToKML = new BackgroundWorker();
            _bgWorkerTripToKML.WorkerReportsProgress = true;
            _bgWorkerTripToKML.WorkerSupportsCancellation = true;
            _bgWorkerTripToKML.DoWork += new DoWorkEventHandler(bw_DoWork_TripToKml);
            _bgWorkerTripToKML.ProgressChanged += new ProgressChangedEventHandler(bw_ProgressChanged);
            _bgWorkerTripToKML.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bw_Completed);

            // Trips and folder travel as an object[] that bw_DoWork_TripToKml unpacks by position,
            // index 0 then 1.
            _bgWorkerTripToKML.RunWorkerAsync(new object[] { trips, directory });
        }

        /// <summary>
        /// Runs on the worker thread and writes one KML file per trip, each stop becoming a
        /// placemark. The result array {bool success, string message} is assigned before validation
        /// so OnConversionEnded can always read it, and becomes true only when at least one file
        /// was written.
        /// </summary>
        private void bw_DoWork_TripToKml(object sender, DoWorkEventArgs e)
        {
            object[] result = new object[] { false, string.Empty };
            e.Result = result;

            int j = 0;
            float currentValue = 0;
            float totalValues = 0;

            // get and check the passed in parameters
            object[] args = e.Argument as object[];

            #region Check Input Parameters
            // Bad arguments throw, which ends the run with e.Error set, so OnConversionEnded
            // reports failure.
            if ((null == args) || (args.Length < 2))
            {
                throw new Exception("TripSharing.bw_DoWork_TripToKml called with incorrect arguments");
            }

            ReadOnlyCollection<ContentData> trips = args[0] as ReadOnlyCollection<ContentData>;
            if (null == trips || 0 == trips.Count)
            {
                throw new Exception("No track data provided to TripSharing.bw_DoWork_TripToKml");
            }

            string dir = args[1].ToString();
            #endregion

            // ConversionStarted handlers run on this worker thread, not on the caller's thread.
            OnConversionStarted(e);

            totalValues = trips.Count;

            foreach (ContentData trip in trips)
            {
                try
                {
                    // Incremented before reporting, so progress runs from 1/n to n/n; 3 trips
                    // report 33, 66 and 100.
                    currentValue++;
                    _bgWorkerTripToKML.ReportProgress(_getPercentComplete(currentValue, totalValues), GlobalResources.TripSharing_Trip_To_Kml);

                    KmlCoordinates coords = null;
                    KmlPlacemark placemark = null;
                    KmlFolder folder = new KmlFolder();
                    folder.Name = GlobalResources.TripSharing_Destinations;

                    KmlManager kml = new KmlManager();

                    byte[] bArray;
                    // Trips on the chip or SD card are read through the device file manager; with
                    // no selected memory or any other memory type, trip.Path is read as a local
                    // file.
                    MemoryInfo mi = CoordinatorTransfer.Instance.SelectedMemory;
                    if (mi != null && (mi.MemoryType == MemoryTypes.EltadorChip || mi.MemoryType == MemoryTypes.SdCard))
                    {
                        bArray = MemoryOptions.Instance.DeviceFM.GetFileContent(trip.Path);
                    }
                    else
                    {
                        bArray = File.ReadAllBytes(trip.Path);
                    }

                    MemoryStream ms = new MemoryStream(bArray);
                    StreamReader sr = new StreamReader(ms);
                    string line = null;
                    while ((line = sr.ReadLine()) != null)
                    {
                        // NUL characters are stripped so padding in the file does not end up in
                        // tokens or values.
                        line = line.Replace("\0", "");

                        // Only the text before the first '=' picks the case; the whole line is
                        // passed on because _getTRPValue cuts the value by the tag length.
                        string[] parts = line.Split(new[] { '=' });
                        string token = parts[0];

                        if (token.Length > 0)
                        {
                            // coords, placemark and folder carry state across lines: a stop's
                            // lines fill the first two, and END STOP moves the finished placemark
                            // into folder.
                            _parseTRPValue(token, line, ref coords, ref placemark, ref folder);
                        }
                    }

                    // exclude any kml where all the trips have no points
                    if (folder.Placemarks.Count > 0)
                    {
                        // A trip with no completed stop produces no file and does not count
                        // towards success.
                        KmlDocument doc = new KmlDocument();
                        doc.Folders.Add(folder);
                        // dir already ends with a separator; a trip named "Home.trp" gives dir +
                        // "Home.kml".
                        string file = dir + Path.GetFileNameWithoutExtension(trip.Name) + EXT_KML;
                        // j counts only files that GenerateKml reports as written.
                        if (KmlManager.GenerateKml(doc, file))
                        {
                            j++;
                        }
                    }
                    sr.Close();
                    ms.Close();
                }
                catch (Exception ex)
                {
                    // A failing trip, such as one with an unparsable latitude, is logged and
                    // skipped; the remaining trips are still converted.
                    Trace.WriteLine(string.Format(CultureInfo.InvariantCulture,
                        "{0}: TripSharing.bw_DoWork_TripToKml() Exception occurred while processing trip " + currentValue + ": " + ex.Message, DateTime.Now));
                    // do nothing here, just continue to next trip
                }
            }

            if (j > 0)
            {
                result[0] = true;
                result[1] = GlobalResources.KmlConversion_ToKml_Success;
            }
        }

        /// <summary>
        /// Whole percent of steps done, truncated: 1 of 3 gives (1/3)*100 = 33.33, returned as 33.
        /// Float operands avoid integer division, which would give 0 until the last step.
        /// </summary>
        private int _getPercentComplete(float currentStep, float totalSteps)
        {
            return (int)((currentStep / totalSteps) * 100);
        }

        /// <summary>
        /// Handles one TRP line per call. START STOP resets coords and placemark; NAME, ADDRESS and
        /// CITY create the placemark on demand; LATITUDE and LONGITUDE append scaled values; END
        /// STOP completes the placemark only when both coords and placemark exist. Parse errors
        /// propagate to the per-trip catch in bw_DoWork_TripToKml.
        /// </summary>
        private void _parseTRPValue(string tok, string sInput, ref KmlCoordinates coords, ref KmlPlacemark placemark, ref KmlFolder folder)
        {
            try
            {
                switch (tok.ToUpperInvariant())
                {
                    case START_STOP:
                        coords = new KmlCoordinates();
                        placemark = null;
                        break;
                    case END_STOP:
                        if (coords != null && placemark != null)
                        {
                            KmlPoint point = new KmlPoint();
                            point.Coordinates = coords;
                            placemark.Geometry = point;

                            // add style
                            KmlIconStyle s = new KmlIconStyle();
                            // The first completed stop of a trip gets the start colour.
                            if (folder.Placemarks.Count == 0)
                            {
                                s.Color = new KmlColor(STARTPOINTCOLOR);
                            }
                            else
                            {
                                // any previous placemark should become a 'middle' point
                                if (folder.Placemarks.Count == 1)
                                {
                                    s.Color = new KmlColor(ENDPOINTCOLOR);
                                }
                                else
                                {
                                    // From the third stop on, the new stop takes the end colour
                                    // and the stop before it is repainted as a middle point, so 3
                                    // stops end as start, middle, end; with 2 stops the first
                                    // keeps the start colour.
                                    s.Color = new KmlColor(ENDPOINTCOLOR);
                                    KmlStyle prevStyle = folder.Placemarks[folder.Placemarks.Count - 1].Style;
                                    if (null != prevStyle)
                                    {
                                        if (prevStyle.StyleTypes.Count > 0)
                                        {
                                            prevStyle.StyleTypes[0].Color = new KmlColor(MIDDLEPOINTCOLOR);
                                        }
                                    }
                                }
                            }

                            placemark.Style = new KmlStyle();
                            placemark.Style.StyleTypes.Add(s);

                            // The placemark reference is kept after adding; the next START STOP
                            // clears it before the next stop begins.
                            folder.Placemarks.Add(placemark);
                        }
                        break;
                    case NAME:
                        if (coords == null) coords = new KmlCoordinates();
                        if (placemark == null)
                        {
                            placemark = new KmlPlacemark();
                            // NAME only names a placemark it creates itself, so a NAME after
                            // ADDRESS or CITY in the same stop does not replace the name they set.
                            placemark.Name = _getTRPValue(sInput, NAME);
                        }
                        break;
                    case ADDRESS:
                        if (coords == null) coords = new KmlCoordinates();
                        if (placemark == null)
                        {
                            placemark = new KmlPlacemark();
                            placemark.Name = "";
                        }

                        // ADDRESS and CITY act as fallbacks and fill the name only while it is
                        // still empty.
                        if (placemark.Name.Length == 0)
                            placemark.Name = _getTRPValue(sInput, ADDRESS);
                        break;
                    case CITY:
                        if (coords == null) coords = new KmlCoordinates();
                        if (placemark == null)
                        {
                            placemark = new KmlPlacemark();
                            placemark.Name = "";
                        }

                        if (placemark.Name.Length == 0)
                            placemark.Name = placemark.Name = _getTRPValue(sInput, CITY);
                        break;
                    case LATITUDE:
                        if (coords == null) coords = new KmlCoordinates();
                        // Values are integers in millionths of a degree: "Latitude=51500000"
                        // becomes 51500000 * 0.000001 = 51.5. The invariant culture means any
                        // decimal point must be '.'.
                        coords.Latitudes.Add(double.Parse(_getTRPValue(sInput, LATITUDE), CultureInfo.InvariantCulture) * 0.000001);
                        break;
                    case LONGITUDE:
                        if (coords == null) coords = new KmlCoordinates();
                        coords.Longitudes.Add(double.Parse(_getTRPValue(sInput, LONGITUDE), CultureInfo.InvariantCulture) * 0.000001);
                        break;
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the text after "tag=" by length alone: "Name=Home" with NAME (4 characters)
        /// gives Substring(5) = "Home", whatever the key's case. A line that is exactly the key
        /// with no '=' makes Substring throw.
        /// </summary>
        private static string _getTRPValue(string input, string tag)
        {
            return input.Substring(tag.Length + 1);
        }

        /// <summary>
        /// This method takes the input KML file and converts all place marks
        /// It then writes the output TRP file
        /// This is an asynchronous process
        /// It is recommended that Conversion events are monitored to provide feedback to the user
        /// </summary>
        /// <param name="fileLocation"></param>
        /// <param name="directory"></param>
        /// <param name="activeDataSavePath"></param>
        public void KMLToTrip(string fileLocation, string directory, string activeDataSavePath)
        {
            // These checks run before any worker starts, so they throw on the caller's thread.
            if ((null == fileLocation) || (string.Empty == fileLocation))
                throw new ArgumentNullException("fileLocation", "Null or empty input file path");

            // The extension comparison ignores case, so "route.KML" is accepted.
            if (Path.GetExtension(fileLocation).ToUpperInvariant() != EXT_KML.ToUpperInvariant())
                throw new ArgumentException("Input file is not kml", "fileLocation");

            directory = _setupOutDir(directory);
            // Stored in a field because the worker reads it from here rather than from its
            // argument array.
            _activeDataSavePath = activeDataSavePath;

            if (_bgWorkerKMLToTrip != null && _bgWorkerKMLToTrip.IsBusy)
            {
                // if a conversion is already in progress then just return. 
                // we'll do this to allow the user to initiate another conversion if he clicks the button twice
                // this means that we can trust that we haven't already called this async method 
                return;
            }


            _bgWorkerKMLToTrip = new BackgroundWorker();
            _bgWorkerKMLToTrip.WorkerReportsProgress = true;
            _bgWorkerKMLToTrip.WorkerSupportsCancellation = true;
            _bgWorkerKMLToTrip.DoWork += new DoWorkEventHandler(bw_DoWork_KMLToTrip);
            _bgWorkerKMLToTrip.ProgressChanged += new ProgressChangedEventHandler(bw_ProgressChanged);
            _bgWorkerKMLToTrip.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bw_Completed);

            // File and folder travel as an object[] unpacked by position in bw_DoWork_KMLToTrip.
            _bgWorkerKMLToTrip.RunWorkerAsync(new object[] { fileLocation, directory });
        }

        /// <summary>
        /// Converts the kml file and uploads the converted trips from the output directory.
        /// </summary>
        /// <param name="inputFile">Input kml file full name</param>
        /// <param name="outputDirectory">Location to store converted .trp file</param>
        public void KMLToTrip(string inputFile, string outputDirectory)
        {
            // make active data save path = output directory
            KMLToTrip(inputFile, outputDirectory, outputDirectory); 
        }

        /// <summary>
        /// Runs on the worker thread: parses the KML, writes one TRP file per placemark set with at
        /// least one convertible point, then, when an active data path is set, copies each file
        /// there and raises TransferEnded. A parse failure, or an upload with no files written,
        /// ends with success false.
        /// </summary>
        private void bw_DoWork_KMLToTrip(object sender, DoWorkEventArgs e)
        {
            object[] result = new object[] { false, string.Empty };
            e.Result = result;

            object[] args = e.Argument as object[];
            if ((null == args) || (args.Length < 2))
            {
                throw new Exception("TripSharing.bw_DoWork_KmlToTrip called with incorrect arguments");
            }
            try
            {
                string filename = (string)args[0];
                string dir = (string)args[1];

                OnConversionStarted(e);

                KmlManager kml = new KmlManager();
                List<string> trps = new List<string>();
                // If ParseKml returns false, success stays false with the generic failure message.
                if (kml.ParseKml(filename))
                {
                    string name = Path.GetFileNameWithoutExtension(filename);
                    StringBuilder fn;
                    float setsDone = 0;
                    float setCount = kml.PlacemarkSets.Count;
                    foreach (PlacemarkSet ps in kml.PlacemarkSets)
                    {
                        fn = new StringBuilder(dir);
                        fn.Append(name);
                        setsDone++;
                        // Progress is reported per set before writing, so 4 sets report 25, 50, 75
                        // and 100.
                        _bgWorkerKMLToTrip.ReportProgress((int)((setsDone / setCount) * 100), GlobalResources.TripSharing_Kml_To_Trip);
                        string tripText = _writeTrip(ps);
                        if (!string.IsNullOrEmpty(tripText))
                        {
                            // Set names are appended only when there are several sets: "Tour.kml"
                            // with one set gives "Tour.trp", and with sets "Day 1" and "Day 2"
                            // gives "Tour Day 1.trp" and "Tour Day 2.trp".
                            if (kml.PlacemarkSets.Count > 1)
                            {
                                fn.Append(" " + _toFileNamePart(ps.Name));
                            }
                            fn.Append(EXT_TRP);
                            File.Create(fn.ToString()).Close();
                            // The text is written as UTF-16 (UnicodeEncoding.Unicode); an existing
                            // file of the same name is overwritten.
                            File.WriteAllText(fn.ToString(), tripText, UnicodeEncoding.Unicode);
                            trps.Add(fn.ToString());
                        }
                    }

                    #region Upload Trip to device
                    if (!string.IsNullOrEmpty(_activeDataSavePath))
                    {
                        for (int i = 0; i < trps.Count; i++)
                        {
                            string tripFile = trps[i];

                            FileInfo fileInfo = new FileInfo(tripFile);
                            long tripFileSize = fileInfo.Length;

                            // copy to active data path
                            CoordinatorTransfer.Instance.CopyContent(fileInfo, Path.Combine(_activeDataSavePath, fileInfo.Name), tripFileSize, null);

                            // Build content** (a trip is built from its name and the folder that holds it)
                            ContentData contentData = ContentDirector.Instance.BuildContent(fileInfo.Name, _activeDataSavePath, fileInfo.Length, ELTADOR.Business.ProductType.Trip);

                            // Only the last file asks for a refresh, so listeners refresh once per
                            // batch; with 3 files the options are None, None, RefreshAfterEnd.
                            RefreshOption refresh = (i < trps.Count - 1) ? RefreshOption.None : RefreshOption.RefreshAfterEnd;

                            ContentDataEventArgs cdeventArgs = new ContentDataEventArgs(contentData, refresh);
                            // TransferEnded is raised on the worker thread, once per uploaded
                            // trip.
                            OnTransferEnded(cdeventArgs);
                        }

                        // With an upload path but no files written, the run ends with success
                        // false and the no-points message.
                        if (trps.Count == 0)
                        {
                            result[1] = GlobalResources.TripSharing_Kml_To_Trip_NoPoints;
                            return;
                        }
                    }
                    #endregion Upload Trip to device

                    // A final 100% report follows the uploads so the progress display ends
                    // complete.
                    _bgWorkerKMLToTrip.ReportProgress(100, GlobalResources.TripSharing_Kml_To_Trip);
                }
                else
                {
                    result[1] = GlobalResources.KmlConversion_Failure;
                    return;
                }
            }
            catch (Exception ex)
            {	
				// The exception is logged and rethrown so the worker ends with e.Error and
				// ConversionEnded reports failure.
				Trace.WriteLine(string.Format(CultureInfo.InvariantCulture,
                    "{0}: TripSharing.bw_DoWork_KmlToTrip() Exception occurred while converting to trip: " + ex.Message, DateTime.Now.ToString()));
                throw;
            }
            // if we got this far then the processing was successful
            result[0] = true;
            result[1] = GlobalResources.KmlConversion_FromKml_Success;
        }

        /// <summary>
        /// Replaces each character that Path.GetInvalidFileNameChars lists with '_', so "A/B"
        /// becomes "A_B"; null or empty input is returned unchanged.
        /// </summary>
        private static string _toFileNamePart(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }
            char[] invalid = Path.GetInvalidFileNameChars();
            StringBuilder sb = new StringBuilder(value.Length);
            foreach (char c in value)
            {
                sb.Append(Array.IndexOf(invalid, c) >= 0 ? '_' : c);
            }
            return sb.ToString();
        }

        /// <summary>
        /// BackgroundWorker raises ProgressChanged in the context of the thread that started it.
        /// UserState is the resource message given to ReportProgress and becomes the first argument
        /// of ProgressEventArgs.
        /// </summary>
        private void bw_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            int val = e.ProgressPercentage;
            object obj = e.UserState;

            ProgressEventArgs pea = new ProgressEventArgs((string)obj, "", val);
            OnProgress(pea);
        }

        /// <summary>
        /// Shared by both workers: logs any error, raises ConversionEnded, then disposes the worker
        /// that finished, so the next start creates a new one.
        /// </summary>
        private void bw_Completed(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                Common.LogMessage(e.Error.Source + " " + e.Error.Message + " " + e.Error.StackTrace);
            }

            OnConversionEnded(e);
            BackgroundWorker bw = sender as BackgroundWorker;
            bw.Dispose();
        }

        /// <summary>
        /// Builds the TRP text for one set: a header, then one stop block for each point placemark
        /// whose coordinates CoordUtil accepts; other geometry types and rejected points are
        /// skipped.
        /// </summary>
        private string _writeTrip(PlacemarkSet plmrkSet)
        {
            int pointIndex = 0;
            int latitude = 0;
            int longitude = 0;
            StringBuilder trip = new StringBuilder();

            trip.AppendLine("Data Version=" + FootprintReader.Instance.ActiveDataVersion);
            trip.AppendLine("Start Trip=");
            trip.AppendLine("End Trip\n");

            double lat, lon;

            foreach (KmlPlacemark point in plmrkSet.Placemarks)
            {
                if (point.Geometry is KmlPoint)
                {
                    KmlPoint coords = point.Geometry as KmlPoint;
                    if (coords.GetLocation(out lat, out lon))
                    {
                        // Reset so a value left from the previous point cannot be written for this
                        // one.
                        latitude = 0;
                        longitude = 0;
                        // **Convert from Lat-Lon to HP format**
                        if (CoordUtil.ValidateAndConvertLatLon(lat.ToString(CultureInfo.InvariantCulture), lon.ToString(CultureInfo.InvariantCulture), ref latitude, ref longitude))
                        {
                            // pointIndex counts only written stops, so Stop numbers and Sequence
                            // stay 0, 1, 2 even when points are skipped.
                            trip.AppendLine("Start Stop=Stop " + pointIndex);
                            trip.AppendLine("Name=" + point.Name);
                            trip.AppendLine("Address=");
                            trip.AppendLine("City=");
                            trip.AppendLine("State=");
                            trip.AppendLine("County=");
                            trip.AppendLine("Zip=");
                            // Integers as returned by ValidateAndConvertLatLon, longitude before
                            // latitude; _parseTRPValue accepts either order.
                            trip.AppendLine("Longitude=" + longitude.ToString(CultureInfo.InvariantCulture) + "");
                            trip.AppendLine("Latitude=" + latitude.ToString(CultureInfo.InvariantCulture) + "");
                            trip.AppendLine("Version=2");
                            trip.AppendLine("Grid=-1");
                            trip.AppendLine("Link=-1");
                            trip.AppendLine("Distance=0");
                            trip.AppendLine("Percent=5000");
                            trip.AppendLine("Show=1");
                            trip.AppendLine("Sequence=" + pointIndex + "");
                            trip.AppendLine("End Stop\n");
                            pointIndex++;
                        }
                    }
                }
            }
            // An empty string tells bw_DoWork_KMLToTrip to write no file for this set.
            if (0 == pointIndex) // you need to spit out at least one stop
            {
                return string.Empty;
            }

            return trip.ToString();
        }

        /// <summary>
        /// Raised with a null sender, as are progress events, while ended and transfer events pass
        /// this.
        /// </summary>
        private void OnConversionStarted(EventArgs e)
        {
            EventHandler started = ConversionStarted;
            if (null != started)
            {
                ConversionStarted(null, e);
            }
        }

        /// <summary>
        /// On error the generic failure message is sent and e.Result is not read, because reading
        /// Result after a failed run throws; otherwise the {success, message} array from DoWork
        /// supplies both values.
        /// </summary>
        private void OnConversionEnded(RunWorkerCompletedEventArgs e)
        {
            EventHandler<KmlConversionEventArgs> ended = ConversionEnded;
            if (ended != null)
            {
                if (e.Error != null)
                {
                    ended.Invoke(this, new KmlConversionEventArgs(GlobalResources.KmlConversion_Failure, false, e.Error));
                }
                else
                {
                    object[] result = (object[])e.Result;
                    bool success = (bool)result[0];
                    string message = result[1].ToString();
                    ended.Invoke(this, new KmlConversionEventArgs(message, success, null));
                }
            }
        }

        private void OnTransferEnded(ContentDataEventArgs e)
        {
            EventHandler<ContentDataEventArgs> ended = TransferEnded; // member variable 'threadsafe'
            if (null != ended)
            {
                TransferEnded(this, e);
            }
        }

        /// <summary>
        /// Forwards worker progress, already converted in bw_ProgressChanged, to ConversionProgress
        /// subscribers.
        /// </summary>
        private void OnProgress(ProgressEventArgs e)
        {
            EventHandler<ProgressEventArgs> progress = ConversionProgress;
            if (null != progress)
            {
                ConversionProgress(null, e);
            }
        }

        #region IDisposable
        /// <summary>
        /// Standard dispose pattern: releases the workers, then suppresses finalization.
        /// </summary>
        public void Dispose()
        {
            Dispose(true); // true is for explicit, false is for implicit   
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Free all used resources
        /// </summary>
        protected virtual void Dispose(bool managed)
        {
            // Disposes and clears any remaining workers, so a later start creates fresh ones.
            if (managed)
            {
                if (null != _bgWorkerKMLToTrip)
                {
                    _bgWorkerKMLToTrip.Dispose();
                    _bgWorkerKMLToTrip = null;
                }
                if (null != _bgWorkerTripToKML)
                {
                    _bgWorkerTripToKML.Dispose();
                    _bgWorkerTripToKML = null;
                }
            }
        }
        #endregion IDisposable
    }
}
