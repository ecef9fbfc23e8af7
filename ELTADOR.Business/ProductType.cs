namespace ELTADOR.Business
{
    /// <summary>
    /// The kinds of product and content. The store sends them as numbers (product type id), and
    /// the program also reads and writes them by name. Files name one kind of content under
    /// different names, so those names share one value. ToString() of a shared value gives the
    /// name that the content lists of DeviceContentManager and LocalContentManager are keyed by
    /// (MapData, POISet, Voice, Skin, Styles, Application, Trip, Favorite, GPSTrack); ToString()
    /// picks among equal values by a binary search over the sorted values, which is why each of
    /// them stands where it does within its group.
    /// </summary>
    public enum ProductType
    {
        /// <summary>Map data.</summary>
        Map = 1,
        LargeMapData = 1,
        MapData = 1,
        MapSet = 1,

        /// <summary>Landmarks.</summary>
        Landmark = 2,

        /// <summary>Tours, delivered as PDS packages that are unpacked.</summary>
        Tour = 3,

        /// <summary>Points of interest.</summary>
        POISet = 4,
        POI = 4,
        POIData = 4,
        PoiSetData = 4,
        Points = 4,

        /// <summary>Voices.</summary>
        VoiceText = 5,
        TtsVoices = 5,
        Speech = 5,
        Voice = 5,
        TTS = 5,

        /// <summary>Themes.</summary>
        Theme = 6,
        Skin = 6,
        ThemeData = 6,
        TransferTheme = 6,

        /// <summary>Map styles.</summary>
        MapStyle = 7,
        Styles = 7,
        MapConfiguration = 7,
        StyleFile = 7,

        /// <summary>The CoPilot application.</summary>
        InstalledApplication = 8,
        Application = 8,
        Software = 8,

        /// <summary>Saved trips.</summary>
        TripData = 9,
        SavedTrip = 9,
        Trip = 9,

        /// <summary>Saved favorites.</summary>
        FavoriteData = 10,
        SavedFavorites = 10,
        Favorite = 10,

        /// <summary>GPS tracks.</summary>
        GPSTrackData = 11,
        GPSTrack = 11,
        GpsTrax = 11,

        /// <summary>Subscription data, delivered as PDS packages that are unpacked.</summary>
        Subscription = 12,
        Company = 13,
        CentralUpdater = 14,
        MissingLandmarks = 15,
        CustomPOI = 16,
        MapOverlay = 17,
        Overview = 18,
        RegionOverview = 19,
        VoiceTheme = 20,
        WayPoints = 21,
        SpatialAudioData = 22,
        EnhancedPOISpeechData = 23,
        ConsolidatedVoiceData = 24,

        /// <summary>Updates of installed programs and their features (the updater).</summary>
        CentralApplicationUpdate = 101,
        LaptopApplicationUpdate = 102,
        PCMilerApplicationUpdate = 103,
        PCMilerRailAppUpdate = 104,
        PCMiler_Carrier = 105,
        PCMiler_DTOD = 106,
        PCMiler_WorldWide = 107,
        CentralFeatureUpdate = 108,
        DTODFeatureUpdate = 109,
        FreeMapsFeatureUpdate = 110
    }
}
