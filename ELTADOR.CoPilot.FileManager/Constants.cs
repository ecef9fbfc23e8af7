/*
 * Names used with CoPilot's configuration and file system: the INI entry names for the Directories
 * group and its three keys, data file extensions, and data subfolder names.
 */
namespace ELTADOR.CoPilot.FileManager
{
    public class Constants
    {
        // Copilot INI entries
        public const string DATA_DIRECTORIES = "Directories";
        public const string DATA_INFODIR = "LRInfoDir";
        public const string DATA_DATADIR = "LRGridDir";
        public const string DATA_SAVEDIR = "LRSaveDir";

        // Copilot file extensions
        public const string FILE_EXT_DATA = ".dat";
        /// <summary>
        /// Extensions carry their leading dot, so they can be appended straight to a base name; for
        /// example, trip plus FILE_EXT_TRIP gives trip.trp.
        /// </summary>
        public const string FILE_EXT_GLS = ".gls";
        public const string FILE_EXT_GPS = ".gps";
        public const string FILE_EXT_STYLE = ".stb";
        public const string FILE_EXT_TRIP = ".trp";
        public const string FILE_EXT_FAV = ".lst";
        public const string FILE_EXT_PSD = ".pds";

        // Copilot directories
        public const string DIR_DATA = @"Data";
        public const string DIR_CITIES = @"Cities";
        public const string DIR_PLACES = @"Places";
        public const string DIR_POLYGONS = @"Polygons";
    }
}
